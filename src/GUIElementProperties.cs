/*
 * Holds a GUIStyle whose normal, hover and active backgrounds are textures loaded through
 * Resources. It also holds a screen Rect centred on a given point and sized to the normal texture
 * in pixels.
 */
using UnityEngine;

public class GUIElementProperties
{
	private Texture2D _elementTexture;
	private GUIStyle _elementStyle;

	private Vector2 _elementSize;
	public Vector2 elementSize { get{ return _elementSize; }}

	private Rect _elementRect;
	public Rect elementRect { get{ return _elementRect; } set{  _elementRect = value; } }

	public GUIStyle elementStyle { get{ return _elementStyle; } set{ _elementStyle = value; } }

	/// <summary>
	/// With an empty path the style gets no backgrounds and the size stays (0,0), so a later
	/// positioned rect is a zero-size point.
	/// </summary>
	public GUIElementProperties(string elementTexturePath = "")
	{
		_elementStyle = new GUIStyle();

		if(elementTexturePath != string.Empty)
		{
			setNormalTexture(elementTexturePath);
			calculateElementSize();
		}
	}

	private void calculateElementSize()
	{
		_elementSize = new Vector2(_elementTexture.width,_elementTexture.height);
	}

	/// <summary>
	/// Centres the rect on the point: at (100,50) with a 64x32 texture the rect starts at (68,34)
	/// and is 64 by 32.
	/// </summary>
	public void setInScreenElementPosition(Vector2 elementPosition)
	{
		_elementRect = new Rect(elementPosition.x - (_elementSize.x/2f), elementPosition.y - (_elementSize.y/2f), _elementSize.x, _elementSize.y);
	}

	private void setNormalTexture(string texturePath)
	{
		Texture2D tempTexture = Resources.Load(texturePath) as Texture2D;

		_elementStyle.normal.background = tempTexture;
		_elementTexture = tempTexture;
	}

	public void setHoverTexture(string texturePath)
	{
		_elementStyle.hover.background = Resources.Load(texturePath) as Texture2D;
	}

	public void setActiveTexture(string texturePath)
	{
		_elementStyle.active.background = Resources.Load(texturePath) as Texture2D;
	}
}
