/*
 * Holds seven distinct integer operation codes, numbered 1 to 7, as public static fields of one
 * class.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  public static class MHotelOperationConstants {

    /// <summary>
    /// These are static ints, not const, so switch case labels cannot use them.
    /// </summary>
    public static int SUMMON_HERO = 1;

    public static int SUMMON_TEN_HERO = 2;

    public static int GIFT_CERTIFICATE = 3;

    public static int PREVIEW_HEROLIST = 4;

    public static int SOUL_BOX = 5;

    public static int RAND_SOUL_HERO = 6;

    public static int GOLD_SUMMON_HERO = 7;

  }
}
