/*
 * A registration form that collects nickname, email, password with confirmation, and a country
 * chosen from a list of flag entries. Register checks that the two passwords match and then raises
 * RegistrationRequest for an outside handler. The server result comes back through ComEventSystem
 * success and error events, which Start subscribes and OnDestroy removes. On success the entered
 * email and password are saved as credentials and the credentials controller is restored and
 * switched to its login state.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class RegisterWindow : UICredentialsWindow
{

	public Action<string, string, string, CountryDTO> RegistrationRequest;

	[SerializeField] public CountryChooseComponent countryComponentPrefab;

	[SerializeField, Header("References")] public TMP_InputField nickInput;
	[SerializeField] public TMP_InputField emailInput;
	[SerializeField] public TMP_InputField passwordInput;
	[SerializeField] public TMP_InputField confirmPasswordInput;
	[SerializeField] public TextMeshProUGUI alarmLogText;

	[SerializeField] public Button registerButton;

	private FixedElementsScrollView _fixedScrollView;
	private List<CountryChooseComponent> _countries = new List<CountryChooseComponent>();
	/// <summary>
	/// Holds the DTO of the last clicked flag and is passed as it stands to RegistrationRequest,
	/// even if no flag was clicked.
	/// </summary>
	private CountryDTO _selectedCountryComponent;
	private Action<ComRegisterDTO> onRegisterSuccess;
	private Action<string> onRegisterError;
	
	void Start() {
		_fixedScrollView = GetComponentInChildren<FixedElementsScrollView>();
		registerButton.onClick.AddListener(Register);
		nickInput.onValueChanged.AddListener(OnValueChange);
		alarmLogText.text = "";
		// The handlers are kept in fields so OnDestroy can unsubscribe the same delegate
		// instances.
		ComEventSystem.OnRegisterSuccess += onRegisterSuccess = delegate(ComRegisterDTO data) {
			alarmLogText.text = "OK";
			var credential = new CredentialsDTO
			{
				email = emailInput.text,
				pass = passwordInput.text,
			};
			// Save Credential Values;
			GameData.credentialsData.credentials = credential;
			GameData.credentialsData.SaveCredentials();

			CredentialsController.Restore();
			
			CredentialsController.SetState(CredentialsController.LoginState.Login);
		};
		ComEventSystem.OnRegisterError += onRegisterError = delegate(string error) {
			// The error string is used as a language key, so the message is shown localized.
			alarmLogText.text = GameData.languageData.GetTextValue(error);
		};
	}
	
	/// <summary>
	/// On the first opening, when the server's countries are known, the flags are created.
	/// </summary>
	protected override void Init()
	{
		// Flags are built before base.Init adds the back button listener.
		CreateFlags();
		base.Init();
	}

	protected override void OnDestroy()
	{
		registerButton.onClick.RemoveAllListeners();
		ComEventSystem.OnRegisterSuccess -= onRegisterSuccess;
		ComEventSystem.OnRegisterError -= onRegisterError;
		base.OnDestroy();
	}

	private void CreateFlags()
	{
		// Makes one entry per available country, named from its name plus country fields and
		// subscribed to SelectCountry.
		for (int i = 0; i < GameData.countryData.availableCountries.Count; i++){
			CountryChooseComponent country = Instantiate(countryComponentPrefab);
			_fixedScrollView.AddElement(country.gameObject);
			country.countryDTO = GameData.countryData.availableCountries[i];
			country.name = GameData.countryData.availableCountries[i].name + GameData.countryData.availableCountries[i].country;
			country.OnCountyChoose += SelectCountry;
			country.selected = false;
			_countries.Add(country);
		}
	}

	private void SelectCountry(CountryChooseComponent countryComponent)
	{
		_selectedCountryComponent = countryComponent.countryDTO;

		// Acts like radio buttons: the clicked entry, matched by reference, ends selected and all
		// others are cleared.
		for (int i = 0; i < _countries.Count; i++){
			if (_countries[i] == countryComponent)
			{
				_countries[i].selected = true;
			}else {
				_countries[i].selected = false;
			}
		}
	}

	private void OnValueChange(string value)
	{
		// Removes anything but ASCII letters, digits and spaces; for example "Bob_99!" becomes
		// "Bob99".
		nickInput.text = Regex.Replace(value, @"[^a-zA-Z0-9 ]", ""); 
	}

	public void Register()
	{
		
		// Only the equality of the two password fields is checked here; empty values also pass.
		if (passwordInput.text == confirmPasswordInput.text)
		{
			alarmLogText.text = "";
			// The null-conditional call skips the request when no handler is attached.
			RegistrationRequest?.Invoke(nickInput.text, emailInput.text, passwordInput.text, _selectedCountryComponent);
		}
		else
		{
			alarmLogText.text = GameData.languageData.GetTextValue("ErrorPasswordsDoesNotMatch");
		}
	}
}
