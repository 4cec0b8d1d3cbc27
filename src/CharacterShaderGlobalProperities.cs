/*
 * Pushes the inspector's rim and line-effect values into global shader properties every frame, in
 * edit mode as well as play mode, so any material reading those global names follows changes at
 * once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CharacterShaderGlobalProperities : MonoBehaviour {
    [Header("Power Up Effect")]
    public float RimPower = 3f;
    public float FracLines = 0.1f;
    public float FracLinesAmplitude;
    public float FracLinesIntensity = 0.5f;
    public float FracLinesSpeed;

    public float SinLines = 3;
    public float SinLinesAmplitude = -0.63f;
    public float SinLinesIntensity = 0.5f;
    public float SinLinesSpeed = 6.5f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Values are sent again every frame, not only on change, so inspector edits show up
		// without any extra hook.
		Shader.SetGlobalFloat ("_PowerUPRimPower", RimPower);
        Shader.SetGlobalFloat ("_FracLines", FracLines);
        Shader.SetGlobalFloat ("_FracAmplitude", FracLinesAmplitude);
        Shader.SetGlobalFloat ("_FracLinesIntensity", FracLinesIntensity);
        Shader.SetGlobalFloat("_FracSpeed", FracLinesSpeed);
        Shader.SetGlobalFloat ("_SinLines", SinLines);
        Shader.SetGlobalFloat ("_SinAmplitude", SinLinesAmplitude);
        Shader.SetGlobalFloat ("_SinSpeed", SinLinesSpeed);
        Shader.SetGlobalFloat("_SinLinesIntensity", SinLinesIntensity);
    }
}
