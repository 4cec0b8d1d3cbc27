using UnityEngine;

namespace AreaUI
{
    /// <summary>
    /// The lobby's quick menu; LobbyUIViews hides its object while a view is open.
    /// </summary>
    public class QuickAreaUI : MonoBehaviour
    {
    }
}
