/*
 * Shows the device battery level on the first Slider found on this object or its children, reading
 * SystemInfo.batteryLevel at Start and then every five seconds through InvokeRepeating.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatteryComponent : MonoBehaviour
{
    private float batteryLevel;

    private Slider _slider;

    public Slider slider
    {
        get
        {
            if (_slider == null)
            {
                _slider = GetComponentInChildren<Slider>();
            }

            return _slider;
        }
    }

    void Start()
    {
        UpdateSlider();
        InvokeRepeating("UpdateSlider", 0, 5);
    }

    void UpdateSlider()
    {
        batteryLevel = SystemInfo.batteryLevel;
        if (slider != null)
        {
            slider.value = batteryLevel;
        }
    }
}
