/// <summary>
/// A yes/no value the server sends as an int (0 or 1), e.g. a bit read from a flag field.
/// </summary>
public enum IBoolean
{
	NO = 0,
	YES = 1
}
