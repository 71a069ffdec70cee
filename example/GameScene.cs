// The scene the game's scripts run in, built in code as the game's scene would hold it, with blank
// placeholder art, and the commands a player types, each run as frames of the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class GameScene {
	public GameObject audio, logic, player, tip, scenario, pivot, cameraObject, wall1, wall2, obstacles, gui;

	/// <summary>Builds the game's scene in an empty engine, with its prefs read from prefsFile (none: fresh, in memory).</summary>
	public static GameScene Build(string prefsFile, int seed) {
		Engine.Reset(prefsFile, seed);
		GameScene scene = new GameScene();

		// components are added so that each Start finds what it reads: audio first, the camera before the GUI
		scene.audio = new GameObject("audio");
		foreach (string song in new[] { "menu-song", "even-level-song", "odd-level-song" })
			Sound(scene.audio, song);
		AudioController audioController = scene.audio.AddComponent<AudioController>();
		audioController.audioMenuClick = Sound(new GameObject("menu-click"), "menu-click");
		audioController.audioNewRecord = Sound(new GameObject("new-record"), "new-record");

		scene.wall1 = Coloured("wall 1", null, new Vector3(-40, 0, 300), new Vector3(1, 30, 600));
		scene.wall2 = Coloured("wall 2", null, new Vector3(-40, 0, -300), new Vector3(1, 30, 600));
		GameObject floor = Coloured("floor", null, new Vector3(0, -1, 0), new Vector3(70, 1, 1200));
		GameObject edges = Coloured("edges", null, Vector3.zero, new Vector3(1, 1, 1));
		Coloured("edge", Coloured("edge row", edges, Vector3.zero, new Vector3(1, 1, 1)), Vector3.zero, new Vector3(1, 1, 1));

		scene.logic = new GameObject("logic");
		GameController gameController = scene.logic.AddComponent<GameController>();
		ColorChange colorChange = scene.logic.AddComponent<ColorChange>();
		colorChange.dark = new[] { scene.wall1, scene.wall2 };
		colorChange.average = new[] { floor };
		colorChange.bright = new[] { edges };

		scene.player = new GameObject("player");
		scene.player.transform.position = new Vector3(0, 0.4f, 0);
		PlayerController playerController = scene.player.AddComponent<PlayerController>();
		scene.tip = new GameObject("tip");
		scene.tip.transform.parent = scene.player.transform;
		scene.tip.transform.localPosition = new Vector3(0, 0, 2);
		scene.tip.transform.localScale = new Vector3(2, 2, 2);
		scene.tip.AddComponent<Collider>();
		Sound(scene.tip, "crash");
		PlayerTipCollision tipCollision = scene.tip.AddComponent<PlayerTipCollision>();

		scene.scenario = new GameObject("scenario");
		scene.pivot = new GameObject("camera pivot");
		scene.pivot.transform.parent = scene.scenario.transform;
		scene.pivot.transform.Rotate(0, 180, 0);
		scene.cameraObject = new GameObject("camera");
		scene.cameraObject.transform.parent = scene.pivot.transform;
		scene.cameraObject.transform.localPosition = new Vector3(0, 25, 60);
		scene.cameraObject.AddComponent<Camera>();
		scene.cameraObject.AddComponent<CameraMovement>().lookAt = scene.pivot;
		scene.scenario.AddComponent<FollowPlayer>().player = scene.player;
		WallRepeater wallRepeater = scene.scenario.AddComponent<WallRepeater>();
		wallRepeater.cameraCenter = scene.pivot;
		wallRepeater.wall1 = scene.wall1;
		wallRepeater.wall2 = scene.wall2;
		wallRepeater.wallLength = 600;
		ShakeEffect shake = scene.scenario.AddComponent<ShakeEffect>();
		shake.audioGameObject = scene.audio;
		shake.gameObjectsShakeScale = new[] { scene.wall1, scene.wall2 };

		// the simple model is one lane wide from its x, and the tip crashes into its box; the other models are blank
		scene.obstacles = new GameObject("obstacles");
		ObstaclePatternFactory factory = scene.obstacles.AddComponent<ObstaclePatternFactory>();
		factory.player = scene.player;
		factory.obstacleSimpleModel = Engine.Prefab("obstacle block");
		GameObject block = new GameObject("block");
		block.transform.parent = factory.obstacleSimpleModel.transform;
		block.transform.localPosition = new Vector3(factory.laneWidth / 2f, 0, 0);
		block.transform.localScale = new Vector3(factory.laneWidth, 10, 4);
		block.AddComponent<Collider>();
		foreach (FieldInfo field in typeof(ObstaclePatternFactory).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			if (field.GetValue(factory) == null)
				field.SetValue(factory, Engine.Prefab(field.Name));

		scene.gui = new GameObject("gui");
		GUI2DController gui = scene.gui.AddComponent<GUI2DController>();
		gui.timerWinColor = new Color(0, 1, 0);
		gui.soundSettingImage = new Texture2D { name = "sound" };
		gui.soundMuteSettingImage = new Texture2D { name = "sound off" };
		gui.musicSettingImage = new Texture2D { name = "music" };
		gui.musicMuteSettingImage = new Texture2D { name = "music off" };
		gui.facebookShareImage = new Texture2D { name = "share" };

		gameController.player = gui.playerGameObject = scene.player;
		gameController.cameraObject = gui.cameraGameObject = scene.cameraObject;
		gameController.gui = playerController.gui2D = scene.gui;
		gameController.obstaclesContainer = gui.obstaclesGameObject = scene.obstacles;
		gameController.playerTip = scene.tip;
		gameController.audioGameObject = gui.audioGameObject = tipCollision.audioGameObject = scene.audio;
		gameController.scenarioGameObject = scene.scenario;
		playerController.logicGame = gui.logicGame = tipCollision.gameControlleObject = scene.logic;
		tipCollision.playerExplosionParticle = Engine.Prefab("explosion");
		return scene;
	}

	/// <summary>The other scene: one object with DemoScript and a GUISkin.</summary>
	public static void BuildDemo() {
		Engine.Reset(null, 0);
		new GameObject("demo").AddComponent<DemoScript>().guiSkin = new GUISkin();
	}

	static GameObject Sound(GameObject owner, string clip) {
		owner.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		return owner;
	}

	static GameObject Coloured(string name, GameObject parent, Vector3 position, Vector3 scale) {
		GameObject coloured = new GameObject(name);
		coloured.transform.parent = parent?.transform;
		coloured.transform.position = position;
		coloured.transform.localScale = scale;
		coloured.AddComponent<Renderer>();
		return coloured;
	}

	/// <summary>
	/// Runs one command: tap X Y, touch X Y, release, key return, key escape, hold left, hold right,
	/// hold none (one frame each) or wait SECONDS; X and Y in pixels from the top left. False if unknown.
	/// </summary>
	public static bool Do(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string what = string.Join(" ", words);
		float x = 0, y = 0, seconds = 0;
		bool point = words.Length == 3 && Number(words[1], out x) && Number(words[2], out y);
		Vector2 touch = new Vector2(x, Screen.height - y);
		int frames = 1;
		if (point && words[0] == "tap") {
			Engine.touch = touch;
			Engine.click = new Vector2(x, y);
			Engine.Frame();
			Engine.touch = null;
			// the next frame shows what the tap did
		} else if (point && words[0] == "touch")
			Engine.touch = touch;
		else if (what == "release")
			Engine.touch = null;
		else if (what == "key return" || what == "key escape")
			Engine.keys.Add(what == "key return" ? KeyCode.Return : KeyCode.Escape);
		else if (what == "hold left" || what == "hold right" || what == "hold none")
			Engine.axis = what == "hold left" ? -1 : what == "hold right" ? 1 : 0;
		else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out seconds) && seconds >= 0)
			frames = (int) Math.Round(seconds * 60);
		else
			return false;
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame();
		return true;
	}

	static bool Number(string word, out float number) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

	/// <summary>The obstacles in the scene: the copies of the factory's models.</summary>
	public IEnumerable<GameObject> Obstacles => Engine.objects.Where(o => o != obstacles && o.name.StartsWith("obstacle"));

	/// <summary>One line on the 3D scene.</summary>
	public override string ToString() => FormattableString.Invariant(
		$"scene: player x {player.transform.position.x:0.0} z {player.transform.position.z:0.0}, obstacles {Obstacles.Count()}, camera yaw {pivot.transform.eulerAngles.y:0.0} fov {cameraObject.GetComponent<Camera>().fieldOfView:0.0}, wall colour {wall1.renderer.material.color}");
}
