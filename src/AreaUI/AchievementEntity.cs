using TMPro;
using UnityEngine;

namespace AreaUI
{
    /// <summary>
    /// One achievement row: its description, progress and reward, and a mark when completed.
    /// </summary>
    public class AchievementEntity : MonoBehaviour
    {
        public TextMeshProUGUI description;
        public TextMeshProUGUI progress;
        public TextMeshProUGUI reward;
        public GameObject completedMark;

        public void SetAchievement(string description, string progress, string reward, bool completed)
        {
            this.description.text = description;
            this.progress.text = progress;
            this.reward.text = reward;
            completedMark.SetActive(completed);
        }
    }
}
