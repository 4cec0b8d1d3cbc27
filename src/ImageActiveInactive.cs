/*
 * Shows one of two images: setting active turns activeImage's object on and inactiveImage's off,
 * or the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows activeImage when active, inactiveImage otherwise.
/// </summary>
public class ImageActiveInactive : MonoBehaviour
{
    public Image activeImage;
    public Image inactiveImage;

    private bool _active;
    public bool active
    {
        get { return _active; }
        set
        {
            _active = value;
            // Both objects are set on every assignment, even when the value does not change.
            activeImage.gameObject.SetActive(value);
            inactiveImage.gameObject.SetActive(!value);
        }
    }
}
