/*
 * Parses trail requests from JSON strings and forwards each one to every TrailEffect under this
 * object, refreshing that list when the character model loads.
 */
using System;
using UnityEngine;

public class TrailEffectHandler : MonoBehaviour {

	TrailRenderer[] m_trailRenderers;
	TrailEffect [] m_trailEffects;

	TrailData td;

	void Start(){
		GetComponent<CharacterNetworkObject>().OnModelLoaded+= OnModelLoaded;
		m_trailEffects = GetComponentsInChildren<TrailEffect>();
	}
	void OnModelLoaded(){
		m_trailEffects = GetComponentsInChildren<TrailEffect>();
	}

	public void ActivateTrail(string data)
	{

			// td is reset first, so a failed parse leaves it null and the method returns early.
			td = null;
			try {
				td = JsonUtility.FromJson<TrailData>(data);
			} catch(Exception e) {
				Logger.LogError("TrailData json format broken. It should look like {\"side\":2,\"seconds\":0.5} ). \t\n" + e.Message);
			}
			if(m_trailEffects == null || td == null)
			return;
			for(int i=0; i < m_trailEffects.Length; i++){
				m_trailEffects[i].Activate( td );
			}
	}


}
