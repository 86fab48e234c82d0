namespace com.message.thrift.battle
{

  /// <summary>
  /// Operation codes of MEnterBattle.OpType, one for each kind of fight entered with a team,
  /// shared by client and server; each value must stay equal to the peer's. A kingdom season
  /// fight is entered with MKingdomSeasonOperationConstants.START_BATTLE instead.
  /// </summary>
  public static class MEnterBattleConstants
  {
    /// <summary>
    /// Enter a world (timeline dungeon) level.
    /// </summary>
    public static int ENTER_BATTLE_WORLD = 1;
    /// <summary>
    /// Enter a king competition fight.
    /// </summary>
    public static int ENTER_BATTLE_KING = 2;
    /// <summary>
    /// Enter a guardian (tree) training fight.
    /// </summary>
    public static int ENTER_BATTLE_GUARDIAN = 3;
    /// <summary>
    /// Enter a wild (village exploration) fight.
    /// </summary>
    public static int ENTER_BATTLE_FOODWILD = 4;
  }
}
