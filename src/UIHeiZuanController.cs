/*
 * Start and Update have empty bodies, so this component does nothing when attached.
 */
using UnityEngine;

public class UIHeiZuanController : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
