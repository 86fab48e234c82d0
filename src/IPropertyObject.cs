/// <summary>
/// Something with battle properties that can attack or be hit: a role, or a building.
/// </summary>
public interface IPropertyObject
{
}
