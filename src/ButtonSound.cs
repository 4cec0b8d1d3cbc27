/*
 * Plays the GUI sound effect stored under its serialized key whenever this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonSound : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private SoundLibraryKey soundLibraryKey;

    public void OnPointerClick(PointerEventData eventData)
    {
        Singleton<AudioManager>.Instance.PlaySFXGUI(SoundLibrary.GetClip(soundLibraryKey));
    }
}
