/*
 * Defines four public static integer codes, 1 through 4, named for the stages of a wild battle.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace com.message.thrift.city
{
  public static class MFoodWildBattleConstants {

    public static int OPEN_WILD_BATTLE = 1;

    public static int START_ONCE_LEVEL = 2;

    public static int END_ONCE_LEVEL = 3;

    public static int OVER_WILD_BATTLE = 4;

  }
}
