using UnityEngine;

// Plain stand-in for the promotion service's "more games" button: it only keeps the renderer it was given.
public class MoreButtonManager
{
	public static MoreButtonManager instance = new MoreButtonManager();

	/// <summary>The renderer last handed over (stand-in's own).</summary>
	public Renderer MoreButton;

	public void SetMoreButton(Renderer renderer)
	{
		MoreButton = renderer;
	}
}
