/*
 * Shows a chapter card in either its locked or open form, filling a '#' placeholder in the label's
 * existing text and choosing the texture by chapter number.
 */
using UnityEngine;
using LitJson;
using FennoDex.Application;
using FennoDex.Util;

public class UIWorldChapterItemController : UIItemController
{
	public GameObject title1;
	public GameObject title2;
	
	public UILabel lockedText;
	public UITexture lockedTex;
	public UILabel chapterName;
	public UITexture chapterTex;
	
	public bool isLocked { get; set; }
	public int chapter { get; set; }
	
	public Texture[] textures;
	
	public override void InitItem (object param)
	{
		if (isLocked)
		{
			title1.SetActive(false);title2.SetActive(true);
			// The label text must contain a '#' for mags[1] to exist. A locked card shows chapter
			// - 1, so chapter 4 shows 3.
			string[] mags=lockedText.text.Split('#');
			lockedText.text = mags[0] + (chapter-1).ToString() + mags[1];
			
			// Textures are indexed from chapter - 1, so the array needs one entry per chapter.
			lockedTex.mainTexture = textures[chapter - 1];
		}
		else
		{
			title1.SetActive(true);title2.SetActive(false);
			string[] mags=chapterName.text.Split('#');
			chapterName.text = mags[0] + chapter.ToString() + mags[1];
			chapterTex.mainTexture = textures[chapter - 1];
		}
	}
}
