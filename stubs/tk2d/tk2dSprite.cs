// Stand-in for the 2D Toolkit plug-in's sprites: not the plug-in; only the members the game's scripts
// call. An animated sprite keeps the clip it plays, its frame, whether it plays, and its colour.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public Color color;

	public string clip { get; private set; }
	public int frame { get; private set; }
	public bool playing { get; private set; }

	public void Play(string name)
	{
		clip = name;
		frame = 0;
		playing = true;
	}

	public void SetFrame(int currFrame)
	{
		frame = currFrame;
	}

	public void Stop()
	{
		playing = false;
	}
}
