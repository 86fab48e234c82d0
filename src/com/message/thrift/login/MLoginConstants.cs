namespace com.message.thrift.login
{

  /// <summary>
  /// Operation codes of MLogin.OpType, shared by client and server; each value must stay equal to
  /// the peer's.
  /// </summary>
  public static class MLoginConstants
  {
    /// <summary>
    /// Sign in with account and password (the request may also register the account first).
    /// </summary>
    public static int LOGIN = 1;
  }
}
