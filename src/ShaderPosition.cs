/*
 * Each frame, in edit mode too, sets this object's world position as global shader vector
 * _Position.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShaderPosition : MonoBehaviour
{

    void Update()
    {
        Shader.SetGlobalVector("_Position", transform.position);
    }
}
