namespace FennoDex.Action
{
    /// <summary>
    /// AT_ONCE fires one time until reset; AT_REPEAT is armed again each time it finishes.
    /// </summary>
    public enum ActionType
    {
        AT_ONCE,
        AT_REPEAT
    }
}
