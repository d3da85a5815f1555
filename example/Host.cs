// Turns typed commands into the input Unity would deliver, runs the frame after each, and prints
// what the screen shows.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>OnMouseDrag events in one drag command, the mouse moving an equal part between them.</summary>
	public const int DragSteps = 10;

	/// <summary>Runs one command and the frame after it; false when a scene outside this code is asked for.</summary>
	public static bool Run(string line, TextWriter output)
	{
		// Blank lines split to no words and return at once, with no frame run.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		try
		{
			GameObject target = null;
			// click sends OnMouseDown then OnMouseUpAsButton, down and up send one of the two, and
			// exit sends OnMouseExit; if Find returns null nothing is sent, yet the frame after
			// the command still runs.
			switch (words[0])
			{
			case "click":
			case "down":
			case "up":
			case "exit":
				target = Find(words, output);
				if (target && (words[0] == "click" || words[0] == "down"))
					target.SendMessage("OnMouseDown");
				if (target && (words[0] == "click" || words[0] == "up"))
					target.SendMessage("OnMouseUpAsButton");
				if (target && words[0] == "exit")
					target.SendMessage("OnMouseExit");
				break;
			case "drag":
				target = Find(words, output);
				if (target)
				{
					// The mouse starts at the screen centre and moves a tenth of DX and DY per
					// step: drag Car 50 0 at 1024x768 goes from (512, 384) to (562, 384) over ten
					// frames.
					Vector3 step = new Vector3(Number(words, 2) / DragSteps, Number(words, 3) / DragSteps, 0);
					Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
					target.SendMessage("OnMouseDown");
					for (int i = 0; i < DragSteps; i++)
					{
						Input.mousePosition += step;
						target.SendMessage("OnMouseDrag");
						PlayerLoop.Frame();
					}
				}
				break;
			case "wait":
				// Runs one frame fewer than asked because the frame after the command completes
				// the count: wait 1 gives 64 frames at 1/64 second, 63 here and one below.
				for (int frames = (int)Math.Round(Number(words, 1) / Time.deltaTime); frames > 1; frames--)
					PlayerLoop.Frame();
				break;
			case "power":
				Monitor.currentPower = (int)Number(words, 1);
				break;
			case "show":
				Show(output);
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				return true;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// A missing word (IndexOutOfRangeException) or a non-number (FormatException) prints
			// the usage, and no frame runs for that line.
			output.WriteLine("usage: click|down|up|exit NAME, drag NAME DX DY, wait SECONDS, power N, show");
			return true;
		}
		PlayerLoop.Frame();
		// Set by Application.LoadLevel or SceneManager.LoadScene during the frame; Scenes.Load
		// clears it along with the old scene, and the extra frame awakens and starts the new one.
		string scene = PlayerLoop.requestedScene;
		if (scene == null)
			return true;
		if (!Scenes.Load(scene))
		{
			output.WriteLine("scene " + scene + ": not part of this code, the end");
			return false;
		}
		output.WriteLine("scene " + scene);
		PlayerLoop.Frame();
		return true;
	}

	private static float Number(string[] words, int index)
	{
		return float.Parse(words[index], CultureInfo.InvariantCulture);
	}

	// The first object of that name that takes input; an inactive or disabled one, or a GUI texture
	// moved off the screen, takes none.
	private static GameObject Find(string[] words, TextWriter output)
	{
		// Separates a name matched only by hidden objects from a name that matches nothing.
		bool named = false;
		foreach (GameObject go in PlayerLoop.objects)
		{
			if (go.name != words[1])
				continue;
			if (Visible(go))
				return go;
			named = true;
		}
		output.WriteLine(named ? words[1] + " is hidden: it takes no input" : "no object " + words[1]);
		return null;
	}

	private static bool Visible(GameObject go)
	{
		GUITexture gui = go.GetComponent<GUITexture>();
		if (!go.activeInHierarchy || gui == null)
			return go.activeInHierarchy;
		Rect r = gui.GetScreenRect();
		// The screen rect must overlap the screen: an inset at x -100, 80 wide, on a transform at
		// the origin ends at -20 and is hidden.
		return gui.enabled && r.x + r.width > 0 && r.x < Screen.width && r.y + r.height > 0 && r.y < Screen.height;
	}

	private static void Show(TextWriter output)
	{
		output.WriteLine("scene " + Scenes.current);
		foreach (GameObject go in PlayerLoop.objects)
		{
			if (!go.activeInHierarchy)
				continue;
			GUITexture gui = go.GetComponent<GUITexture>();
			GUIText text = go.GetComponent<GUIText>();
			Text uiText = go.GetComponent<Text>();
			VehicleTextureLinks car = go.GetComponent<VehicleTextureLinks>();
			Links traffic = go.GetComponent<Links>();
			if (gui != null && Visible(go))
				output.WriteLine("texture " + go.name + " " + Name(gui.texture) + " " + gui.pixelInset);
			if (text != null && text.enabled)
				output.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " "));
			// Where the canvas fit put the text: its anchored position and scale.
			if (uiText != null && uiText.enabled)
				output.WriteLine("text " + go.name + ": " + uiText.text + " at " + ((RectTransform)go.transform).anchoredPosition + " scale " + go.transform.localScale);
			if (car != null)
				Car(output, go, go.GetComponent<Renderer>(), car.wheels, "");
			// Links keeps its Renderer on actualBody, so the paint is read there, and the position
			// is printed too.
			if (traffic != null)
				Car(output, go, traffic.actualBody.GetComponent<Renderer>(), traffic.wheels, " at " + go.transform.position);
			// Clones without a GUIText, such as clones of the Effect prefab, and AkMaskEffect
			// objects are listed by position.
			if ((text == null && go.name.EndsWith("(Clone)")) || go.GetComponent<AkMaskEffect>() != null)
				output.WriteLine("object " + go.name + " at " + go.transform.position);
			if (go.GetComponent<VehicleBase>() != null)
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "object {0} rotation {1:0.#}", go.name, Rotation(go)));
		}
		output.WriteLine("camera at " + Camera.main.transform.position);
		// Clearing here makes each show report only the sounds heard since the previous show.
		output.WriteLine("sounds: " + (PlayerLoop.sounds.Count == 0 ? "none" : string.Join(", ", PlayerLoop.sounds)));
		PlayerLoop.sounds.Clear();
	}

	private static void Car(TextWriter output, GameObject go, Renderer body, Transform wheels, string where)
	{
		// The tyre comes from the first wheel child's material, so wheels needs at least one child
		// with a Renderer.
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "car {0} paint {1} tyre {2} rotation {3:0.#}{4}", go.name, Name(body.material.mainTexture),
			Name(wheels.GetChild(0).GetComponent<Renderer>().material.mainTexture), Rotation(go), where));
	}

	// The turn about the vertical axis, 0 to 360.
	private static float Rotation(GameObject go)
	{
		// C# % keeps the sign, so negatives are folded back: -90 % 360 is -90, plus 360 is 270,
		// and % 360 leaves 270.
		return (go.transform.eulerAngles.y % 360 + 360) % 360;
	}

	private static string Name(Texture texture)
	{
		return texture ? texture.name : "none";
	}
}
