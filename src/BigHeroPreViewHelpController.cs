/*
 * Fills the hero preview help panel with a localized title and a body made by joining six numbered
 * help strings, each followed by a newline.
 */
using LitJson;
using FennoDex.Util;

/// <summary>
/// 大图预览界面帮助Controller
/// </summary>
public class BigHeroPreViewHelpController : UIController
{


    public UILabel content;

    public UILabel title;

    public override void init(object param)
    {
        JsonData numData = FennoDex.Application.FennoDexApplication.Instance.Config["string"] as JsonData;


        title.text = JsonUtil.getString("ui.heropreview.helpname");
        
        string help = string.Empty;

        // Keys run from help1 to help6, so a seventh help string needs this bound raised.
        for (int i = 1; i <= 6; i++)
        {
            help = help + JsonUtil.getString("ui.heropreview.help" + i.ToString()) + "\n";
        }
        content.text = help;
    }

}
