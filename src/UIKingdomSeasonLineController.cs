/*
 * Draws one bracket connector line. setDate activates the sprite chosen by type and mirrors the
 * line through localScale. judgeColor later tints and raises that same sprite by ranking.
 * judgeColor reads the type stored by setDate, so it must be called after setDate.
 */
using FennoDex.Application;
using com.model.thrift.game;
using LitJson;
using UnityEngine;
using FennoDex.UI;
using System.Collections.Generic;
using FennoDex.Util;

public class UIKingdomSeasonLineController : UIController {
    public UISprite[] line;
    private int type;
    private JsonData str;

    private static Dictionary<string, int> hl;

	// Use this for initialization
	private void Start () {
	}

    public void setDate(int type,string r)
    {
        this.str = FennoDexApplication.Instance.Config["string"] as JsonData;
        this.type = type;
        // type must be a valid index into line. Only that sprite is activated here.
        line[type].gameObject.SetActive(true);

        this.rotation(r);
    }

    public void judgeColor(int ranking)
    {
        // Rankings 1 to 3 each get their own tint. Any other ranking keeps the current color but
        // still changes the depth below.
        if (ranking == 1)
        {
            this.line[type].color = new Color(1.0f, 0.847f, 0.427f, 1.0f);
        }
        else if (ranking == 2)
        {
            this.line[type].color = new Color(0.714f, 0.714f, 0.714f, 1.0f);
        }
        else if (ranking == 3)
        {
            this.line[type].color = new Color(0.8157f, 0.561f, 0.3215f, 1.0f);
        }

        // Depth rises by 4 minus the ranking: rank 1 adds 3, rank 3 adds 1, rank 4 adds nothing,
        // and a ranking above 4 lowers it.
        this.line[type].depth += 4 - ranking;
    }

    private void rotation(string r) {
        //localScale   ->  -1:旋转180度   1:保持原来状态
        switch (r)
        {
            // A code "a-b" takes the Y sign from a and the X sign from b: "1-0" flips vertically,
            // "0-1" horizontally and "1-1" both. Of the "2-x" codes, only "2-1" flips
            // (horizontally), and any unknown code leaves the scale as it was.
            case "0-0":
                this.transform.localScale = new Vector3(1, 1, 1);
                break;
            case "1-0":
                this.transform.localScale = new Vector3(1, -1, 1);
                break;
            case "0-1":
                this.transform.localScale = new Vector3(-1, 1, 1);
                break;
            case "1-1":
                this.transform.localScale = new Vector3(-1, -1, 1);
                break;
            case "2-0":
                this.transform.localScale = new Vector3(1, 1, 1);
                break;
            case "2-1":
                this.transform.localScale = new Vector3(-1, 1, 1);
                break;
            default:
                break;
        }
    }
}
