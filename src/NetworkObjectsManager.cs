using System.Collections.Generic;
using DG.Tweening;
using Talteno.Pooling;
using UnityEngine;

/// <summary>
/// Keeps the match world's objects by world id (wid) and applies the world server's messages to
/// them: `woInfo` creates or updates the characters (the local player's own from playerPrefab,
/// the others from characterPrefab), `Spawn` / `RemoveWO` add and remove the assets, `Move`,
/// `Anim`, `Attack` and `Respawn` reach the characters. An unknown wid is asked for with
/// WorldInfoCommand.
/// </summary>
public class NetworkObjectsManager : Singleton<NetworkObjectsManager>
{
    public PlayerNetworkObject playerPrefab;
    public CharacterNetworkObject characterPrefab;
    /// <summary>
    /// The assets `Spawn` may name, by prefab name.
    /// </summary>
    public NetworkAsset[] assetPrefabs = new NetworkAsset[0];

    private Dictionary<int, INetworkObject> m_objects = new Dictionary<int, INetworkObject>();
    private HashSet<int> m_asked = new HashSet<int>();
    private ComSkillListDTO m_skills;

    /// <summary>
    /// The local player's character, once `woInfo` has named it.
    /// </summary>
    public PlayerNetworkObject player { get; private set; }

    private void OnEnable()
    {
        ComEventSystem.OnWorldInfo += OnWorldInfo;
        ComEventSystem.OnSpawnObject += OnSpawnObject;
        ComEventSystem.OnRemoveObject += OnRemoveObject;
        ComEventSystem.OnMove += OnMove;
        ComEventSystem.OnAttack += OnAttack;
        ComEventSystem.OnRespawn += OnRespawn;
        ComEventSystem.OnAnimation += OnAnimation;
        ComEventSystem.OnSkillsInitList += OnSkillsInitList;
    }

    private void OnDisable()
    {
        ComEventSystem.OnWorldInfo -= OnWorldInfo;
        ComEventSystem.OnSpawnObject -= OnSpawnObject;
        ComEventSystem.OnRemoveObject -= OnRemoveObject;
        ComEventSystem.OnMove -= OnMove;
        ComEventSystem.OnAttack -= OnAttack;
        ComEventSystem.OnRespawn -= OnRespawn;
        ComEventSystem.OnAnimation -= OnAnimation;
        ComEventSystem.OnSkillsInitList -= OnSkillsInitList;
    }

    /// <summary>
    /// The object with that wid, or null; an unknown wid is asked for once.
    /// </summary>
    public INetworkObject GetNetworkObject(int wid)
    {
        INetworkObject networkObject;
        if (m_objects.TryGetValue(wid, out networkObject))
        {
            return networkObject;
        }
        if (m_asked.Add(wid))
        {
            NetworkClientManager.Instance.SendCommandServer(ServerType.World, new WorldInfoCommand { wid = wid });
        }
        return null;
    }

    private CharacterNetworkObject GetCharacter(int wid)
    {
        return GetNetworkObject(wid) as CharacterNetworkObject;
    }

    /// <summary>
    /// The local player's character is set up once; the others take every update.
    /// </summary>
    private void OnWorldInfo(ComWorldInfoDTO worldInfo)
    {
        foreach (WorldCharacterObjectInfoDTO info in worldInfo.worldObjects)
        {
            m_asked.Remove(info.worldID);
            INetworkObject known;
            if (m_objects.TryGetValue(info.worldID, out known))
            {
                if (!(known is PlayerNetworkObject))
                {
                    ((CharacterNetworkObject)known).worldObjectInfo = info;
                }
                continue;
            }

            CharacterNetworkObject character;
            if (GameData.isMyUID(info.uid))
            {
                player = Instantiate(playerPrefab);
                character = player;
            }
            else
            {
                character = Instantiate(characterPrefab);
            }
            m_objects[info.worldID] = character;
            character.worldObjectInfo = info;

            if (character == player && m_skills != null)
            {
                OnSkillsInitList(m_skills);
            }
        }

        // Team colours depend on the local player, who may have come after the others.
        foreach (INetworkObject networkObject in m_objects.Values)
        {
            (networkObject as CharacterNetworkObject)?.SetInfoBarColorFromTeam();
        }
    }

    /// <summary>
    /// The skills bind the local player's buttons; kept until the player exists.
    /// </summary>
    private void OnSkillsInitList(ComSkillListDTO skills)
    {
        m_skills = skills;
        TelegraphManager telegraphManager = player != null ? player.GetComponent<TelegraphManager>() : null;
        if (telegraphManager != null)
        {
            telegraphManager.skillsBindings = skills;
        }
    }

    private void OnSpawnObject(ComSpawnDTO spawn)
    {
        NetworkAsset prefab = System.Array.Find(assetPrefabs, asset => asset.name == spawn.assetName);
        if (prefab == null)
        {
            Logger.LogError("No asset prefab named " + spawn.assetName);
            return;
        }

        NetworkAsset networkAsset = PoolManager.GetPool(prefab).Spawn<NetworkAsset>(spawn.position, Quaternion.Euler(0f, spawn.rotation, 0f));
        if (spawn.spawnTween != null)
        {
            networkAsset.transform.DOMove(spawn.spawnTween.position, spawn.spawnTween.time);
        }
        m_asked.Remove(spawn.worldID);
        m_objects[spawn.worldID] = networkAsset as INetworkObject;
    }

    private void OnRemoveObject(ComRemoveWorldObjectDTO remove)
    {
        INetworkObject networkObject;
        if (!m_objects.TryGetValue(remove.wid, out networkObject))
        {
            return;
        }
        m_objects.Remove(remove.wid);

        if (networkObject is ProjectorNetworkAsset projector)
        {
            projector.Destroy();
        }
        else if (networkObject is NetworkAsset asset)
        {
            asset.ReturnToPool();
        }
        else if (networkObject is CharacterNetworkObject character)
        {
            if (character == player) player = null;
            Destroy(character.gameObject);
        }
    }

    private void OnMove(ComMoveDTO move)
    {
        foreach (PositionDTO position in move.positions)
        {
            GetCharacter(position.worldID)?.UpdatePosition(position);
        }
    }

    private void OnAnimation(ComAnimationDTO animation)
    {
        GetCharacter(animation.worldID)?.TriggerAnimation(animation.animationSpeed, animation.animationIndex);
    }

    /// <summary>
    /// The attacker turns to the one it hit, who plays the hit animation.
    /// </summary>
    private void OnAttack(ComAttackDTO attack)
    {
        CharacterNetworkObject attacker = GetCharacter(attack.attackedData.attackerID);
        CharacterNetworkObject target = GetCharacter(attack.attackedData.targetID);
        if (target == null)
        {
            return;
        }
        if (attacker != null && attacker != target)
        {
            Vector3 direction = target.transform.position - attacker.transform.position;
            direction.y = 0f;
            if (direction != Vector3.zero) attacker.transform.rotation = Quaternion.LookRotation(direction);
        }
        target.TriggerAnimation(1f, (short)AnimID.Hit);
    }

    private void OnRespawn(ComRespawnDTO respawn)
    {
        GetCharacter(respawn.wid)?.TriggerAnimation(1f, respawn.animationID);
    }
}
