using UnityEngine;

// On every button: NGUI sends OnClick to the button that is tapped.
public class BtnClick : MonoBehaviour
{
	public static string btnname;

	void OnClick()
	{
		btnname = gameObject.name;
	}
}
