// Stand-in for the NGUI widgets that the game's scripts use: components holding the values that the
// scripts set, printed by the host's "show". Nothing is drawn and nothing is animated.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

public class UICheckbox : MonoBehaviour
{
    public bool isChecked;
}

public class TweenColor : MonoBehaviour
{
}

public class TweenScale : MonoBehaviour
{
}
