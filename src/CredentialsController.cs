/*
 * Drives the login and registration windows. The state property shows one window and hides the
 * other, the windows' back buttons switch between them, and their submit events become requests to
 * GameManager. Login attempts show a loading object that is hidden again when ComEventSystem
 * reports login success or error. Awake stores the instance in a static field so that SetState and
 * Restore can be called statically; calling them before any instance has woken throws.
 */
using TMPro;
using UnityEngine;

public class CredentialsController : MonoBehaviour {

    public enum LoginState {Login, Register}

    private LoginWindow          _loginWindow;
    private RegisterWindow       _registerWindow;

    private static CredentialsController _this;
    
    [SerializeField]
    private GameObject loadingGameObject;

    private LoginState _state;

    public LoginState state
    {
        get { return _state; }
        set
        {
            _state = value;
            // The alarm text of the window being shown is cleared, so a message from an earlier
            // attempt does not remain visible after switching.
            switch (_state)
            {
                case LoginState.Login:
                    _loginWindow.alarmLogText.text = "";
                    _loginWindow.Open();
                    _registerWindow.Close();
                    break;
                case LoginState.Register:                    
                    _registerWindow.alarmLogText.text = "";
                    _loginWindow.Close();
                    _registerWindow.Open();
                    break;
            }
        }
    }

    private void Awake()
    {
        _this = this;

        _loginWindow = GetComponentInChildren<LoginWindow>(true);
        _registerWindow = GetComponentInChildren<RegisterWindow>(true);

        SetListeners();

        loadingGameObject?.SetActive(false);
    }

    private void SetListeners()
    {
        _loginWindow.CredentialsRequest += LoginRequest;
        _loginWindow.OnBackButton += () => state = LoginState.Register;

        _registerWindow.RegistrationRequest += RegistrationRequest;
        _registerWindow.OnBackButton += () => state = LoginState.Login;
    }

    public static void SetState(LoginState ls)
    {
        _this.state = ls;
    }

    public static void Restore()
    {
        Logger.Log("Restore");
        // The fields are cleared first so that, when keepLoggedIn is off or no credentials are
        // stored, the form is left empty rather than holding earlier input.
        _this._loginWindow.emailInput.text = "";
        _this._loginWindow.passwordInput.text = "";        
        
        if (GameData.credentialsData.keepLoggedIn)
        {
            var credentials = GameData.credentialsData.RestoreCredentials();
            if (credentials != null)
            {
                _this._loginWindow.emailInput.text = credentials.email;
                _this._loginWindow.passwordInput.text = credentials.pass;
            }
        }                
    }

    void Start()
    {
        state = LoginState.Login;
        Restore();

        // Subscribed in Start and removed in OnDestroy, because the events are static and would
        // otherwise keep calling this component after it is destroyed.
        ComEventSystem.OnLoginError  += OnLoginError;
        ComEventSystem.OnLoginSuccess += OnLoginSuccess;
    }

    private void OnDestroy()
    {
        ComEventSystem.OnLoginError  -= OnLoginError;
        ComEventSystem.OnLoginSuccess -= OnLoginSuccess;
    }

    private void OnLoginError(string error)
    {
        loadingGameObject?.SetActive(false);        
    }

    private void OnLoginSuccess(ComLoginDTO login)
    {
        loadingGameObject?.SetActive(false);
    }

    void LoginRequest(string email, string passwd)
    {
        var credentials = new CredentialsDTO {email = email, pass = passwd};
        // SaveCredentials is called before the request is sent, so it runs whatever the login
        // outcome turns out to be.
        GameData.credentialsData.credentials = credentials;
        GameData.credentialsData.SaveCredentials();
        Logger.Log("LoginRequest", credentials.email);
        LoginRequest(credentials);
    }

    void LoginRequest(CredentialsDTO credentials)
    {
        loadingGameObject?.SetActive(true);
        Debug.Log("LOGIN POSZEDL");
        GameManager.Instance.LoginToMasterServer(credentials);
    }

    void RegistrationRequest(string nick, string email, string passwd, CountryDTO country)
    {
        var credentials = new CredentialsDTO {nick = nick, email = email, pass = passwd};
        RegistrationRequest(credentials, country);
    }
    
    /// <summary>
    /// Unlike login, registration does not show the loading object.
    /// </summary>
    void RegistrationRequest(CredentialsDTO credentials, CountryDTO country)
    {
        GameManager.Instance.Register(credentials, country);
    }
}
