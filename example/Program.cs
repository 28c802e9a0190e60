// The game's start. It plays the engine's part with the engine stand-in (stubs/UnityEngine): it makes
// the assets, fills the build's scenes in code (the art is blank placeholders) and takes the player's
// clicks and keys as commands on standard input. No game logic lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using RootMotion.FinalIK;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static GameObject MainParent, BikeAsset;

	public static void Main()
	{
		Boot();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Run(line);
	}

	/// <summary>Makes the assets, lists the build's scenes and loads scene 0.</summary>
	public static void Boot()
	{
		Engine.Reset();
		MainParent = MakeMainParent();
		BikeAsset = MakeBike();
		Engine.scenes.Add(("StartScene", StartScene));
		for (int n = 1; n <= 30; n++)
			Engine.scenes.Add(("Level" + n, LevelScene));
		Engine.Load(0);
	}

	public static void Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
			return;
		switch (a[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(a[1]) * 60); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(a[1]));
				Engine.Frame();
				break;
			case "click":
				UIButton button = Engine.Active.Select(g => g.GetComponent<UIButton>()).FirstOrDefault(b => b != null && b.name == a[1]);
				if (button == null)
				{
					Console.WriteLine(a[1] + " is not an active button");
					break;
				}
				button.OnClick();
				Engine.Frame();
				break;
			case "send":
				Collider other = a.Length > 3 ? GameObject.Find(a[3])?.GetComponent<Collider>() : null;
				Found(a[1])?.SendMessage(a[2], a[2].StartsWith("OnCollision") ? new Collision { collider = other } : other);
				break;
			case "score":
				BikeController.score = int.Parse(a[1]);
				break;
			case "checkpoint":
				GameManager.instance.isCheckPointCleard = true;
				GameManager.newBikePos = new Vector3(Number(a[1]), Number(a[2]), Number(a[3]));
				break;
			case "show":
				Console.WriteLine($"loaded level {Application.loadedLevel} ({Engine.scenes[Application.loadedLevel].name}), timeScale {Time.timeScale}");
				foreach (GameObject g in Engine.Active.Where(g => g.transform.parent == null))
					Show(g.transform, "");
				break;
			case "inspect":
				foreach (Component c in Found(a[1])?.GetComponents<Component>() ?? new Component[0])
					Console.WriteLine(c.GetType().Name + string.Concat(Members(c, 0).Select(m => "\n  " + m)));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Found(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			Console.WriteLine("no active object " + name);
		return g;
	}

	static void Show(Transform t, string indent)
	{
		IEnumerable<string> seen = t.gameObject.GetComponents<Component>().Select(Seen).Where(s => !string.IsNullOrEmpty(s));
		Console.WriteLine(indent + t.name + string.Concat(seen.Select(s => ", " + s)));
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				Show(t.GetChild(i), indent + "  ");
	}

	/// <summary>What a player sees or hears of a component.</summary>
	static string Seen(Component c) => c switch
	{
		UILabel l => $"text \"{l.text}\"",
		UIPanel p => "alpha " + p.alpha,
		UISlider s => "value " + s.value,
		AudioSource { isPlaying: true } => "sound plays",
		Animation { isPlaying: true } => "animation plays",
		Renderer { enabled: false } => "renderer off",
		MeshFilter { sharedMesh: Mesh m } => $"mesh of {m.vertices.Length} vertices, {m.triangles.Length / 3} triangles",
		Transform t => string.Join(", ", new[] {
			t.localPosition.Equals(Vector3.zero) ? null : "at " + t.localPosition,
			t.localRotation.Equals(Quaternion.identity) ? null : "rotation " + t.localRotation }.Where(s => s != null)),
		_ => null
	};

	static IEnumerable<string> Members(object o, int depth) =>
		o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.DeclaringType != typeof(Component) && !(o is Component && m.DeclaringType == typeof(Object)))
			.Where(m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0)
			.Select(m => m.Name + " = " + Format(Value(o, m), depth));

	static object Value(object o, MemberInfo m)
	{
		try
		{
			return m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o);
		}
		catch (TargetInvocationException e)
		{
			return e.InnerException.Message;
		}
	}

	/// <summary>One level into arrays, lists and the stand-ins' own objects.</summary>
	static string Format(object v, int depth) => v switch
	{
		null => "null",
		string s => "\"" + s + "\"",
		Component or GameObject => (Object)v ? ((Object)v).name : "destroyed",
		ValueType => v.ToString(),
		_ when depth > 1 => v.GetType().Name,
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(x => Format(x, depth + 1))) + "]",
		_ => "{ " + string.Join(", ", Members(v, depth + 1)) + " }"
	};

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, active: active).AddComponent<T>();

	/// <summary>A button wired as a scene wires it: a click runs target's method.</summary>
	static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method, float x = 0)
	{
		UIButton b = Obj(name, parent, x).AddComponent<UIButton>();
		b.onClickTarget = target;
		b.onClickMethod = method;
		return b.gameObject;
	}

	/// <summary>A tween of g's position, playing at once (sliding in) or waiting to be played.</summary>
	static Transform Slide(GameObject g, Vector3 from, Vector3 to, bool playing)
	{
		TweenPosition t = g.AddComponent<TweenPosition>();
		t.from = from;
		t.to = to;
		t.enabled = playing;
		return g.transform;
	}

	/// <summary>Each Transform field of c gets a child of its own, one apart, so that bones and targets start apart.</summary>
	static void Targets(Component c)
	{
		float x = 1;
		foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(Transform)))
			f.SetValue(c, Obj(f.Name, c.gameObject, x++).transform);
	}

	static UIPanel Panel(string name, GameObject parent, bool active = true, float alpha = 1)
	{
		UIPanel p = Add<UIPanel>(name, parent, active);
		p.alpha = alpha;
		return p;
	}

	static GameObject MakeMainParent()
	{
		GameObject root = Obj("MainParent"), ui = Obj("UI", root);
		root.AddComponent<DonotDestroy>();
		UIManager m = ui.AddComponent<UIManager>();
		m.mainPanel = Panel("MainPanel", ui);
		GameObject main = m.mainPanel.gameObject;

		m.homePanel = Panel("HomePanel", main);
		Slide(m.homePanel.gameObject, Vector3.zero, new Vector3(-2000, 0, 0), false);
		m.home = Obj("Home", m.homePanel.gameObject);
		m.play = Slide(Button("Play", m.home, m, "OnPlay"), new Vector3(0, -1000, 0), new Vector3(0, 100, 0), true);
		m.settings = Slide(Button("Settings", m.home, m, "OnSetting"), new Vector3(0, -1000, 0), Vector3.zero, true);
		m.upgrades = Slide(Button("Upgrades", m.home, m, "OnupGrade"), new Vector3(0, -1000, 0), new Vector3(0, -100, 0), true);
		Button("Help", m.home, m, "OnHelp");
		Button("Review", m.home, m, "OnReview");
		Button("MoreGames", m.home, m, "OnMoreGames");
		m.setting = Obj("Setting", m.homePanel.gameObject, active: false);
		m.checkmarkON = Add<UISprite>("CheckmarkON", Button("ON", m.setting, m, "OnSoundOnOff"));
		m.checkmarkOFF = Add<UISprite>("CheckmarkOFF", Button("OFF", m.setting, m, "OnSoundOnOff"));
		Button("SettingsBack", m.setting, m, "OnSettingBack");

		m.levelPanel = Panel("LevelPanel", main);
		Slide(m.levelPanel.gameObject, new Vector3(2000, 0, 0), Vector3.zero, false).localPosition = new Vector3(2000, 0, 0);
		m.levelScrollView = Add<UIScrollView>("LevelScrollView", m.levelPanel.gameObject);
		m.levelScrollView.gameObject.AddComponent<SpringPanel>();
		GameObject[] screens = Enumerable.Range(0, 3).Select(n => Obj("LevelScreen" + (n + 1), m.levelScrollView.gameObject, 1000 * n)).ToArray();
		(m.levelScreen1, m.levelScreen2, m.levelScreen3) = (screens[0], screens[1], screens[2]);
		m.Levels = Enumerable.Range(1, 30).Select(n => Button("Level" + n, screens[(n - 1) / 10], m, "OnLevelSelect", (n - 1) % 10 * 100)).ToArray();
		foreach (GameObject level in m.Levels)
		{
			LevelEditor editor = level.AddComponent<LevelEditor>();
			editor.levelNumber = Add<UILabel>("Number", level).gameObject;
			editor.levelNumber.GetComponent<UILabel>().text = level.name.Substring(5);
			editor.levelLock = Obj("Lock", level);
			editor.stars = Enumerable.Range(1, 3).Select(n => Obj("Star" + n, level, active: false)).ToArray();
		}
		m.leftArrow = Button("LeftArrow", m.levelPanel.gameObject, m, "OnLeftArrow").transform;
		m.rightArrow = Button("RightArrow", m.levelPanel.gameObject, m, "OnRightArrow").transform;
		Button("Back", m.levelPanel.gameObject, m, "OnBack");
		m.minScore = Enumerable.Range(1, 30).Select(n => 1000 + 100 * n).ToArray();
		m.coinsPerLevel = Enumerable.Range(1, 30).Select(n => 10 + n).ToArray();

		m.bikeSelectionPanel = Panel("BikeSelectionPanel", main, false);
		m.Bikes = Enumerable.Range(0, 3).Select(n => Obj("Bike" + (n + 1), m.bikeSelectionPanel.gameObject, 1000 * n).transform).ToList();
		m.bikeLeftArrow = Button("BikeLeft", m.bikeSelectionPanel.gameObject, m, "OnLeftArrowBike").transform;
		m.bikeRightArrow = Button("BikeRight", m.bikeSelectionPanel.gameObject, m, "OnRightArrowBike").transform;
		Button("Select", m.bikeSelectionPanel.gameObject, m, "OnSelectBike");

		m.loadingpanel = Panel("LoadingPanel", ui, false);
		m.loadingSlider = Add<UISlider>("LoadingSlider", m.loadingpanel.gameObject);
		m.levelDisplay = Add<UILabel>("LevelDisplay", m.loadingpanel.gameObject);
		m.inGamePlayPanel = Panel("InGamePanel", ui, false);
		m.scoreDisplay = Add<UILabel>("Score", m.inGamePlayPanel.gameObject);
		m.collectedCoins = Add<UILabel>("Coins", m.inGamePlayPanel.gameObject);
		m.coinImage = Obj("CoinImage", m.inGamePlayPanel.gameObject).transform;
		m.flipLabel = Add<UILabel>("FlipLabel", m.inGamePlayPanel.gameObject);
		Button("Pause", m.inGamePlayPanel.gameObject, m, "OnPause");
		m.pausePanel = Panel("PausePanel", ui, false);
		Button("Continue", m.pausePanel.gameObject, m, "OnContinue");
		Button("Replay", m.pausePanel.gameObject, m, "OnReplay");
		Button("Menu", m.pausePanel.gameObject, m, "OnMenu");

		m.levelCompletePanel = Panel("LevelCompletePanel", ui, true, 0);
		LevelComplete complete = m.levelCompletePanel.gameObject.AddComponent<LevelComplete>();
		complete.score = Add<UILabel>("ScoreLabel", m.levelCompletePanel.gameObject);
		for (int n = 0; n < 3; n++)
		{
			complete.stars[n] = Obj("Star" + (n + 1), m.levelCompletePanel.gameObject);
			Add<TweenScale>("Fill", complete.stars[n], false).transform.localScale = Vector3.zero;
		}
		m.NextlevelButton = Button("Next", m.levelCompletePanel.gameObject, m, "OnNextLevel");
		Button("Replay", m.levelCompletePanel.gameObject, m, "OnReplay");
		Button("Menu", m.levelCompletePanel.gameObject, m, "OnMenu");

		m.gameOverPanel = Panel("GameOverPanel", ui, false);
		foreach (string[] b in new[] { new[] { "Respawn", "OnRepos" }, new[] { "Replay", "OnReplay" }, new[] { "Menu", "OnMenu" }, new[] { "Reset", "OnReset" } })
			Button(b[0], m.gameOverPanel.gameObject, m, b[1]);
		m.fadepanel = Panel("FadePanel", ui, false, 0);
		m.instructionPanel = Panel("InstructionPanel", ui, false);
		Obj("Title", m.instructionPanel.gameObject);
		Obj("Instructions", m.instructionPanel.gameObject, active: false);
		Button("HelpBack", m.instructionPanel.gameObject, m, "OnHelpback");
		m.Temp = Add<UISlider>("Temp", ui);

		SoundManger sound = Add<SoundManger>("SoundManger", root);
		foreach (FieldInfo f in typeof(SoundManger).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			f.SetValue(sound, Add<AudioSource>(f.Name, sound.gameObject));
		LevelManager locks = Add<LevelManager>("LevelManager", root);
		for (int n = 2; n <= 30; n++)
			typeof(LevelManager).GetField("Lock" + n).SetValue(locks, m.Levels[n - 1].GetComponent<LevelEditor>().levelLock);
		return root;
	}

	static GameObject MakeBike()
	{
		GameObject bike = Obj("Bike");
		bike.tag = "Bike";
		bike.AddComponent<Collider>();
		BikeController controller = bike.AddComponent<BikeController>();
		Add<TyreRotator>("FrontWheel", bike).speed = 10;
		Add<TyreRotator>("BackWheel", bike).speed = 10;
		Obj("CameraTarget", bike, 0, 1);
		RagdollTest ragdoll = Add<RagdollTest>("Ragdoll", bike);
		Targets(ragdoll);
		controller.characterRagdoll = ragdoll.gameObject;
		return bike;
	}

	static void StartScene()
	{
		Add<Initializer>("Initializer").mainParent = MainParent;
		Obj("Canvas");
		Demo demo = Add<Demo>("Demo");
		foreach (string handler in new[] { "ShowBanner", "HideBanner", "ShowInterstitial", "ShowTestSuit" })
			Button(handler, demo.gameObject, demo, handler);
	}

	static void LevelScene()
	{
		GameManager game = Add<GameManager>("GameManager");
		game.Bike = BikeAsset;
		game.oldBike = (GameObject)Object.Instantiate(BikeAsset);
		game.oldBike.name = "Bike";
		GameObject camera = Obj("Camera", null, 0, 3);
		camera.AddComponent<BikePos>().bike = game.oldBike.transform.GetChild(2);
		foreach (Type effect in new[] { typeof(SepiaToneEffect), typeof(TwirlEffect), typeof(VortexEffect) })
			((ImageEffectBase)camera.AddComponent(effect)).shader = new Shader { name = effect.Name };
		Add<FinishLine>("Finish").gameObject.AddComponent<Collider>();
		RampDownAnimatorControl ramp = Add<RampDownAnimatorControl>("Ramp");
		ramp.gameObject.AddComponent<Collider>();
		ramp.rampDown = Add<Animation>("RampDown").gameObject;

		GameObject track = Obj("Track");
		track.transform.localPosition = new Vector3(0, 0, 10);
		track.AddComponent<CombineChildren>();
		Material road = new Material(new Shader { name = "Road" }), grass = new Material(new Shader { name = "Grass" });
		foreach (Material material in new[] { road, road, grass })
		{
			GameObject piece = Obj("Piece", track, 2 * track.transform.childCount);
			piece.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 0, 1) }, triangles = new[] { 0, 1, 2 } };
			piece.AddComponent<MeshRenderer>().material = material;
		}

		Add<SwarmCenter>("Swarm").speed = 30;
		FullBipedIkTest rider = Add<FullBipedIkTest>("Rider");
		rider.ik = rider.gameObject.AddComponent<FullBodyBipedIK>();
		Targets(rider);
		InvDatabase items = Add<InvDatabase>("Items");
		items.items.Add(new InvBaseItem { id = 1, minItemLevel = 1, maxItemLevel = 5 });
		items.items.Add(new InvBaseItem { id = 2, minItemLevel = 10, maxItemLevel = 20 });
		items.gameObject.AddComponent<EquipItems>().itemIDs = new[] { 1, 2, 99 };
	}
}
