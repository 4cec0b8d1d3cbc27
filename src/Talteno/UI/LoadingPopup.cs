using TMPro;
using UnityEngine.UI;

namespace Talteno.UI
{
    /// <summary>
    /// Shows the asset being loaded, its place in the list and the progress bar.
    /// </summary>
    public class LoadingPopup : UIPopup
    {
        public TextMeshProUGUI assetName;
        public Image progressBar;

        public void UpdateData(LoadingAssetData data)
        {
            assetName.text = data.name + " (" + data.index + "/" + data.count + ")";
            progressBar.fillAmount = data.progress;
        }
    }
}
