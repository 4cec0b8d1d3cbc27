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

			// The first _stars stars are on and the rest off; a value above the star count lights
			// them all.
			for (int i = 0; i < uiStarsComponents.Length; i++)
			{
				uiStarsComponents[i].active = i < _stars;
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
