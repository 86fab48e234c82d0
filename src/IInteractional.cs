/// <summary>
/// An object in a scene that the player can touch (a building, a box, a mailbox, a dog).
/// </summary>
public interface IInteractional
{
}
