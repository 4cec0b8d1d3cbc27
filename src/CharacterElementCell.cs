/*
 * Fills one cell of the skin scroll: a sprite named after its string data, a white frame when its
 * index is the selected one and a black frame otherwise, and a draw order and animation driven by
 * scroll position. A press is passed to the shared context, which the scroll view set up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class CharacterElementCell : FancyScrollViewCell<string, CharacterElementContext>
{
    [SerializeField] protected Animator animator = null;
    [SerializeField] protected Button button = null;
    [SerializeField] protected Image image = null;
    [SerializeField] protected Image frame = null;
    [SerializeField] protected Sprite missingSprite = null;
    [SerializeField] protected GameObject blocker = null;
    protected CharacterElementContext context;

    // Animator の Normalized Time 用のハッシュ値
    readonly int normalizedTime = Animator.StringToHash("NormalizedTime");

    /// <summary>
    /// Shows the blocker object over the cell when set to true.
    /// </summary>
    public bool locked
    {
        set
        {
            blocker.SetActive(value);
        }
    }

    // 最初に一度だけ初期化処理
    void Start()
    {
        // Stretches the cell over its whole parent with no offset.
        var rectTransform = transform as RectTransform;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchoredPosition3D = Vector3.zero;

        UpdatePosition(0);

        button.onClick.AddListener(OnPressedCell);
    }

    public override void SetContext(CharacterElementContext context)
    {
        this.context = context;
    }

    // Itemデータ更新処理
    public override void UpdateContent(string data)
    {
        if (image != null)
        {
            // Sprites load from Resources by data name, and the missing sprite is used when none
            // is found.
            Sprite sprite = Resources.Load<Sprite>("Images/Characters/" + data);
            if (sprite != null)
            {
                image.sprite = sprite;
            }
            else
            {
                image.sprite = missingSprite;
            }
        }

        if (context != null)
        {
            bool selected = context.SelectedIndex == DataIndex;
            if (frame != null)
            {
                frame.color = selected ? new Color32(255, 255, 255, 255) : new Color32(0, 0, 0, 255);
            }

        }
    }

    // スクロール位置更新処理
    public override void UpdatePosition(float position)
    {
        // Cells nearer the middle of the scroll go later among their siblings: position 0.5 gives
        // 0 and order 5, position 0.27 gives floor(2.3) = 2 and order 3, and position 0 or 1 gives
        // order 0.
        int test = (int)System.Math.Floor(Mathf.Abs(position - 0.5f) * 100 / 10);

        UpdateSortOrder(5 - test);
        animator.SetFloat(normalizedTime, position);
    } 

    public void UpdateSortOrder(int order)
    {
        transform.SetSiblingIndex(order);
    }

    public void OnPressedCell()
    {
        if (context != null)
        {
            context.OnPressedCell(this);
        }
    }

}
