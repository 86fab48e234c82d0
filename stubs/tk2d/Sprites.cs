// Stand-in for 2D Toolkit (tk2d; outside code that no registry serves, not rebuilt here): the
// sprites, sprite collections and sprite animators the game's scripts call, with only the members
// they call. Nothing is drawn: a sprite keeps its collection, the sprite chosen and its colour; an
// animator keeps the clip playing and its time. Stored values sit in [SerializeField] fields so
// Instantiate copies them as Unity does.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One sprite of a collection; here its name.</summary>
public class tk2dSpriteDefinition
{
	public string name = "";
}

/// <summary>A collection of sprites, looked up by name. Art is not loaded, so a collection holds
/// the definitions it is given.</summary>
public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	/// <summary>The definition with this name, or null.</summary>
	public tk2dSpriteDefinition GetSpriteDefinition(string name)
	{
		int id = IdOf(name);
		return id < 0 ? null : spriteDefinitions[id];
	}

	/// <summary>Index of the definition with this name, or -1.</summary>
	internal int IdOf(string name)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
				return i;
		return -1;
	}
}

/// <summary>Base of the tk2d sprites: a collection, the sprite shown from it, and a colour.</summary>
public abstract class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] private tk2dSpriteCollectionData collection;
	[SerializeField] private Color mColor = Color.white;
	[SerializeField] private string spriteName;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; } }

	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>The sprite shown: the collection's definition, or (with no collection) one under the name set.</summary>
	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (spriteName == null)
				return null;
			if (collection != null)
				return collection.GetSpriteDefinition(spriteName);
			tk2dSpriteDefinition loose = new tk2dSpriteDefinition();
			loose.name = spriteName;
			return loose;
		}
	}

	/// <summary>Shows the named sprite of the collection; false (and no change) when the collection
	/// has no such sprite. A sprite with no collection has nothing to check against and takes any name.</summary>
	public bool SetSprite(string name)
	{
		if (collection != null && collection.IdOf(name) < 0)
			return false;
		spriteName = name;
		return true;
	}

	/// <summary>Switches to another collection, then shows the named sprite of it.</summary>
	public bool SetSprite(tk2dSpriteCollectionData newCollection, string name)
	{
		collection = newCollection;
		return SetSprite(name);
	}
}

/// <summary>A plain tk2d sprite.</summary>
public class tk2dSprite : tk2dBaseSprite
{
}

/// <summary>An animation clip of sprites; here its name.</summary>
public class tk2dSpriteAnimationClip
{
	public string name = "";
}

/// <summary>Plays clips by name and keeps the clip, whether it plays or is paused, and its time.
/// Clip frames are art and are not loaded, so a clip runs until it is stopped.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	private tk2dSpriteAnimationClip currentClip;
	private bool playing;
	private bool paused;
	private float clipTime;

	public tk2dSpriteAnimationClip CurrentClip { get { return currentClip; } }

	public bool Playing { get { return playing; } }

	public bool Paused { get { return paused; } }

	/// <summary>Seconds the current clip has played.</summary>
	public float ClipTimeSeconds { get { return clipTime; } }

	/// <summary>Plays the current clip from its start.</summary>
	public void Play() { PlayFrom(0f); }

	/// <summary>Makes the named clip current and plays it from its start.</summary>
	public void Play(string name)
	{
		if (currentClip == null || currentClip.name != name)
		{
			currentClip = new tk2dSpriteAnimationClip();
			currentClip.name = name;
		}
		PlayFrom(0f);
	}

	/// <summary>Plays the current clip from clipStartTime seconds.</summary>
	public void PlayFrom(float clipStartTime)
	{
		clipTime = clipStartTime;
		playing = true;
		paused = false;
	}

	public void Stop() { playing = false; }

	/// <summary>Stops and goes back to the clip's first frame.</summary>
	public void StopAndResetFrame()
	{
		playing = false;
		clipTime = 0f;
	}

	public void Pause() { paused = true; }

	public void Resume() { paused = false; }

	private void Update()
	{
		if (playing && !paused)
			clipTime += Time.deltaTime;
	}
}
