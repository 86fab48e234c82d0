/*
 * On click, calls UIManager.Instance.popUI(1, true), the same call the lineup save handlers make
 * after a reply.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.UI;

public class QuitePvpRuleDelegate : UIDelegate
{
    public QuitePvpRuleDelegate()
		: base()
	{
    }
    public void onClick(GameObject obj)
	{
        UIManager.Instance.popUI(1, true);
	}
}
