/*
 * Defines nine distinct integer codes, 1 through 9, as public static fields. Because they are
 * static fields and not const, callers read them at run time rather than having them copied in at
 * compile time.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  public static class MGuardianOperationConstants {
    public static int CHOOSE_GUARDIAN = 1;
    public static int TRAIN_GUARDIAN = 2;
    public static int CULTIVATE_GUARDIAN = 3;
    public static int EVOLVE_GUARDIAN = 4;
    public static int REFRESH_GUARDIAN = 5;
    public static int BUY_TRAIN_TIMES = 6;
    public static int SWEEP_TRAIN_GUARDIAN = 7;
    public static int FEED_GUARDIAN = 8;
    public static int GET_GUARDIAN_AWARD = 9;
  }
}
