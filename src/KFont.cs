/*
 * Holds a sorting layer name and applies it to the attached renderer when set.
 */
using UnityEngine;
public class KFont:MonoBehaviour{
	private string sortingName="Default";
	public string SortingLayerName{
		get{return sortingName;}
		set{
			this.sortingName=value;
			renderer.sortingLayerName=this.sortingName;
		}
	}
	public int sortingOrder=0;
}
