// Each test starts the example's scene afresh and plays it with the commands a player types.
using System.Linq;
using UnityEngine;
using Xunit;

// the engine's state is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
	protected GameScene scene = Start(null);

	protected static GameScene Start(string prefsFile) {
		GameScene scene = GameScene.Build(prefsFile, 1);
		Engine.Frame();
		return scene;
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands)
			Assert.True(GameScene.Do(command), command);
	}

	protected static bool Shows(string text) => Engine.drawn.Any(d => d.text == text);

	protected static void Tap(string text) {
		Rect rect = Engine.drawn.Last(d => d.text == text).rect;
		Do($"tap {rect.x + rect.width / 2} {rect.y + rect.height / 2}");
	}

	/// <summary>From the splash, through the menu of the level, into its run.</summary>
	protected static void StartRun(int level) {
		PlayerPrefs.SetInt("last-played-level", level);
		Tap("< tap to start >");
		Tap(Shows("< time trial >") ? "< time trial >" : "< start >");
		if (Shows("< ok >"))
			Tap("< ok >");
	}

	protected static int Said(string line) => Engine.lines.Count(l => l == line);

	protected GUI2DController Gui => scene.gui.GetComponent<GUI2DController>();

	protected float Fov => scene.cameraObject.GetComponent<Camera>().fieldOfView;

	protected float Yaw => scene.pivot.transform.eulerAngles.y;
}
