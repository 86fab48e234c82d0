/*
 * Battle result codes as static ints: 1 for success, 2 for failure.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.battle
{
  public static class MFinishBattleConstants
  {
    public static int COMBAT_SUCCESSED = 1;
    public static int COMBAT_FAILED = 2;
  }
}
