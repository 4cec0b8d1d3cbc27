/*
 * Moves and scales a RectTransform with DOTween, either immediately or with 0.3 second InOutExpo
 * tweens. Fitting to a target size changes uniform scale rather than sizeDelta, so the element
 * keeps the aspect ratio of initialSize.
 */
using DG.Tweening;
using UnityEngine;

public class UISizeAndPosAnimator : MonoBehaviour
{
    [Tooltip("Initial size of the object, will be used to calculate aspect ratio")]
    public Vector2 initialSize;

    public bool setInitialValuesOnStart = true;

    public RectTransform rectTransform => this.transform as RectTransform;
    public float aspectRatio
    {
        get
        {
            // Width over height of initialSize; a zero height gives an infinite or NaN ratio.
            return initialSize.x / initialSize.y;
        }
    }

    void Start()
    {
        if (setInitialValuesOnStart) rectTransform.sizeDelta = initialSize;
    }

    /// <summary>
    /// Reparents first when a transform is given (worldPositionStays false keeps local values),
    /// then moves in world space.
    /// </summary>
    public void SetPosition(Vector3 position, Transform transformWhenMoving, System.Action OnComplete = null, bool immidiate = false)
    {
        if (transformWhenMoving != null)
            transform.SetParent(transformWhenMoving, false);
        SetPosition(position, OnComplete, immidiate);
    }

    public void SetPosition(Vector3 position, System.Action OnComplete = null, bool immidiate = false)
    {
        if (immidiate)
        {
            // Running tweens are killed so they cannot move or scale the element after this jump.
            rectTransform.DOKill();
            rectTransform.position = position;
            OnComplete?.Invoke();
        }
        else
        {
            rectTransform.DOMove(position, 0.3f).SetEase(Ease.InOutExpo).OnComplete(() =>
            {

                 OnComplete?.Invoke();

             });   
        }
    }
    public void ResetToInitial()
    {
        rectTransform.DOKill();
        // Scale tweens back to 1 over 0.3 seconds, while sizeDelta is restored at once.
        rectTransform.DOScale(Vector3.one, 0.3f);
        rectTransform.sizeDelta = initialSize;
    }
    /// <summary>
    /// Fits initialSize inside size. With initialSize 100x50 (ratio 2) and size 300x100 (ratio 3),
    /// isWider is true, CalculateSize gives 200x100, and nScale = 200 / 100 = 2.
    /// </summary>
    public void SetSizeFromTransform(Vector2 size, System.Action OnComplete = null, bool immidiate = false)
    {
        var aRatio = size.x / size.y;
        var isWider = aRatio > aspectRatio;
        var nSize = CalculateSize(isWider, initialSize, size);
        var nScale = nSize.x / initialSize.x;

        if (immidiate)
        {
            rectTransform.localScale = new Vector3(nScale, nScale, nScale);
            OnComplete?.Invoke();
        }
        else
        {
            rectTransform.DOScale(nScale, 0.3f).SetEase(Ease.InOutExpo).OnComplete(() =>
            {
                OnComplete?.Invoke();
            });   
        }
    }

    /// <summary>
    /// Matches the limiting side and scales the other by the same ratio. For a target wider than
    /// the initial ratio, height is the limit; otherwise width is.
    /// </summary>
    public Vector2 CalculateSize(bool isWider,Vector2 initialSize, Vector2 size)
    {
        Vector2 newSize = Vector2.zero;
        float ratio = 1;
        if (!isWider)
        {
            ratio = size.x / initialSize.x;
            newSize.y = initialSize.y * ratio;
            newSize.x = size.x;
        }
        else
        {
            ratio =  size.y / initialSize.y;
            newSize.x = initialSize.x * ratio;
            newSize.y = size.y;
        }

        return newSize;
    }

}
