using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The typed commands of the host, one a line. Each command but wait, show and prefs is followed by
/// one frame; wait runs frames at 30 a second.
/// </summary>
public static class Game
{
	public const string Help = "commands: click NAME | key Escape|Menu | slide NAME VALUE | wait SECONDS | hit NAME DAMAGE | send NAME METHOD [ARG] | show | prefs | quit";

	/// <summary>Runs one command and returns what it has to say.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		try
		{
			switch (w[0])
			{
				case "show": return Show();
				case "prefs": return Prefs();
				case "wait":
					for (float t = 0; t < Number(w[1]) && !Host.quit; t += Host.frameTime) Host.Step();
					return "";
				case "key":
					Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					break;
				default:
					GameObject go = GameObject.Find(w[1]);
					if (go == null) return w[1] + " not found";
					if (w[0] == "click")
					{
						BoxCollider collider = go.GetComponent<BoxCollider>();
						if (collider != null && !collider.enabled) return w[1] + " is off";
						go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
					}
					else if (w[0] == "slide") go.GetComponent<UISlider>().sliderValue = Number(w[2]);
					else if (w[0] == "hit") go.SendMessageUpwards("ApplyDamage", Number(w[2]));
					else if (w[0] == "send") go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
					else return Help;
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
		{
			return Help;
		}
		Host.Step();
		return "";
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene and what a player sees of each active object.</summary>
	static string Show()
	{
		StringBuilder sb = new StringBuilder("scene " + Host.sceneName);
		foreach (GameObject go in Host.Active())
		{
			sb.Append('\n');
			for (Transform t = go.transform.parent; t != null; t = t.parent) sb.Append("  ");
			sb.Append(go.name);
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UISlider slider = go.GetComponent<UISlider>();
			if (label != null) sb.Append(label.enabled ? " \"" + label.text + "\"" : " (label hidden)");
			if (sprite != null) sb.Append(sprite.enabled ? " [" + (sprite.spriteName == "" ? "sprite" : sprite.spriteName) + "]" : " (sprite hidden)");
			if (slider != null) sb.Append(" slider " + slider.sliderValue);
		}
		return sb.ToString();
	}

	static string Prefs()
	{
		StringBuilder sb = new StringBuilder("prefs");
		foreach (var p in Host.Prefs()) sb.Append("\n  " + p.Key + " = " + p.Value);
		return sb.ToString();
	}
}
