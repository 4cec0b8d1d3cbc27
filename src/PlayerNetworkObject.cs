/*
 * Drives the locally controlled character. Assigning worldObjectInfo stores a clone of the data
 * and sets up the model, the name, the position and the info bar. It also points the isometric
 * camera at this object, activates input and subscribes SendAttack to telegraph input events.
 * Update accumulates time and, every m_timeToSendInput seconds, sends a normalized camera-relative
 * move command to the world server. Attack commands reuse one AttackCommand instance: auto-attacks
 * are throttled by their own timer, while directional attacks are sent on every event. Animation
 * triggers also switch the object's layer, depending on whether the animation is a KO.
 */
using System;
using Talteno.Extensions;
using UnityEngine;

public class PlayerNetworkObject : CharacterNetworkObject {
  /// <summary>
  /// Cached zero vector, cast to Vector2 for attacks that carry no direction.
  /// </summary>
  private static Vector3 ZERO_V3 = Vector3.zero;

  [SerializeField] private float m_timeToSendInput = 0.1f;
  [SerializeField] private float m_timeToSendAutoAttack = 0.1f;
  /// <summary>
  /// With the default interval of 0.1, starting here makes the very first Update send input at
  /// once.
  /// </summary>
  private float m_currentSendTime = 0.1f;
  /// <summary>
  /// Starts at zero, so the first auto-attack can only go out once m_timeToSendAutoAttack has
  /// elapsed.
  /// </summary>
  private float m_currentAutoAttackSendTime = 0f;
  private Vector3 m_moveVector;
  private Camera _camera;
  /// <summary>
  /// Looks up Camera.main lazily, and again whenever the cached reference reads as null, for
  /// example after that camera is destroyed.
  /// </summary>
  protected Camera camera {
    get {
      if(this._camera == null) {
        this._camera = Camera.main;
      }

      return this._camera;
    }
  }

  private TelegraphManager _telegraphManager;
  protected TelegraphManager telegraphManager {
    get {
      if(this._telegraphManager == null) {
        this._telegraphManager = GetComponent<TelegraphManager>();
      }

      return this._telegraphManager;
    }
  }

  /// <summary>
  /// Each command object is reused for every send, and UpdateData overwrites its data before each
  /// call.
  /// </summary>
  private MoveCommand m_moveCommand = new MoveCommand();
  private AttackCommand m_attackCommand = new AttackCommand();

  private WorldCharacterObjectInfoDTO _worldObjectInfo;
  public override WorldCharacterObjectInfoDTO worldObjectInfo { 
    get { return _worldObjectInfo; }
    set { 
      _worldObjectInfo = value.Clone();

      SetModel(worldObjectInfo.avatarID);

      objectName = value.worldID.ToString();
      UpdatePosition(value.position);
      

      infoBar.Flag = string.Empty;
      infoBar.Name = string.Empty;
      SetInfoBarColorFromTeam();
      health = _worldObjectInfo.healthPercent;

      AttachInfoBarToWoldCanvas();

      IsometricCamera cameraScript = Camera.main.GetComponent<IsometricCamera>();
      if(cameraScript != null) {
        cameraScript.SetTarget(this.transform);
      }

      AwsomeRewiredManager.Instance.active = true;

      telegraphManager.OnInputEnded += SendAttack;
      telegraphManager.OnInputContinued += SendAttack;
    }
  }

  private void SpawnFakeNPCs() {
    float max = 15f;
    float step = 2f;
    Material pl = new Material(Shader.Find("Talteno/Cel/Bumped Diffuse Extended Outline"));
    for(float x = -max; x < max; x+=step) {
      for(float z = -max; z < max; z+=step) {
        Vector3 origin = new Vector3(x, 100f, z);
        RaycastHit hit;
        if(Physics.Raycast(new Ray(origin, Vector3.down), out hit, 150f, 4096)) {

          GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
          go.name = x.ToString() + "|" + z.ToString();
          go.transform.position = hit.point;
          go.layer = 9;
          go.GetComponent<Renderer>().material = pl;
          go.AddComponent<AreaUI.Selection>();
        }
      }  
    }
  }

  public override void TriggerAnimation(float animationSpeed, short animationID) {
    animationProxy.RunAnimation(animationID, animationSpeed);
    
    // KO animations move the object to layer 11 and return early; any other animation puts it back
    // on layer 8 if needed.
    if(AnimationParamsID.GetAnimationType(animationID) == AnimationParamsID.AnimationType.KO) {
      gameObject.layer = 11;
      return;
    }
    if(gameObject.layer != 8) {
      gameObject.layer = 8;
    }
  }

  private void Update() {
    m_currentSendTime += Time.deltaTime;
    m_currentAutoAttackSendTime += Time.deltaTime;
    // Move input is sent on a fixed interval rather than every frame, and resetting to zero drops
    // any overshoot past the interval.
    if(m_currentSendTime >= m_timeToSendInput) {
      SendInput();
      m_currentSendTime = 0f;
    }
  }

  private void SendInput() {
    // Turns the 2D move axis into a world direction relative to the camera. Normalizing sends a
    // unit vector whatever the stick magnitude, and a zero axis stays zero.
    m_moveVector = camera.transform.RelativeDirection(AwsomeRewiredManager.Instance.moveAxis);
    m_moveCommand.UpdateData(m_moveVector.normalized);
    NetworkClientManager.Instance.SendCommandServer(ServerType.World, m_moveCommand);
  }

  private void SendAttack(int actionID) {
      // Only actionID 7 is handled here, and only once the auto-attack timer has reached its
      // interval; any other ID or early call is ignored.
      if(actionID == 7 && m_currentAutoAttackSendTime >= m_timeToSendAutoAttack) {
        m_currentAutoAttackSendTime = 0f;
        m_attackCommand.UpdateData(SkillInitDTO.GetButtonID(actionID), (Vector2)ZERO_V3, Array.Empty<short>());
        NetworkClientManager.Instance.SendCommandServer(ServerType.World, m_attackCommand);
      }
  }

  /// <summary>
  /// Directional variant: sends on every call with no throttling, passing the given direction.
  /// </summary>
  private void SendAttack(int actionID, Vector2 direcion) {
      m_attackCommand.UpdateData(SkillInitDTO.GetButtonID(actionID), direcion, Array.Empty<short>());
      NetworkClientManager.Instance.SendCommandServer(ServerType.World, m_attackCommand);
  }
}
