/*
 * Shows one status effect as an image with an optional stack count taken from an EffectDTO, and
 * fades it through a CanvasGroup with DOTween. Initialize must run first: it stores the DTO that
 * the count setter writes to, starts transparent and loads the sprite from Resources by the effect
 * key.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

[RequireComponent(typeof(Image), typeof(CanvasGroup))]
public class PlayerEffect : MonoBehaviour
{
	[SerializeField] private float tweenTime = .6f;

	private EffectDTO _effectDTO;

	private CanvasGroup _canvasGroup;
	private Image _image;

	private TextMeshProUGUI _textMesh;

	private CanvasGroup canvasGroup
	{
		get
		{
			if (_canvasGroup == null)
			{
				_canvasGroup = GetComponent<CanvasGroup>();
			}
			return _canvasGroup;
		}
	}

	public Image image
	{
		get
		{
			if (_image == null)
			{
				_image = GetComponent<Image>();
			}
			return _image;
		}
	}
	public TextMeshProUGUI textMesh
	{
		get
		{
			if (_textMesh == null)
			{
				_textMesh = GetComponentInChildren<TextMeshProUGUI>();
			}
			return _textMesh;
		}
	}

	public int count
	{
		set
		{
			_effectDTO.count = value;
			if (textMesh != null)
			{
				// A count of 1 shows no number, so only stacks show a figure; 3 shows "3".
				textMesh.text = value == 1 ? "" : value.ToString();
			}
		}
	}

	private Sprite sprite
	{
		set
		{
			if (image != null)
			{
				image.sprite = value;
			}
		}
	}

	private void OnDisable()
	{
		// Resets to invisible so a re-enabled effect needs AnimateIn again to show.
		canvasGroup.alpha = 0f;
	}

	public void Initialize(EffectDTO effectDTO)
	{
		_effectDTO = effectDTO;
		canvasGroup.alpha = 0f;
		sprite = Resources.Load<Sprite>("Images/Effects/" + effectDTO.key);
		count = effectDTO.count;
	}

	public void AnimateIn()
	{
		canvasGroup.DOFade(1f, tweenTime);
	}

	public void AnimateOutAndDestroy()
	{
		canvasGroup.DOFade(0f, tweenTime);
		// Destruction waits the same tweenTime so the fade-out can finish first.
		Destroy(gameObject, tweenTime);
	}
}
