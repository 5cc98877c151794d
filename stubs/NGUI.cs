// Stand-in for the NGUI widgets (UILabel, UITexture, UISlider) that the level screens set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public float fillAmount;
}

public class UISlider : MonoBehaviour
{
    float sliderValue;
    /// <summary>Kept within 0..1, as the widget keeps it.</summary>
    public float value { get => sliderValue; set => sliderValue = Mathf.Clamp01(value); }
}
