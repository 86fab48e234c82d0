using UnityEngine;
using com.model.thrift.game;
/// <summary>
/// Has no behaviour; both Unity callbacks are empty.
/// </summary>
public class SortFriendListDelegate:MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
