// One test for each of the game's jobs, played through the example's scene.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scene through typed commands and checks what it draws, the audio and browser lines it
/// reports, the stored preferences and where its objects sit. Each test begins on the splash of a
/// freshly built scene. Runs are reached through StartRun, which taps through the splash and the
/// level menu. A shared helper then steps a run frame by frame, asserting each frame that the walls
/// keep pace with the player and the camera pivot.
/// </summary>
public class JobTests : Play {
	[Fact]
	public void Start_shows_the_splash_and_plays_the_menu_song() {
		Assert.True(Shows("< tap to start >") && Shows("< credits >") && Shows("[sound]") && Shows("[music]"));
		// Only the menu song line has been reported, so the splash plays no other sound on start.
		Assert.Equal(new[] { "audio: play menu-song" }, Engine.lines);
	}

	[Theory]
	[InlineData("tap 640 432")]
	[InlineData("key return")]
	[InlineData("hold right")]
	public void The_splash_opens_the_menu_of_the_last_played_level_with_a_click(string command) {
		// The menu opens on the stored last level, so level 3 shows as Very Hard; the three theory
		// rows check that a tap, Return and a held arrow each open it.
		PlayerPrefs.SetInt("last-played-level", 3);
		Do("wait 1", command);
		Assert.True(Shows("Very Hard  0%"));
		// Said counts matching lines, so exactly one click is required.
		Assert.Equal(1, Said("audio: play menu-click"));
	}

	[Fact]
	public void Credits_show_the_studio_open_its_site_and_go_back_to_the_splash() {
		Tap("< credits >");
		Drawn site = Engine.drawn.Single(d => d.text.StartsWith("www."));
		Assert.Contains(Engine.drawn, d => d.kind == "label" && d.rect.y < site.rect.y && d.text.Length > 0);
		Tap(site.text);
		Assert.StartsWith("open: http://" + site.text + "/", Engine.lines.Last());
		Do("wait 1", "key escape");
		Assert.True(Shows("< tap to start >"));
	}

	[Fact]
	public void Sound_and_music_buttons_are_kept_across_a_restart_and_silence_what_they_turn_off() {
		// A real temporary file lets the second Start read back the button states written by the
		// first.
		string prefs = Path.GetTempFileName();
		scene = Start(prefs);
		Tap("[sound]");
		Tap("[music]");
		Assert.True(Shows("[sound off]") && Shows("[music off]"));
		Assert.Equal("audio: pause menu-song", Engine.lines.Last());

		scene = Start(prefs);
		Assert.True(Shows("[sound off]") && Shows("[music off]"));
		// A stored best of 0.5 s means the one-second run below would beat it, so the empty line
		// list also shows that the new-record sound stays silent.
		PlayerPrefs.SetFloat("best-time-level-1", 0.5f);
		StartRun(1);
		Do("wait 1", "key escape", "wait 1");
		Assert.True(Shows("< play again >"));
		Assert.Empty(Engine.lines);
		File.Delete(prefs);
	}

	[Fact]
	public void The_level_menu_shows_the_level_and_moves_between_levels_shares_and_goes_back() {
		Tap("< tap to start >");
		// Level 1 has no "<" because there is nothing before it.
		Assert.True(Shows("Normal  0%") && Shows("best time    0:00") && Shows("< start >") && Shows(">") && !Shows("<"));
		Tap(">");
		Tap(">");
		Tap(">");
		Tap(">");
		// Four taps from level 1 reach level 5, which is locked because level 4 has no best time,
		// so start is hidden.
		Assert.True(Shows("Hyper  0%") && Shows("locked") && Shows("<") && !Shows("< start >"));
		Tap("<");
		Assert.True(Shows("Extreme  0%") && Shows("< start >"));
		Tap("[share]");
		Assert.StartsWith("open: http://www.facebook.com/dialog/feed?app_id=", Engine.lines.Last());
		Do("wait 1", "key escape");
		Assert.True(Shows("< tap to start >"));
	}

	[Fact]
	public void The_first_start_of_level_1_shows_how_to_control_and_later_starts_skip_it() {
		Tap("< tap to start >");
		Tap("< start >");
		Assert.Contains(Engine.drawn, d => d.text.StartsWith("how to control"));
		Tap("< ok >");
		Assert.True(Shows("Normal") && Shows("0%"));
		Do("wait 1", "key escape", "wait 1", "key escape");
		Tap("< start >");
		Assert.True(Shows("Normal") && Shows("0%"));
	}

	[Fact]
	public void A_run_moves_forward_steers_brings_obstacles_turns_the_camera_and_colours_the_walls() {
		StartRun(1);
		scene.tip.SetActive(false);
		Assert.True(Shows("Normal"));
		Assert.Equal("audio: play odd-level-song", Engine.lines.Last());
		// The first obstacles are kept so the check after twenty seconds can show they were
		// removed and others placed ahead.
		GameObject[] first = scene.Obstacles.ToArray();
		Assert.NotEmpty(first);
		Color wall = scene.wall1.renderer.material.color;

		Do("hold right", "wait 0.5", "hold none");
		// Holding right for half a second must put x at 65 * 31 / 60, about 33.58, compared to one
		// decimal place.
		Assert.Equal(65 * 31 / 60f, scene.player.transform.position.x, 1);
		Do("touch 100 400", "wait 0.5", "release");
		Assert.Equal(0, scene.player.transform.position.x, 1);
		float yaw = Yaw;
		Do("wait 19");
		// After 0.5 + 0.5 + 19 s the timer reads 20 seconds, and 20 * 100 / 60 truncates to 33%.
		Assert.True(Shows("33%") && Engine.drawn[1].text.StartsWith("20:"));
		Assert.InRange(scene.player.transform.position.z, 800, 805);
		Assert.DoesNotContain(first, Engine.objects.Contains);
		Assert.Contains(scene.Obstacles, o => o.transform.position.z > scene.player.transform.position.z);
		// The same yaw band, 160 to 200 with one degree spare, that RuleTests holds level 1 to.
		Assert.InRange(Yaw, 159, 201);
		Assert.NotEqual(yaw, Yaw);
		Assert.NotEqual(wall, scene.wall1.renderer.material.color);
		Assert.Equal(900, scene.wall2.transform.position.z);
	}

	[Fact]
	public void Hitting_an_obstacle_ends_the_run_keeps_the_best_time_and_offers_to_play_again() {
		StartRun(1);
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(41);
		scene.tip.SetActive(true);
		// Waits for the crash one second at a time, giving up after 60 s; the asserts below then
		// fail if it never came.
		for (int second = 0; second < 60 && !Shows("< play again >"); second++)
			Do("wait 1");
		Assert.Equal("audio: play crash", Engine.lines.Last());
		Assert.Contains(Engine.objects, o => o.name == "explosion");
		float best = PlayerPrefs.GetFloat("best-time-level-1");
		// The shown percentage is the best time over a minute truncated, e.g. a 30.5 s best gives
		// (int)(3050 / 60) = 50%.
		Assert.True(best > 0 && Shows("Normal") && Shows("last") && Shows("best") && Shows((int) (best * 100 / 60) + "%"));
		// For twenty seconds at 60 frames each, the camera may turn at most 3.01 / 60 degrees per
		// frame, about three degrees a second.
		for (int frame = 0; frame < 20 * 60; frame++) {
			float yaw = Yaw;
			Engine.Frame();
			Assert.InRange(Math.Abs(Yaw - yaw), 0, 3.01f / 60);
		}
		// Play again, Return after Escape, and Select Level then start must each restart from z
		// near 0 with walls that keep up.
		Tap("< play again >");
		Assert.InRange(scene.player.transform.position.z, 0, 1);
		Assert.Equal("0%", Engine.drawn.First().text);
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(41);
		Do("key escape", "wait 1", "key return");
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(41);
		Do("key escape", "wait 1");
		Tap("< Select Level >");
		Tap("< start >");
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(41);
	}

	/// <summary>
	/// Each loop body runs before its Engine.Frame, so the first check sees the scene as it stands
	/// and the last frame is stepped but not checked; 41 seconds is 2460 frames.
	/// </summary>
	void TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(int seconds) {
		scene.tip.SetActive(false);
		GameObject[] walls = { scene.wall1, scene.wall2 };
		for (int frame = 0; frame < seconds * 60; frame++, Engine.Frame()) {
			float z = scene.player.transform.position.z;
			// One wall's z-span, its centre plus or minus half its z scale, must contain the
			// player.
			Assert.Contains(walls, wall => Math.Abs(wall.transform.position.z - z) <= wall.transform.localScale.z / 2);
			// Some wall must also reach at least as far as the camera pivot's z.
			Assert.Contains(walls, wall => wall.transform.position.z + wall.transform.localScale.z / 2 >= scene.pivot.transform.position.z);
		}
	}

	[Fact]
	public void Surviving_a_minute_moves_on_to_the_next_level_in_the_run() {
		// A stored best of 90 for level 2 lets the end show that about sixty seconds there do not
		// lower it.
		PlayerPrefs.SetFloat("best-time-level-2", 90);
		StartRun(1);
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(61);
		// A minute of level 1 leads straight into Hard, which has already run one second, hence
		// 1%.
		Assert.True(Shows("Hard") && Shows("1%"));
		Assert.Equal(60, PlayerPrefs.GetFloat("best-time-level-1"));
		Assert.Equal(2, PlayerPrefs.GetInt("last-played-level"));
		Assert.Equal(78, Fov);
		float z = scene.player.transform.position.z;
		Do("wait 1");
		// Level 2 advances about 60 units of z per second, checked to the nearest whole unit.
		Assert.Equal(60, scene.player.transform.position.z - z, 0);
		TheWallsStandBesideThePlayerAndPastTheCameraCentreFor(60);
		Assert.Equal(90, PlayerPrefs.GetFloat("best-time-level-2"));
	}

	[Fact]
	public void Passing_the_previous_best_shows_a_new_record_with_its_sound() {
		PlayerPrefs.SetFloat("best-time-level-1", 1);
		StartRun(1);
		Do("wait 1.5");
		Assert.True(Shows("new record!"));
		Assert.Equal(1, Said("audio: play new-record"));
	}

	/// <summary>
	/// A best of 60 makes StartRun choose the time trial button.
	/// </summary>
	[Fact]
	public void A_time_trial_does_not_move_on_and_its_timer_takes_the_win_colour() {
		PlayerPrefs.SetFloat("best-time-level-1", 60);
		StartRun(1);
		scene.tip.SetActive(false);
		Assert.NotEqual(Gui.timerWinColor, Gui.timerStyle.normal.textColor);
		Do("wait 61");
		// 61 s gives 61 * 100 / 60 = 101%, and the run stays on Normal.
		Assert.True(Shows("101%") && !Shows("Hard"));
		Assert.Equal(Gui.timerWinColor, Gui.timerStyle.normal.textColor);
		Assert.Equal(1, PlayerPrefs.GetInt("last-played-level"));
	}

	[Fact]
	public void Surviving_a_minute_of_the_last_level_completes_the_game_once() {
		// A best of 60 on level 6 unlocks level 7.
		PlayerPrefs.SetFloat("best-time-level-6", 60);
		StartRun(7);
		scene.tip.SetActive(false);
		Do("wait 61", "key escape");
		Assert.Contains(Engine.drawn, d => d.text.EndsWith("game completed"));
		Assert.Equal("audio: play new-record", Engine.lines.Last());
		Do("wait 1");
		Tap("< more games >");
		Assert.StartsWith("open: http://", Engine.lines.Last());
		Do("key escape");
		Assert.True(Shows("< tap to start >"));

		// A second minute on level 7 ends in the usual play-again screen, so the completion shows
		// once.
		StartRun(7);
		Do("wait 61", "key escape", "wait 1");
		Assert.True(Shows("< play again >"));
	}

	[Fact]
	public void Escape_on_the_splash_quits() {
		Do("wait 1", "key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void The_demo_draws_its_box() {
		GameScene.BuildDemo();
		Engine.Frame();
		// BuildDemo draws one text area at the given rectangle and nothing else.
		Assert.Equal(new Drawn("text area", new Rect(540, 50, 200, 30), "Click Here"), Engine.drawn.Single());
	}
}
