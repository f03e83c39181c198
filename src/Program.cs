// The start: builds in code the scene that the engine's editor held, from the real scripts on the stand-in in stubs/, and plays it by typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed for any line that is not one of these forms, has the wrong word count, or holds a
	/// number or key name that does not parse.
	/// </summary>
	const string help = "commands: click NAME, toggle NAME on|off, hold Up|Down|Escape|Return SECONDS, wait SECONDS, mouse X Y, touch X Y";

	static GameObject Make(string name, GameObject parent = null, float x = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3(x, 0, 0);
		g.SetActive(active);
		return g;
	}

	// An object with a box that takes part in triggers and in the touch ray.
	static GameObject Box(string name, GameObject parent, float x, float size, string tag = "Untagged")
	{
		GameObject g = Make(name, parent, x);
		g.tag = tag;
		g.AddComponent<Collider>().size = new Vector3(size, size, size);
		return g;
	}

	/// <summary>
	/// The selector binds onClick to this very script, so s =&gt; s.NewGame calls NewGame on it;
	/// the script is returned so its fields can be wired.
	/// </summary>
	static T Button<T>(string name, GameObject parent, Func<T, Action> click, bool active = true) where T : MonoBehaviour, new()
	{
		GameObject g = Make(name, parent, 0, active);
		T s = g.AddComponent<T>();
		g.AddComponent<Button>().onClick = click(s);
		return s;
	}

	static GameObject Arrow(string name, GameObject parent)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<SpriteRenderer>().color = Color.clear;
		return g;
	}

	// Art and sounds are blank placeholders.
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static void Load(bool windowed)
	{
		// Clearing the engine first lets Load run again, as the tests do; Application.quit is
		// reset so an earlier Exit does not end Main's loop.
		Engine.Load();
		Screen.fullScreen = !windowed;
		Screen.width = windowed ? 1440 : 1920;
		Screen.height = windowed ? 810 : 1080;
		Application.quit = false;
		// Prefabs are kept under an inactive holder.
		GameObject prefabs = Make("Prefabs", null, 0, false);

		GameObject cam = Make("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<TouchToMouse>();

		Parametrs par = Make("Parametrs").AddComponent<Parametrs>();
		par.gameCursor = new Texture2D { name = "cursor" };
		par.totalScorePanel = Make("TotalScore", par.gameObject, 0, false);
		par.totalScorePanel.AddComponent<Text>().text = "Total score:";
		par.totalScoreText = Make("TotalScoreText", par.totalScorePanel);
		par.totalScoreText.AddComponent<Text>();

		GameObject menu = Make("Menu");
		ButtonStart start = Button<ButtonStart>("Start", menu, s => s.NewGame);
		par.bResume = Button<ButtonResume>("Resume", menu, s => s.Resume, false).gameObject;
		ButtonOptions options = Button<ButtonOptions>("Options", menu, s => s.Options);
		Button<ButtonExit>("Exit", menu, s => s.Exit);
		GameObject panel = Make("PanelOptions", menu, 0, false);
		options.panelOptions = panel;
		options.sound = Make("Sound", panel).AddComponent<Toggle>();
		options.window = Make("Window", panel).AddComponent<Toggle>();
		// OK and Cancel both call PanelOptions on their own script, but only OK gets the two
		// toggles.
		panelOptionsOK ok = Button<panelOptionsOK>("OK", panel, s => s.PanelOptions);
		ok.panelOptions = panel;
		ok.sound = options.sound;
		ok.window = options.window;
		Button<panelOptionsCancel>("Cancel", panel, s => s.PanelOptions).panelOptions = panel;

		VisualControl hint = Make("VisualControl", null, 0, false).AddComponent<VisualControl>();
		hint.visualControl = hint.gameObject;
		hint.arrowUp = Arrow("ArrowUp", hint.gameObject);
		hint.arrowDown = Arrow("ArrowDown", hint.gameObject);
		start.visualControl = hint.gameObject;

		// The Game prefab.
		GameObject game = Make("Game", prefabs);
		// No script under the inactive holder runs, because Engine runs only objects active in the
		// hierarchy, so the game starts only in a copy.
		start.game = game;
		GameObject score = Make("Score", game);
		score.AddComponent<Canvas>();
		score.AddComponent<Text>().text = "Score: 0";
		score.AddComponent<TextScore>();

		GameObject sub = Box("Submarine", game, -6, 1, "submarine");
		sub.AddComponent<ControlSubmarine>();
		CollisionMinaSub hit = sub.AddComponent<CollisionMinaSub>();
		hit.Explosive = Make("Explosion", prefabs);
		hit.soundExplossion = Clip("explosion");

		// Each tile that reaches the trigger brings the next one at placeCreate and leaves.
		GameObject fon = Box("gameFon", game, 0, 0.1f);
		FonMove move = fon.AddComponent<FonMove>();
		move.gameFon = fon;
		move.placeCreate = Make("placeCreate", game, 5);
		Box("CreateFon", game, -15, 0.1f, "CreateFon");

		CreateMine mines = Make("CreateMine", game, 10).AddComponent<CreateMine>();
		mines.game = game;
		mines.mine = Box("Mine", prefabs, 0, 1, "mine");
		mines.mine.AddComponent<MoveMina>();

		CreateStar stars = Make("CreateStar", game, 10).AddComponent<CreateStar>();
		stars.game = game;
		stars.star = new GameObject[9];
		GameObject marker = Make("StarScore", prefabs);
		marker.AddComponent<MoveStarScore>();
		AudioClip bonus = Clip("bonus");
		for (int i = 0; i < 9; i++)
		{
			// Indexes 0 to 2 are small, 3 to 5 middle and 6 to 8 big, and integer division gives
			// the score: i = 4 gives 4 / 3 + 1 = 2.
			GameObject star = Box("Star" + i, prefabs, 0, 0.5f, i < 3 ? "small" : i < 6 ? "middle" : "big");
			star.AddComponent<MoveStar>();
			StarCollision c = star.AddComponent<StarCollision>();
			c.starScore = marker;
			c.soundBonus = bonus;
			c.score = i / 3 + 1;
			stars.star[i] = star;
		}
	}

	static void Frames(float seconds)
	{
		// Sixty frames a second, matching Time.deltaTime: 0.5 s gives 30 frames and 0.02 s gives
		// Math.Round(1.2) = 1; the loop stops once a script quits.
		for (int i = 0; i < Math.Round(seconds * 60) && !Application.quit; i++)
			Engine.Frame();
	}

	static T OnScreen<T>(string name)
	{
		// Find sees only objects active in the hierarchy, so hidden objects, destroyed objects and
		// objects without the component all give the default and a message.
		GameObject g = GameObject.Find(name);
		T c = g == null ? default : g.GetComponent<T>();
		if (c == null)
			Console.WriteLine(name + " is not on screen");
		return c;
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// The key is the verb plus the word count, so click Start becomes click2 and a wrong
			// word count falls to default; an empty line throws IndexOutOfRangeException on w[0]
			// and also gets help.
			switch (w[0] + w.Length)
			{
				case "click2":
					Button b = OnScreen<Button>(w[1]);
					if (b != null)
						b.onClick();
					break;
				case "toggle3":
					Toggle t = OnScreen<Toggle>(w[1]);
					if (t != null)
						t.isOn = w[2] == "on";
					break;
				case "hold3":
					KeyCode k = w[1] == "Up" ? KeyCode.UpArrow : w[1] == "Down" ? KeyCode.DownArrow : Enum.Parse<KeyCode>(w[1]);
					Input.held.Add(k);
					Frames(float.Parse(w[2]));
					// The key then moves to the up set, which Run's trailing frame sees through
					// GetKeyUp and then clears.
					Input.held.Remove(k);
					Input.up.Add(k);
					break;
				case "wait2":
					Frames(float.Parse(w[1]));
					// wait skips the trailing frame, so it runs exactly its counted frames while
					// the other commands run one more.
					return;
				case "mouse3":
				case "touch3":
					Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
					// A touch lasts one frame, as every Frame empties Input.touches, but the mouse
					// position stays.
					if (w[0] == "touch")
						Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(Input.mousePosition.x, Input.mousePosition.y) } };
					break;
				default:
					Console.WriteLine(help);
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Console.WriteLine(help);
			return;
		}
		Engine.Frame();
	}

	// One line of what a player sees now.
	public static string State()
	{
		List<GameObject> live = Engine.all.Where(g => g.activeInHierarchy).ToList();
		string s = string.Join(" ", live.Select(g => g.GetComponent<Button>() != null ? g.name
			: g.GetComponent<Toggle>() != null ? g.name + (g.GetComponent<Toggle>().isOn ? " on" : " off")
			: g.GetComponent<Text>() != null ? g.GetComponent<Text>().text
			: g.GetComponent<VisualControl>() != null ? "(arrows)" : "").Where(t => t != ""));
		GameObject sub = live.FirstOrDefault(g => g.tag == "submarine");
		if (sub != null)
		{
			Quaternion q = sub.transform.rotation;
			// A turn about z alone gives q = (0, 0, sin θ/2, cos θ/2), so 2·atan2(z, w) in degrees
			// returns θ: Euler(0, 0, 10) shows tilt 10.0.
			s += string.Format(" | submarine y {0:0.00} tilt {1:0.0}", sub.transform.position.y, 2 * Math.Atan2(q.z, q.w) * 180 / Math.PI);
		}
		// The templates under the holder are not live, so only copies are counted.
		s += string.Format(" | mines {0} stars {1} markers {2} | speed {3:0.0}", live.Count(g => g.tag == "mine"),
			live.Count(g => g.GetComponent<StarCollision>() != null), live.Count(g => g.GetComponent<MoveStarScore>() != null), Parametrs.speed);
		if (GUI.drawn != null)
			s += string.Format(" | cursor at {0},{1}", GUI.drawn.Value.x, GUI.drawn.Value.y);
		return s;
	}

	public static void Main(string[] args)
	{
		// The first frame runs Awake and Start before the first state line; the loop ends at end
		// of input or once a script quits.
		Load(args.Contains("--windowed"));
		Engine.Frame();
		Console.WriteLine(State());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine(State());
		}
	}
}
