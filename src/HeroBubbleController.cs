using UnityEngine;

/// <summary>
/// A speech bubble over a hero in battle (BattleHeroController.battleBubble): shows one line of
/// text.
/// </summary>
public class HeroBubbleController : MonoBehaviour
{
	/// <summary>The text mesh the words are shown on.</summary>
	public TextMesh textMesh;

	/// <summary>The words in the bubble.</summary>
	public string text
	{
		get { return textMesh.text; }
		set { textMesh.text = value; }
	}
}
