/*
 * Base for UI pieces that open and close: Open and Close set isOpened, raise start events, then
 * either apply the end state at once or hand off to AnimateIn or AnimateOut, which subclasses
 * override and which must call onComplete to raise OnOpened or OnClosed. The first Open runs
 * one-time setup that wires the close button and calls Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace Talteno.UI
{
    public class UIOpenableElement : UIInteractableElement
    {
        public bool isOpened { get; private set; }
        private bool isInited;

        public Action OnStartOpening;
        public Action OnOpened;

        public Action OnStartClosing;
        public Action OnClosed;

        public Button closeButton;

        /// <summary>
        /// Called in Open by default. Hooks the close button (if assigned) and runs Init once.
        /// </summary>
        private void testInit()
        {
            if (isInited)
            {
                return;
            }

            if (closeButton != null)
            {
                closeButton.onClick.AddListener(() =>
                {
                    Close();
                });
            }

            Init();
            isInited = true;
        }

        /// <summary>
        /// Called in TestInit
        /// </summary>
        protected virtual void Init()
        {

        }

        public virtual void Open(bool immidiate = false)
        {
            // Close never runs this, so the close button is wired only after the first Open.
            testInit();

            // The start event fires before isOpened changes, whereas Close sets the flag first.
            OnStartOpening?.Invoke();
            isOpened = true;

            if (immidiate)
            {
                interactable = true;
                canvasGroup.alpha = 1;
                OnOpened?.Invoke();
            }
            else
            {
                AnimateIn(() => { OnOpened?.Invoke(); });
            }
        }

        public virtual void Close(bool immidiate = false)
        {
            isOpened = false;
            OnStartClosing?.Invoke();

            if (immidiate)
            {
                interactable = false;
                canvasGroup.alpha = 0;
                OnClosed?.Invoke();
            }
            else
            {
                AnimateOut(() => { OnClosed?.Invoke(); });
            }
        }

        protected virtual void AnimateIn(Action onComplete)
        {
            canvasGroup.alpha = 1;
            interactable = true;
            onComplete?.Invoke();
            // onComplete runs before activation, so OnOpened listeners may still see the object
            // inactive.
            gameObject.SetActive(true);
        }

        protected virtual void AnimateOut(Action onComplete)
        {
            canvasGroup.alpha = 0;
            interactable = false;
            onComplete?.Invoke();
        }

        protected virtual void OnDestroy()
        {
            // Clearing handlers drops references to listeners once the element is gone.
            OnStartOpening = null;
            OnOpened = null;
            OnStartClosing = null;
            OnClosed = null;
        }
    }
}
