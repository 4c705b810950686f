/*
 * Text helpers for the GUIText based screens.
 */
using UnityEngine;

public class Utils
{
	const string ellipsis = "...";
	
	/// <summary>
	/// Shortens each line of text so that, shown by guiText, it stays inside its room: the
	/// GUITexture on the same object if there is one, else the screen. A shortened line ends in
	/// "...". Lines keep their number, so the layout below them does not shift. The GUIText's own
	/// text is left as it was.
	/// </summary>
	public static string TrimTextToFit(GUIText guiText, string text)
	{
		if (guiText == null || text == null)
			return text;
		
		float right = Screen.width;
		GUITexture room = (GUITexture)guiText.GetComponent(typeof(GUITexture));
		if (room != null)
		{
			Rect roomRect = room.GetScreenRect();
			right = roomRect.x + roomRect.width;
		}
		
		string oldText = guiText.text;
		string[] lines = text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i] = TrimLine(guiText, lines[i], right);
		}
		guiText.text = oldText;
		
		return string.Join("\n", lines);
	}
	
	static bool Fits(GUIText guiText, string line, float right)
	{
		guiText.text = line;
		Rect rect = guiText.GetScreenRect();
		return rect.x + rect.width <= right;
	}
	
	static string TrimLine(GUIText guiText, string line, float right)
	{
		if (Fits(guiText, line, right))
			return line;
		
		for (int length = line.Length - 1; length > 0; length--)
		{
			string shortLine = line.Substring(0, length).TrimEnd() + ellipsis;
			if (Fits(guiText, shortLine, right))
				return shortLine;
		}
		return "";
	}
}
