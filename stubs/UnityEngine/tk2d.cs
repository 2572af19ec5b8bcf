// Stand-in for the parts of the 2D Toolkit (tk2d) that the game uses: not the real toolkit. It
// draws nothing; a click comes from the host.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	public event Action OnClick;

	/// <summary>
	/// Stand-in only: the host's click. Raises OnClick and sends the method name to the target,
	/// with this item as its argument.
	/// </summary>
	public void Click()
	{
		if (OnClick != null)
		{
			OnClick();
		}
		if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName))
		{
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
		}
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

/// <summary>
/// Plays its library's clips; here it only keeps whether it plays.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;

	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}

public class tk2dCamera : MonoBehaviour
{
	private static tk2dCamera instance;
	public Vector2 targetResolution = new Vector2(1024f, 768f);

	public static tk2dCamera Instance
	{
		get
		{
			if (instance == null)
			{
				instance = UnityEngine.Object.FindObjectOfType<tk2dCamera>();
			}
			return instance;
		}
	}

	public Vector2 TargetResolution
	{
		get { return targetResolution; }
	}
}

public class tk2dSpriteAnimation : UnityEngine.Object
{
}

public class tk2dSpriteCollectionData : UnityEngine.Object
{
}
