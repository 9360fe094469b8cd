// Stand-in for NGUI's slider (UISlider): it holds the value it shows, 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}
