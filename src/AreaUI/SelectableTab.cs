using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AreaUI
{
    /// <summary>
    /// Toggle button: a click flips selected and raises OnClick; selectedMark shows the selected
    /// state.
    /// </summary>
    public class SelectableTab : MonoBehaviour, IPointerClickHandler
    {
        public Action<SelectableTab> OnClick;
        public GameObject selectedMark;

        private bool _selected;
        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                selectedMark.SetActive(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            selected = !selected;
            OnClick?.Invoke(this);
        }
    }
}
