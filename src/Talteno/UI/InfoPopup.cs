using System;
using TMPro;
using UnityEngine.UI;

namespace Talteno.UI
{
    /// <summary>
    /// Message popup: shows the translated message with yes / no buttons for the actions given
    /// to them and an OK button when acOk is given. A button closes the popup, then runs its
    /// action.
    /// </summary>
    public class InfoPopup : UIPopup
    {
        public TextMeshProUGUI message;
        public Button yes;
        public Button no;
        public Button ok;

        public void Open(string msg, Action acYes, Action acNo, Action acOk)
        {
            message.text = GameData.TranslateIT(msg);
            SetButton(yes, acYes);
            SetButton(no, acNo);
            SetButton(ok, acOk);
            Open();
        }

        private void SetButton(Button button, Action action)
        {
            button.gameObject.SetActive(action != null);
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                Close();
                action?.Invoke();
            });
        }
    }
}
