namespace com.message.thrift.battle
{

  /// <summary>
  /// Operation codes of MLevelOperation.OpType, shared by client and server; each value must stay
  /// equal to the peer's.
  /// </summary>
  public static class MLevelOperationConstants
  {
    /// <summary>
    /// Sweep a cleared level once.
    /// </summary>
    public static int SWEEP_ONE = 1;
    /// <summary>
    /// Sweep a cleared level ten times.
    /// </summary>
    public static int SWEEP_TEN = 2;
    /// <summary>
    /// Reset a level's challenge times.
    /// </summary>
    public static int RESET_LEVEL = 3;
    /// <summary>
    /// Reset the challenge times of a city's dungeon levels.
    /// </summary>
    public static int RESET_DUNGEON_CHALLENAGE = 4;
  }
}
