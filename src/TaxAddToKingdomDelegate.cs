/*
 * Declares a UI delegate that holds a root object and a king detail controller and has no behavior
 * of its own.
 */
using FennoDex;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Event;

public class TaxAddToKingdomDelegate : UIDelegate {
	public GameObject root;
	private UIKingDetailController ctrl;
}
