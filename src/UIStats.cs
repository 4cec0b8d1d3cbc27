using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The character window's stats panel: the model's icon and one label per Stat.
/// </summary>
public class UIStats : MonoBehaviour
{
	private static UIStats _this;

	public Image icon;
	/// <summary>
	/// Indexed by Stat.
	/// </summary>
	public TextMeshProUGUI[] values = new TextMeshProUGUI[6];

	void Awake()
	{
		_this = this;
	}

	public static void SetIcon(string modelName)
	{
		Utils.LoadImageFromResources(_this.icon, "Images/Characters/Icon" + modelName);
	}

	public static void Set(Stat stat, int value)
	{
		Utils.setTMP(_this.values[(int)stat], value.ToString());
	}

	public static void Set(Stat stat, float value)
	{
		Utils.setTMP(_this.values[(int)stat], value.ToString("0.##", CultureInfo.InvariantCulture));
	}
}
