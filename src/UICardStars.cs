using DG.Tweening;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(AutoGridLayout))]
public class UICardStars : MonoBehaviour
{
	[SerializeField]private int _starsCount;
	private int _stars;
	private UIStar[] _uiStarsComponents;

	public int stars
	{
		get
		{
			return _stars;
		}
		set
		{
			_stars = value;

			// Only turns stars on. A lower value leaves earlier stars active, and a value above
			// the star count changes nothing.
			if (_stars <= uiStarsComponents.Length)
			{
				for (int i = 0; i < _stars; i++)
				{
					uiStarsComponents[i].active = true;
				}
			}
		}
	}

	protected UIStar[] uiStarsComponents
	{
		get
		{
			// Cached on first access, so star children added later are not seen.
			if (_uiStarsComponents == null) {
				_uiStarsComponents = GetComponentsInChildren<UIStar>();
			}

			return _uiStarsComponents;
		}
	}
}
