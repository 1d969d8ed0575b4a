// Stand-in for NGUI, the game's UI kit, which cannot run here: its label, slider and scale tween as
// components, with only the members that the scripts call. Nothing is drawn or animated.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenScale : MonoBehaviour
{
	public void ResetToBeginning()
	{
	}

	public void PlayForward()
	{
	}
}
