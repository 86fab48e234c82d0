/*
 * Integer codes for hero operations, numbered 1 through 13 with no gaps or repeats.
 */
namespace com.message.thrift.city
{

  public static class MHeroOperationConstants
  {
    /// <summary>
    /// These are plain static fields, not const, so they cannot serve as switch case labels and
    /// must be compared with if or equality checks.
    /// </summary>
    public static int EXCHANGE_EQUIP = 1;
    public static int EXPEL = 2;
    public static int HEROTOBUILDING = 3;
    public static int HEROSKILLUPGRADE = 4;
    public static int HERO_BREAK = 5;
    public static int HERO_STAR_UP_STONE = 6;
    public static int HERO_STAR_UP_CHIP = 7;
    public static int HERO_STAR_UP_DONE = 8;
    public static int REVIVE_HERO = 9;
    public static int HERO_REBRITH = 10;
    public static int HERO_SMELT = 11;
    public static int HERO_HIDESKILL_UPGRADE = 12;
    public static int HERO_ILLUSTRATED_REWARDS = 13;
  }
}
