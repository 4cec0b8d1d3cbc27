using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A search box: raises OnValueChanged as the text changes and OnSearchButtonHit with the text when
/// the search button is clicked. OnEditEnd is for the end of an edit, which the input field
/// stand-in does not report.
/// </summary>
public class SearchField : MonoBehaviour
{
    public Action<string> OnValueChanged;
    public Action<string> OnEditEnd;
    public Action<string> OnSearchButtonHit;

    public TMP_InputField inputField;
    public Button searchButton;

    private void Start()
    {
        inputField.onValueChanged.AddListener(value => OnValueChanged?.Invoke(value));
        searchButton.onClick.AddListener(() => OnSearchButtonHit?.Invoke(inputField.text));
    }
}
