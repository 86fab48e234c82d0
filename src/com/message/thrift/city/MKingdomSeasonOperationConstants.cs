namespace com.message.thrift.city
{

  /// <summary>
  /// Operation codes of MKingdomSeasonOperation.OpType, shared by client and server; each value
  /// must stay equal to the peer's. START_BATTLE is also sent as the OpType of MEnterBattle, so it
  /// must differ from every MEnterBattleConstants value.
  /// </summary>
  public static class MKingdomSeasonOperationConstants
  {
    /// <summary>
    /// Open the season screen: the season, its stages and matchings.
    /// </summary>
    public static int OPEN_SEASON = 1;
    /// <summary>
    /// Sign up for the season.
    /// </summary>
    public static int APPLY_SEASON = 2;
    /// <summary>
    /// Poll the season state.
    /// </summary>
    public static int UPDATE = 3;
    /// <summary>
    /// Bet on a player.
    /// </summary>
    public static int BET_ON = 4;
    /// <summary>
    /// Save the season team.
    /// </summary>
    public static int ADJUST_TEAM = 5;
    /// <summary>
    /// Start a season fight.
    /// </summary>
    public static int START_BATTLE = 6;
    /// <summary>
    /// Report a season fight's result.
    /// </summary>
    public static int BATTLE_RESULT = 7;
  }
}
