/*
 * Drives the game the way typed commands would, through Program.Load, Program.Run and
 * Engine.Frame, then checks scene objects, script fields and the console text. New resets the
 * static Parametrs flags, sends output to a fresh StringWriter and rebuilds the scene, so lines
 * such as screen:, sound: or quit can be searched afterwards, and Play adds a click on Start. Most
 * lookups use GameObject.Find, which sees only active objects, so a null result means hidden or
 * destroyed. Times rest on sixty frames a second, and valid commands other than wait run one extra
 * frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, through the scene as the start builds it. The scripts keep static state, so the tests run one after another.
public class GameTests
{
	StringWriter output;

	void New(bool windowed = false)
	{
		Parametrs.firstGame = true;
		Parametrs.activeSound = true;
		Parametrs.activeGame = true;
		Parametrs.game = null;
		output = new StringWriter();
		Console.SetOut(output);
		Program.Load(windowed);
		Engine.Frame();
	}

	void Play()
	{
		New();
		Program.Run("click Start");
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Usable only while the submarine is live; after a hit or NoHits, Find returns null and this
	/// throws.
	/// </summary>
	static Transform Sub { get { return Find("Submarine").transform; } }
	static float Tilt { get { Quaternion q = Sub.rotation; return (float)(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI); } }
	static GameObject[] Stars { get { return Find("CreateStar").GetComponent<CreateStar>().star; } }
	/// <summary>
	/// The copy is a root with no parent, so it is live although its template lies under the
	/// inactive holder.
	/// </summary>
	static GameObject Place(GameObject prefab, float x, float y) { return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Sub.rotation); }

	// Long runs keep mines off the submarine.
	static void NoHits() { UnityEngine.Object.Destroy(Find("Submarine")); }

	/// <summary>
	/// 0.02 s rounds to one frame and wait adds none, so the mine's box overlaps the submarine's
	/// for exactly one trigger pass.
	/// </summary>
	void Hit()
	{
		Place(Find("CreateMine").GetComponent<CreateMine>().mine, Sub.position.x, Sub.position.y);
		Program.Run("wait 0.02");
	}

	[Fact]
	public void StartShowsMenuAndGameCursor()
	{
		Cursor.visible = true;
		New();
		Assert.NotNull(Find("Menu"));
		Assert.False(Cursor.visible);
		Assert.False(Parametrs.activeWindow);
		Assert.Contains("screen: 1920x1080 fullscreen", output.ToString());
		Program.Run("mouse 100 100");
		// The expected 980 is 1080 − 100 on the 1080-high full screen.
		Assert.Equal(100, GUI.drawn.Value.x);
		Assert.Equal(980, GUI.drawn.Value.y);
		Program.Run("click Start");
		Assert.Null(GUI.drawn);
		New(true);
		Assert.True(Parametrs.activeWindow);
	}

	[Fact]
	public void NewGameReplacesTheOldOne()
	{
		Play();
		GameObject old = Find("Game");
		Assert.Null(Find("Menu"));
		Assert.NotNull(Find("VisualControl"));
		Program.Run("wait 4");
		// Escape pauses mid-game, and a fresh Start must reset speed and score and leave a single
		// root Game, with the old one destroyed.
		Program.Run("hold Escape 0.02");
		Program.Run("click Start");
		Assert.Equal(1, Parametrs.speed);
		Assert.Equal(0, TextScore.count);
		Assert.DoesNotContain(old, Engine.all);
		Assert.Single(Engine.all, g => g.name == "Game" && g.transform.parent == null);
		Hit();
		Program.Run("hold Return 0.02");
		Assert.Null(Find("Resume"));
		New();
		Parametrs.firstGame = false;
		Program.Run("click Start");
		Assert.Null(Find("VisualControl"));
	}

	[Fact]
	public void HintFadesInStaysAndGoes()
	{
		Play();
		SpriteRenderer up = Find("ArrowUp").GetComponent<SpriteRenderer>();
		// Expected alpha: about half after one second, full by four, about half again by six, and
		// the arrows gone by seven and a half.
		Program.Run("wait 1");
		Assert.InRange(up.color.a, 0.45f, 0.55f);
		Program.Run("wait 3");
		Assert.True(up.color.a >= 1);
		Program.Run("wait 2");
		Assert.InRange(up.color.a, 0.4f, 0.6f);
		Assert.Equal(up.color.a, Find("ArrowDown").GetComponent<SpriteRenderer>().color.a);
		Program.Run("wait 1.5");
		Assert.DoesNotContain(up.gameObject, Engine.all);
	}

	[Fact]
	public void ArrowsSteerAndTiltWithinBounds()
	{
		Play();
		// Expected bounds: y at most 5 going up and at least -3.25 going down; the tilt returns to
		// 0 after release.
		Program.Run("hold Up 0.5");
		Assert.Equal(2.5f, Sub.position.y, 3);
		Assert.Equal(9.8f, Tilt, 3);
		Program.Run("hold Up 1");
		Assert.Equal(5f, Sub.position.y);
		Program.Run("wait 1");
		Assert.Equal(0f, Tilt);
		Program.Run("hold Down 3");
		Assert.Equal(-3.25f, Sub.position.y);
		Assert.Equal(-8.8f, Tilt, 3);
		Parametrs.activeGame = false;
		Program.Run("hold Up 1");
		Assert.Equal(-3.25f, Sub.position.y);
	}

	[Fact]
	public void BackgroundScrollsAndSpeedsUp()
	{
		Play();
		Transform tile = Find("gameFon").transform;
		// Expected: the tile about one unit left after a second; after fifteen, speed 1.2 and a
		// new tile between x 3 and 5.
		Program.Run("wait 1");
		Assert.Equal(-1f, tile.position.x, 1);
		Program.Run("wait 14");
		Assert.Equal(1.2f, Parametrs.speed, 3);
		Assert.DoesNotContain(tile.gameObject, Engine.all);
		Assert.InRange(Find("gameFon").transform.position.x, 3f, 5f);
		Play();
		NoHits();
		Parametrs.speed = Parametrs.topSpeed;
		Program.Run("wait 10.1");
		Assert.Equal(Parametrs.topSpeed, Parametrs.speed);
	}

	[Fact]
	public void MinesSpawnInGameFasterOverTime()
	{
		Play();
		NoHits();
		Program.Run("wait 4");
		GameObject mine = Engine.all.Single(g => g.tag == "mine" && g.activeInHierarchy);
		Assert.Equal(Find("Game").transform, mine.transform.parent);
		Assert.InRange(mine.transform.position.x, 9.9f, 10f);
		Assert.InRange(mine.transform.position.y, -3f, 5f);
		CreateMine spawner = Find("CreateMine").GetComponent<CreateMine>();
		Program.Run("wait 26.5");
		Assert.Equal(3f, spawner.endTimer);
		Assert.DoesNotContain(mine, Engine.all);
		spawner.endTimer = 1;
		// tempTimer 29.99 makes the next frames cross thirty seconds, so one step is expected:
		// endTimer 1 drops to 0.85, while 0.7 is expected to stay.
		spawner.tempTimer = 29.99f;
		Program.Run("wait 0.1");
		Assert.Equal(0.85f, spawner.endTimer, 3);
		spawner.endTimer = 0.7f;
		spawner.tempTimer = 29.99f;
		Program.Run("wait 0.1");
		Assert.Equal(0.7f, spawner.endTimer);
	}

	[Fact]
	public void StarsAreWeighedMovedOffMinesAndGo()
	{
		Play();
		GameObject spawner = Find("CreateStar");
		// A thousand direct Create messages should split about 500, 300 and 200 among small,
		// middle and big, within the wide bands below.
		for (int i = 0; i < 1000; i++)
			spawner.SendMessage("Create");
		var made = Engine.all.Where(g => g.activeInHierarchy && g.GetComponent<StarCollision>() != null).ToList();
		Assert.All(made, g => Assert.InRange(g.transform.position.y, -3f, 5f));
		Assert.InRange(made.Count(g => g.tag == "small"), 430, 570);
		Assert.InRange(made.Count(g => g.tag == "middle"), 240, 360);
		Assert.InRange(made.Count(g => g.tag == "big"), 140, 260);
		Play();
		GameObject mine = Place(Find("CreateMine").GetComponent<CreateMine>().mine, 0, 0);
		GameObject star = Place(Stars[0], 0, 0);
		GameObject gone = Place(Stars[0], -11.9f, 0);
		// A star placed on a mine is expected to move at least 0.75 away in y, and one placed at x
		// = -11.9 to be gone within half a second.
		Program.Run("wait 0.5");
		Assert.True(Math.Abs(star.transform.position.y - mine.transform.position.y) >= 0.75f);
		Assert.InRange(star.transform.position.x, -0.6f, -0.45f);
		Assert.DoesNotContain(gone, Engine.all);
	}

	[Fact]
	public void StarAddsScoreAndMarkerRises()
	{
		Play();
		float y = Sub.position.y;
		Place(Stars[4], Sub.position.x, y);
		Program.Run("wait 0.02");
		// Stars[4] is a middle star worth 2, and Stars[8] later a big one worth 3, for Score: 5.
		Assert.Equal("Score: 2", Find("Score").GetComponent<Text>().text);
		Assert.Contains("sound: bonus", output.ToString());
		Transform marker = Find("StarScore(Clone)").transform;
		// The marker is expected 0.85 above the submarine, about 0.5 higher half a second later,
		// and gone after 1.1 s.
		Assert.Equal(y + 0.85f, marker.position.y, 3);
		Program.Run("wait 0.5");
		Assert.Equal(y + 1.35f, marker.position.y, 2);
		Program.Run("wait 0.6");
		Assert.DoesNotContain(marker.gameObject, Engine.all);
		Parametrs.activeSound = false;
		Place(Stars[8], Sub.position.x, y);
		Program.Run("wait 0.02");
		Assert.Equal("Score: 5", Find("Score").GetComponent<Text>().text);
		// Splitting at sound: bonus and skipping the first piece counts its occurrences, so Single
		// means the muted pickup printed nothing.
		Assert.Single(output.ToString().Split("sound: bonus").Skip(1));
	}

	[Fact]
	public void ScoreRisesEveryThreeSeconds()
	{
		Play();
		Program.Run("wait 3");
		Assert.Equal("Score: 1", Find("Score").GetComponent<Text>().text);
	}

	[Fact]
	public void MineHitEndsTheGame()
	{
		Play();
		// A set count of 7 shows in the total text and must not grow in the four seconds after the
		// hit.
		TextScore.count = 7;
		GameObject sub = Sub.gameObject;
		Vector3 at = Sub.position;
		Hit();
		Assert.False(Parametrs.activeGame);
		Assert.DoesNotContain(sub, Engine.all);
		Assert.Contains(Engine.all, g => g.name == "Explosion(Clone)" && g.transform.position.y == at.y);
		Assert.Contains("sound: explosion", output.ToString());
		Assert.Null(Find("Score"));
		Assert.NotNull(Find("TotalScore"));
		Assert.Equal("7", Find("TotalScoreText").GetComponent<Text>().text);
		Program.Run("wait 4");
		Assert.Equal(7, TextScore.count);
		Play();
		Parametrs.activeSound = false;
		Hit();
		Assert.DoesNotContain("sound: explosion", output.ToString());
	}

	[Fact]
	public void ReturnAfterHitGoesToMenu()
	{
		Play();
		GameObject game = Find("Game");
		Program.Run("hold Return 0.02");
		Assert.Null(Find("Menu"));
		Hit();
		Text total = Find("TotalScoreText").GetComponent<Text>();
		Program.Run("hold Return 0.02");
		Assert.Equal("", total.text);
		Assert.Null(Find("TotalScore"));
		Assert.NotNull(Find("Menu"));
		Assert.DoesNotContain(game, Engine.all);
	}

	[Fact]
	public void PauseAndResume()
	{
		Play();
		Transform tile = Find("gameFon").transform;
		Program.Run("wait 1");
		Program.Run("hold Escape 0.02");
		Assert.NotNull(Find("Menu"));
		Assert.NotNull(Find("Resume"));
		Assert.Null(Find("Game"));
		float x = tile.position.x;
		// While paused the tile must not move and the score must stay 0; after Resume, its
		// trailing frame moves the tile.
		Program.Run("wait 3");
		Assert.Equal(x, tile.position.x);
		Assert.Equal(0, TextScore.count);
		Program.Run("click Resume");
		Assert.Null(Find("Resume"));
		Assert.Null(Find("Menu"));
		Assert.NotNull(Find("Game"));
		Assert.True(tile.position.x < x);
	}

	[Fact]
	public void OptionsStoreOnOkOnly()
	{
		New();
		Parametrs.activeSound = false;
		Program.Run("click Options");
		Toggle sound = Find("Sound").GetComponent<Toggle>(), window = Find("Window").GetComponent<Toggle>();
		Assert.False(sound.isOn);
		Assert.False(window.isOn);
		Program.Run("toggle Sound on");
		Program.Run("toggle Window on");
		// Cancel must drop both toggles, and reopening shows the stored value, not the last
		// toggled one.
		Program.Run("click Cancel");
		Assert.Null(Find("PanelOptions"));
		Assert.False(Parametrs.activeSound);
		Assert.True(Screen.fullScreen);
		Program.Run("click Options");
		Assert.False(sound.isOn);
		Program.Run("toggle Sound on");
		Program.Run("toggle Window on");
		Program.Run("click OK");
		Assert.True(Parametrs.activeSound);
		Assert.True(Parametrs.activeWindow);
		Assert.Contains("screen: 1440x810 windowed", output.ToString());
		Assert.Null(Find("PanelOptions"));
		Program.Run("click Options");
		Program.Run("click OK");
		Assert.Equal(1440, Screen.width);
		Program.Run("click Options");
		Program.Run("toggle Window off");
		Program.Run("click OK");
		Assert.False(Parametrs.activeWindow);
		Assert.True(Screen.fullScreen);
		Assert.Equal(1920, Screen.width);
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		New();
		// fly prints help, Resume is hidden on the menu, and Exit sets quit so Main stops before
		// the last line, leaving Parametrs.game null.
		Console.SetIn(new StringReader("fly\nclick Resume\nclick Exit\nclick Start\n"));
		Program.Main(new string[0]);
		string said = output.ToString();
		Assert.Contains("commands:", said);
		Assert.Contains("Resume is not on screen", said);
		Assert.Contains("quit", said);
		Assert.Null(Parametrs.game);
	}

	[Fact]
	public void TouchSendsOnMouseDown()
	{
		Play();
		// With the camera at the origin and 10 units per 1080 pixels, (960, 1000) reaches (0,
		// 4.26), where no box is expected, and (312, 540) reaches (-6, 0), inside the submarine's
		// box.
		Program.Run("touch 960 1000");
		Assert.DoesNotContain("OnMouseDown", output.ToString());
		Program.Run("touch 312 540");
		Assert.Contains("OnMouseDown: no receiver on Submarine", output.ToString());
	}
}
