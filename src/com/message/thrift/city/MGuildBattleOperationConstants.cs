/*
 * Named integer codes, 0 through 9, for kinds of guild battle operation, grouped in one static
 * class.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  /// <summary>
  /// The members are static but neither const nor readonly, so any code can reassign them at run
  /// time.
  /// </summary>
  public static class MGuildBattleOperationConstants
  {
    public static int OPEN_BATTLE = 0;
    public static int COMPETITION_RES_POINT = 1;
    public static int COMPETITION_RES_RESULT = 2;
    public static int CHOOSE_DEFENSE_TYPE = 3;
    public static int UPDATE = 4;
    public static int RESURRECTION_HERO = 5;
    public static int COMPETITION_ENEMY_RES_POINT = 6;
    public static int SUCCESS = 7;
    public static int OPEN_RES_POINT = 8;
    public static int RESURGENCE_GUARDIAN = 9;
  }
}
