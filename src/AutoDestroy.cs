using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect as shown.
/// </summary>
public class AutoDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
