/*
 * Drives the login form. Init restores the keep-logged-in toggle from GameData and registers the
 * toggle, button and login-error handlers, which OnDestroy removes. Login checks both fields and
 * passes email and password to CredentialsRequest subscribers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoginWindow : UICredentialsWindow {
    public System.Action<string,string> CredentialsRequest;

    [Header("References")] public Toggle keepLoggedToggle;
    public TMP_InputField emailInput;
    public TMP_InputField passwordInput;
    public TextMeshProUGUI alarmLogText;
    public Button loginButton;
    private Action<string> onLoginError;
    protected override void Init()
    {
        Debug.Log("Poszlo LoginWindow Init()");
        keepLoggedToggle.isOn = GameData.credentialsData.keepLoggedIn;
        alarmLogText.text = "";
        keepLoggedToggle.onValueChanged.AddListener(OnToggleValueChanged);
        loginButton.onClick.AddListener(Login);

        // The lambda is kept in onLoginError so OnDestroy can unsubscribe this same delegate
        // instance from the static event. Error strings pass through GameData.TranslateIT before
        // display.
        ComEventSystem.OnLoginError += onLoginError = (error) =>  
        {
            this.alarmLogText.text = GameData.TranslateIT(error);
        };

        Singleton<AwsomeRewiredManager>.Instance.active = false;
        base.Init();
    }

    protected override void OnDestroy()
    {
        keepLoggedToggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        loginButton.onClick.RemoveListener(Login);
        ComEventSystem.OnLoginError -= onLoginError;
        OnBackButton = null;
        CredentialsRequest = null;
        base.OnDestroy();
    }
    
    void OnToggleValueChanged(bool value){
        GameData.credentialsData.keepLoggedIn = value;
    }

    public void Login(){
        alarmLogText.text = "";
        // Only exactly empty text is rejected, so whitespace counts as a filled field.
        if(emailInput.text != String.Empty && passwordInput.text != String.Empty){
            CredentialsRequest?.Invoke(emailInput.text,passwordInput.text);
        }
        else
        {
            if (emailInput.text == String.Empty) {
                this.alarmLogText.text = "Email field is empty";
            }
            // This runs after the email check, so when both fields are empty the password message
            // overwrites the email one and is the only text shown.
            if (passwordInput.text == String.Empty) {
                this.alarmLogText.text = "Password field is empty";
            }
        }

    }
}
