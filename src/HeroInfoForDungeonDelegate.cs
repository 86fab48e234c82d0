/*
 * Declares a UI delegate with no members beyond what UIDelegate provides.
 */
using FennoDex.Delegate;
public class HeroInfoForDungeonDelegate : UIDelegate
{
}
