using Talteno;
using System;
using UnityEngine;
using Talteno.UI;

namespace Talteno.UI
{
    /// <summary>
    /// Popup manager. Helps in for accessing popups,
    /// toggling fade event,etc.
    /// </summary>
    public class PopupManager : Singleton<PopupManager>
    {
        /// <summary>
        /// If left unassigned, the fader is looked up among children, including inactive ones.
        /// </summary>
        [SerializeField, Tooltip("Used to cover background, when popup is opened")]
        private Fader _fader;

        [Tooltip("Should the background be covered when popup opens")]
        public bool useFader = true;

        protected Fader fader
        {
            get
            {
                if (_fader == null)
                {
                    _fader = GetComponentInChildren<Fader>(true);
                }
                return _fader;
            }
        }

        private UIPopup[] _popups;
        public UIPopup[] popups
        {
            get
            {
                if (_popups == null)
                {
                    // Collected once, including inactive children; popups added later are never
                    // picked up.
                    _popups = GetComponentsInChildren<UIPopup>(true);
                    // SetPopups reads the popups property, which already holds the array here, so
                    // it does not recurse.
                    SetPopups();
                }
                return _popups;
            }
        }

        private void Start()
        {
            // DontDestroyOnLoad applies to the root object, so this manager should sit at the
            // scene root.
            DontDestroyOnLoad(this);
            fader.Close(true);
        }

        public static void doNothing()
        {
        }

        /// <summary>
        /// Attach listener to event. 
        /// For example - if fader is enabled, when popup is opened, fader should open (in case fader is closed)
        /// </summary>
        void SetPopups()
        {
            for (int i = 0; i < popups.Length; i++)
            {
                // With useFader, every popup drives the shared fader: opening one fades the
                // background in over 0.3 seconds and closing one fades it out.
                popups[i].OnStartOpening += OnPopupOpening;
                popups[i].OnStartClosing += OnPopupClosing;
                // Popups start hidden immediately; this still raises OnStartClosing, so the fader
                // closes too when used.
                popups[i].Close(true);
            }
        }
        private void OnPopupOpening()
        {
            if (useFader && fader != null)
            {
                fader.Open(0.3f);
            }
        }

        private void OnPopupClosing()
        {
            if (useFader && fader != null)
            {
                fader.Close(false);
            }
        }

        /// <summary>
        /// Returns popup of specified type
        /// </summary>
        public T GetPopup<T>() where T : UIPopup
        {
            if (popups != null)
            {
                for (int i = 0; i < popups.Length; i++)
                {
                    // Exact type match: a subclass of T is not returned, and null is returned when
                    // nothing matches.
                    if (popups[i].GetType() == typeof(T))
                    {
                        return (T)popups[i];
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// Closes all popups
        /// </summary>
        public void CloseAll()
        {
            if (popups != null)
            {
                for (int i = 0; i < popups.Length; i++)
                {
                    // Immediate close still raises OnStartClosing, so a used fader starts an
                    // animated close for each popup.
                    popups[i].Close(true);
                }
            }
        }

        /// <summary>
        /// Enables fader
        /// </summary>
        public void FadeIn(float duration)
        {
            fader.Open(duration);
        }

        /// <summary>
        /// Disables fader
        /// </summary>
        public void FadeOut()
        {
            fader.Close();
        }

        public static void Info(string msg, Action callOk = null)
        {
            if (callOk == null)
            {
                // A non-null OK action is always passed, presumably so InfoPopup shows its OK
                // button.
                callOk = doNothing;
            }

            Instance.GetPopup<InfoPopup>().Open(msg, null, null, callOk);
        }

        public static void YesNo(string msg, Action acYes, Action acNo = null)
        {
            if (acNo == null)
            {
                acNo = doNothing;
            }

            // A null OK action together with yes and no actions selects the yes/no layout.
            Instance.GetPopup<InfoPopup>().Open(msg, acYes, acNo, null);
        }


        public static void OpenShopTokens()
        {
            AreaUI.LobbyUIViews.OpenShop(ShopCategories.Tokens);
        }

        public static void YouDontHaveEnoughTokens()
        {
            // The message is passed as a key-like string, not display text.
            Instance.GetPopup<InfoPopup>().Open("YouDontHaveEnoughTokens", PopupManager.OpenShopTokens, PopupManager.doNothing, null);
        }

        public static void CheckConnection(Action action = null)
        {
            Info("NoInternetConnectionCheckConnectionAndTryAgain",action);
        }
    }
}
