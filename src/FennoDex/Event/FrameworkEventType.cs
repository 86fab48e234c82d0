namespace FennoDex.Event
{
    /// <summary>
    /// Names of the framework's events. Each one starts with "Framework.".
    /// </summary>
    public class FrameworkEventType
    {
        public static string COMMON_ERROR = "Framework.CommonError";
        public static string TCP_CONNECTION = "Framework.TcpConnection";
    }
}
