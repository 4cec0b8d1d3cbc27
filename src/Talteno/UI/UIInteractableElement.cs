/*
 * Wraps the object's CanvasGroup, fetched lazily, and exposes one flag that toggles both
 * interaction and raycast blocking.
 */
using UnityEngine;

namespace Talteno.UI
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UIInteractableElement : MonoBehaviour
    {
        /// <summary>
        /// Canvas group attached to this game object
        /// </summary>
        private CanvasGroup m_canvas;
        public CanvasGroup canvasGroup
        {
            get
            {
                if (m_canvas == null)
                {
                    m_canvas = GetComponent<CanvasGroup>();
                }

                return m_canvas;
            }
        }

        private bool m_interactable;
        public bool interactable
        {
            get
            {
                return canvasGroup.interactable;
            }

            set
            {
                // The left side runs the canvasGroup getter first, which loads m_canvas before the
                // right side reads it.
                canvasGroup.interactable = m_canvas.blocksRaycasts = value;
            }
        }
    }
}
