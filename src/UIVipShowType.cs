/// <summary>
/// Which panel the VIP screen (UIVipController) opens on: the diamond top-up shop or the perks of
/// the VIP tiers. The screen is given the value boxed as its "param".
/// </summary>
public enum UIVipShowType
{
	VST_SHOP,
	VST_PRIVILEGE
}
