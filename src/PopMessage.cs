/*
 * Shows the given text on the assigned label, replacing whatever it held before.
 */
using UnityEngine;

public class PopMessage : MonoBehaviour
{
    public UILabel lable;
	public void ShowMessage(string text)
	{
		lable.text = text;
	}
}
