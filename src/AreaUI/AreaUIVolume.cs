using System;
using UnityEngine;

namespace AreaUI
{
    /// <summary>
    /// Trigger volume of a lobby area: raises OnAreaUITriggerEnter / Exit with itself when the
    /// lobby player (a collider under a LobbyCharacterController) enters or leaves it.
    /// PlayerPosition is where the player stands while the section's view is open.
    /// </summary>
    public class AreaUIVolume : MonoBehaviour
    {
        public UISection uiSection;
        public Transform PlayerPosition;

        public Action<AreaUIVolume> OnAreaUITriggerEnter;
        public Action<AreaUIVolume> OnAreaUITriggerExit;

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponentInParent<LobbyCharacterController>() != null)
            {
                OnAreaUITriggerEnter?.Invoke(this);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.GetComponentInParent<LobbyCharacterController>() != null)
            {
                OnAreaUITriggerExit?.Invoke(this);
            }
        }
    }
}
