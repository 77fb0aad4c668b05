/*
 * Turns each typed line into an action on the running scene and a reply. Most actions are followed
 * by one frame so that their effects land. Run picks the command by its first word, finds the
 * named active object, and passes the other words on through messages or component fields. show
 * and prefs only read state and step no frame. Show walks the active objects parents first and
 * prints what each visible component holds, and Pose adds an animated object's place and state. A
 * malformed line comes back as the help text rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The typed commands of the host, one a line. Each command but wait, show and prefs is followed by
/// one frame; wait runs frames at 30 a second.
/// </summary>
public static class Game
{
	public const string Help = "commands: click NAME | key Escape|Menu | slide NAME VALUE | wait SECONDS | hit NAME DAMAGE | send NAME METHOD [ARG] | play NAME STATE | show | prefs | quit";

	/// <summary>Runs one command and returns what it has to say.</summary>
	public static string Run(string line)
	{
		// Tabs and runs of spaces both separate words. A blank line gives no words and returns ""
		// without a frame.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		try
		{
			switch (w[0])
			{
				case "show": return Show();
				case "prefs": return Prefs();
				case "wait":
					// Runs one frame per frameTime of the asked seconds and stops early once the
					// game quits. A missing or unparsable count throws and is answered with help.
					for (float t = 0; t < Number(w[1]) && !Host.quit; t += Host.frameTime) Host.Step();
					return "";
				case "key":
					// An unknown key name makes Enum.Parse throw ArgumentException, which is
					// answered with help. The press lasts only through the frame stepped below,
					// because Step clears the keys at its end.
					Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
					break;
				default:
					// An unknown first word whose name is found falls through to the last else and
					// gets help without a frame.
					GameObject go = GameObject.Find(w[1]);
					if (go == null) return w[1] + " not found";
					if (w[0] == "click")
					{
						BoxCollider collider = go.GetComponent<BoxCollider>();
						// A button whose collider is off gets no click and no frame. An object
						// with no collider is clicked all the same.
						if (collider != null && !collider.enabled) return w[1] + " is off";
						go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
					}
					else if (w[0] == "slide") go.GetComponent<UISlider>().sliderValue = Number(w[2]);
					else if (w[0] == "hit") go.SendMessageUpwards("ApplyDamage", Number(w[2]));
					else if (w[0] == "send") go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
					else if (w[0] == "play") go.GetComponent<Animator>().Play(w[2]);
					else return Help;
					// Host.Call converts hit and send arguments to the receiver's parameter type,
					// so "hit Player 12.7" reaches PlayerHealth.ApplyDamage(int) as 13. A failed
					// conversion is logged in Host.errors and is not answered with help.
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
		{
			// A missing slider or animator arrives here as NullReferenceException. Exceptions
			// thrown inside scripts are caught by Host.Call and never reach this point.
			return Help;
		}
		// A LoadLevel set off by the action is only carried out at the end of this Step.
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
			// Adds two spaces for each ancestor. Active lists parents before children, so the
			// output reads as a tree.
			for (Transform t = go.transform.parent; t != null; t = t.parent) sb.Append("  ");
			sb.Append(go.name);
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UISlider slider = go.GetComponent<UISlider>();
			if (label != null) sb.Append(label.enabled ? " \"" + label.text + "\"" : " (label hidden)");
			if (sprite != null) sb.Append(sprite.enabled ? " [" + (sprite.spriteName == "" ? "sprite" : sprite.spriteName) + "]" : " (sprite hidden)");
			if (slider != null) sb.Append(" slider " + slider.sliderValue);
			Animator animator = go.GetComponent<Animator>();
			if (animator != null) sb.Append(Pose(go.transform, animator));
			Behaviour mesh = (Behaviour)go.GetComponent<MeshRenderer>() ?? go.GetComponent<SkinnedMeshRenderer>();
			if (mesh != null) sb.Append(mesh.enabled ? " (mesh shown)" : " (mesh hidden)");
			Camera camera = go.GetComponent<Camera>();
			AudioSource audio = go.GetComponent<AudioSource>();
			UIButtonSound sound = go.GetComponent<UIButtonSound>();
			RightControl control = go.GetComponent<RightControl>();
			if (camera != null) sb.Append(" field of view " + camera.fieldOfView);
			// The "0.##" format keeps at most two decimals: 0.5 stays 0.5, 1 prints as 1, and
			// 0.333 prints as 0.33.
			if (audio != null) sb.Append(" volume " + audio.volume.ToString("0.##"));
			if (sound != null) sb.Append(" click volume " + sound.volume.ToString("0.##"));
			if (control != null) sb.Append(" sensitivity " + control.sensitivity.ToString("0.##"));
		}
		return sb.ToString();
	}

	/// <summary>Where an animated object stands on the ground, its facing, its state and its true bools.</summary>
	static string Pose(Transform t, Animator animator)
	{
		Vector3 p = t.position;
		// Rounds before taking the modulo, so a facing of 359.6 gives 360 and then 0.
		StringBuilder sb = new StringBuilder(" at (" + p.x.ToString("0.0") + ", " + p.z.ToString("0.0") + ") facing " + Math.Round(t.eulerAngles.y) % 360);
		string state = animator.state.name;
		// The state stays null until something is played. Play always stores the "Base Layer."
		// prefix, and this line cuts it off.
		if (state != null) sb.Append(" " + state.Substring("Base Layer.".Length));
		List<string> bools = new List<string>();
		foreach (var parameter in animator.parameters)
		{
			// Only a boxed bool true matches, so float parameters and false bools are left out.
			if (true.Equals(parameter.Value)) bools.Add(parameter.Key);
		}
		bools.Sort(string.CompareOrdinal);
		if (bools.Count > 0) sb.Append(" [" + string.Join(" ", bools) + "]");
		return sb.ToString();
	}

	static string Prefs()
	{
		StringBuilder sb = new StringBuilder("prefs");
		foreach (var p in Host.Prefs()) sb.Append("\n  " + p.Key + " = " + p.Value);
		return sb.ToString();
	}
}
