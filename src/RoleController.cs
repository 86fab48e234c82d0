/// <summary>
/// Base of the roles that stand and act in a scene: heroes, kings and monsters. Its avatar parts
/// are built while in view (ReloadableController).
/// </summary>
public class RoleController : ReloadableController
{
}
