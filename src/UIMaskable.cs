/*
 * Draws the given mesh, material and texture straight through the CanvasRenderer on the same
 * object, without a Graphic component. Update pushes all three every frame, so changes to the
 * public fields show on the next frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
public class UIMaskable : MonoBehaviour
{
	public Mesh mesh;
	public Material mat;
	public Texture tex;
	private RectTransform _rectTransform;
	private CanvasRenderer _canvasRenderer;

    public RectTransform rectTransform => transform as RectTransform;

    public CanvasRenderer canvasRenderer
	{
		get
		{
			if (_canvasRenderer == null)
				_canvasRenderer = GetComponent<CanvasRenderer>();
			return _canvasRenderer;
		}
	}

	private void Update()
	{
		// The material count is set before slot 0 is assigned.
		canvasRenderer.materialCount = 1;
		canvasRenderer.SetMesh(mesh);
		canvasRenderer.SetMaterial(mat, 0);
		canvasRenderer.SetTexture(tex);
	}
}
