/// <summary>
/// The corner of the pointer where an item tip shows: left or right, top or bottom.
/// </summary>
public enum TipOrientation
{
	TO_LT,
	TO_LB,
	TO_RT,
	TO_RB
}
