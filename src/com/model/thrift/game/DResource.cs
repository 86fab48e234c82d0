namespace com.model.thrift.game
{
  /// <summary>
  /// Indexes of the resources in DPlayerProfile.CurRes (gold at 0, diamonds at 1).
  /// </summary>
  public static class DResource
  {
    public const int DIAMOND_K = 1;
  }
}
