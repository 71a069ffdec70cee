// The rules the jobs rest on, through the same scene.
using System;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the numeric rules behind the game through the same scene: how obstacle lines are spaced,
/// how far the camera may turn and zoom, which palettes the walls pass through, when levels unlock,
/// how best times and records are kept, how times and share links are formatted, and how the wall
/// shake follows the music. Some tests reach into components directly, generating patterns or
/// starting a level without the menus. Others go through the screens as a player would.
/// </summary>
public class RuleTests : Play {
	[Theory]
	[InlineData(1, 51)]
	[InlineData(2, 57)]
	[InlineData(3, 66)]
	[InlineData(4, 55)]
	[InlineData(5, 58)]
	[InlineData(6, 60)]
	[InlineData(7, 60)]
	public void Each_obstacle_line_leaves_a_gap_and_a_full_line_lies_the_minimum_distance_beyond_the_one_before(int level, int minimumDistance) {
		ObstaclePatternFactory factory = scene.obstacles.GetComponent<ObstaclePatternFactory>();
		factory.PrepareForLevel(level, false);
		for (int i = 0; i < 100; i++)
			factory.GenerateNextPattern();
		// Blocks with equal z form one line, ordered from nearest to furthest.
		var lines = scene.Obstacles.Where(o => o.name == "obstacle block").GroupBy(o => o.transform.position.z).OrderBy(line => line.Key).ToArray();
		Assert.True(lines.Length > 50);
		for (int i = 0; i < lines.Length; i++) {
			Assert.InRange(lines[i].Count(), 1, 4);
			// The five allowed x positions are 14 apart, so with at most four blocks every line
			// has a gap.
			Assert.All(lines[i], block => Assert.Contains(block.transform.position.x, new[] { -35f, -21, -7, 7, 21 }));
			if (i > 0 && lines[i].Count() == 4)
				Assert.True(lines[i].Key - lines[i - 1].Key > minimumDistance - 0.01f);
		}
	}

	[Theory]
	[InlineData(1, 160, 200, 75, 75, "darkBlue0", "yellow0", 5)]
	[InlineData(3, 110, 250, 72, 78, "green0", "gray0", 5)]
	[InlineData(4, 100, 260, 77, 83, "darkBlue0", "yellow0", 5)]
	[InlineData(7, 10, 350, 85, 91, "black0", "darkBlue0", 4)]
	public void Each_level_keeps_the_camera_in_its_limits_and_goes_through_its_palettes(int level, float minAngle, float maxAngle, float closestFieldOfView, float furthestFieldOfView, string firstPalette, string secondPalette, int paletteSeconds) {
		ColorChange colours = scene.logic.GetComponent<ColorChange>();
		// Reads a public palette colour field of ColorChange by its name.
		Color Palette(string name) => (Color) typeof(ColorChange).GetField(name).GetValue(colours);
		scene.tip.SetActive(false);
		scene.logic.GetComponent<GameController>().StartLevel(level, false);
		Assert.Equal(level % 2 == 1 ? "audio: play odd-level-song" : "audio: play even-level-song", Engine.lines.Last());
		// Runs two palette periods, e.g. 600 frames for 5 s palettes.
		for (int frame = 1; frame <= 60 * 2 * paletteSeconds; frame++) {
			Engine.Frame();
			Assert.InRange(Yaw, minAngle - 1, maxAngle + 1);
			Assert.InRange(Fov, closestFieldOfView, furthestFieldOfView);
			// Samples six frames before each period ends, frames 294 and 594 for 5 s, when the
			// wall should be near that period's palette.
			if (frame % (60 * paletteSeconds) == 60 * paletteSeconds - 6)
				Near(Palette(frame < 60 * paletteSeconds ? firstPalette : secondPalette), scene.wall1.renderer.material.color);
		}
	}

	static void Near(Color expected, Color actual) {
		// The summed RGB difference must stay under 0.06; alpha is not compared.
		Assert.True(Math.Abs(expected.r - actual.r) + Math.Abs(expected.g - actual.g) + Math.Abs(expected.b - actual.b) < 0.06, $"{expected} is not {actual}");
	}

	[Theory]
	[InlineData(4, 0, false)]
	[InlineData(5, 59.9f, true)]
	[InlineData(5, 60, false)]
	[InlineData(7, 0, true)]
	public void A_level_from_5_on_is_locked_until_the_one_before_is_completed(int level, float previousBest, bool locked) {
		PlayerPrefs.SetFloat("best-time-level-" + (level - 1), previousBest);
		PlayerPrefs.SetInt("last-played-level", level);
		Tap("< tap to start >");
		Assert.Equal(locked, Shows("locked"));
		Assert.Equal(!locked, Shows("< start >"));
	}

	[Fact]
	public void A_shorter_run_keeps_the_best_time_and_a_record_needs_a_best_to_pass() {
		StartRun(1);
		// The first run stores about two seconds; the shorter second run must leave that best
		// unchanged.
		Do("wait 2", "key escape", "wait 1");
		float best = PlayerPrefs.GetFloat("best-time-level-1");
		Assert.InRange(best, 2, 2.1f);
		Tap("< play again >");
		Do("wait 1", "key escape", "wait 1");
		Assert.Equal(best, PlayerPrefs.GetFloat("best-time-level-1"));
		Tap("< play again >");
		Do("wait 4");
		// Counted over the whole test, one new-record line shows that the first run, with no best
		// to pass, played none and the four-second run did.
		Assert.Equal(1, Said("audio: play new-record"));
	}

	[Theory]
	[InlineData("key return")]
	[InlineData("hold left")]
	public void Return_or_an_arrow_plays_again_after_a_game_over(string command) {
		StartRun(1);
		Do("wait 1", "key escape", "wait 1", command, "wait 0.1");
		// A replay starts with the progress reading 0% as its first drawn text.
		Assert.Equal("0%", Engine.drawn.First().text);
	}

	[Fact]
	public void The_time_shows_whole_seconds_and_hundredths() {
		PlayerPrefs.SetFloat("best-time-level-1", 12.057f);
		Tap("< tap to start >");
		// 12.057 s shows as 12:05, with hundredths truncated rather than rounded, and 12.057 * 100
		// / 60 truncates to 20%.
		Assert.True(Shows("best time    12:05") && Shows("Normal  20%"));
	}

	[Fact]
	public void The_share_link_escapes_each_field() {
		PlayerPrefs.SetFloat("best-time-level-1", 12.057f);
		Tap("< tap to start >");
		Tap("[share]");
		string url = Engine.lines.Last().Substring("open: ".Length);
		string[] fields = url.Substring(url.IndexOf('?') + 1).Split('&');
		Assert.Equal(new[] { "app_id", "link", "name", "caption", "description", "picture", "redirect_uri" }, fields.Select(f => f.Split('=')[0]));
		// No field value may keep a raw space, colon, slash, question mark or equals sign.
		Assert.All(fields, f => Assert.DoesNotContain(f.Substring(f.IndexOf('=') + 1), c => " :/?=".Contains(c)));
		// The description carries the whole seconds of the best, 12 from 12.057.
		Assert.Equal("I survived for 12 second(s) in Normal", WebUtility.UrlDecode(fields[4].Split('=')[1]));
		Assert.Equal("http://www.facebook.com/", WebUtility.UrlDecode(fields[6].Split('=')[1]));
	}

	[Fact]
	public void The_music_button_pauses_and_resumes_the_same_track() {
		AudioSource menuSong = scene.audio.GetComponents<AudioSource>()[0];
		Tap("[music]");
		Assert.False(menuSong.isPlaying);
		Tap("[music off]");
		Assert.True(menuSong.isPlaying);
		// Pausing and playing the first audio source brings back the menu song, with no other
		// track reported.
		Assert.Equal(new[] { "audio: play menu-song", "audio: pause menu-song", "audio: play menu-song" }, Engine.lines);
	}

	[Fact]
	public void The_shake_widens_with_a_playing_tone_and_rests_when_the_track_is_silent_or_paused() {
		Do("wait 0.5");
		// With the default clip the walls keep their resting x scale of 1.
		Assert.Equal(1, scene.wall1.transform.localScale.x);
		// A one-second 440 Hz sine of amplitude 0.5 at 44100 samples gives the shake a loud,
		// steady tone.
		scene.audio.GetComponents<AudioSource>()[0].clip = new AudioClip {
			samples = Enumerable.Range(0, 44100).Select(i => 0.5f * MathF.Sin(2 * MathF.PI * 440 * i / 44100)).ToArray()
		};
		Do("wait 0.5");
		Assert.True(scene.wall1.transform.localScale.x > 2 && scene.wall2.transform.localScale.x > 2);
		Tap("[music]");
		// Pausing the music returns the wall to scale 1 at once.
		Assert.Equal(1, scene.wall1.transform.localScale.x);
	}
}
