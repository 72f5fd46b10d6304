using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at scene 0, then plays the commands read from standard input, one a line:
/// tap OBJECT, type OBJECT TEXT, wait SECONDS and load N. After each it prints the scene index and
/// what each active widget shows.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Begin ();
		Show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			string[] words = line.Split (' ', 3);
			try {
				switch (words [0]) {
				case "tap":
					Tap (words [1]);
					break;
				case "type":
					Find (words [1]).GetComponent<UIInput> ().value = words.Length > 2 ? words [2] : "";
					break;
				case "wait":
					Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
					break;
				case "load":
					Application.LoadLevel (int.Parse (words [1]));
					Engine.Settle ();
					break;
				default:
					throw new FormatException ("the commands are tap, type, wait and load");
				}
				Show ();
			} catch (Exception e) {
				Console.WriteLine ("cannot do \"" + line + "\": " + e.Message);
			}
		}
	}

	public static void Begin ()
	{
		Scenes.Register ();
		Application.LoadLevel ((int)EScenes.SCENE_START);
		Engine.Settle ();
	}

	/// <summary>
	/// Taps the button on the active object of that name, then runs the frames it needs to settle.
	/// </summary>
	public static void Tap (string name)
	{
		Find (name).GetComponent<UIButton> ().OnClick ();
		Engine.Settle ();
	}

	public static GameObject Find (string name)
	{
		return Engine.objects.First (o => o.name == name && o.activeInHierarchy);
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel);
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			UIButton button = o.GetComponent<UIButton> ();
			string shown = o.GetComponent<UILabel> ()?.text ?? o.GetComponent<UISprite> ()?.spriteName ?? o.GetComponent<UIInput> ()?.value
				?? o.GetComponent<UISlider> ()?.value.ToString ("0.###", CultureInfo.InvariantCulture)
				?? (button == null ? null : button.enabled && button.isEnabled ? "on" : "off");
			if (shown != null) {
				Console.WriteLine ("  " + o.name + ": " + shown.Replace ("\n", "\n    "));
			}
		}
	}
}
