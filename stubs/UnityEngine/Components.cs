// Stand-in for the Unity engine, not the engine itself: the built-in components the scripts use.
// Audio plays nothing: it keeps its state, writes a line, and reads the spectrum off the clip's samples.
using System;
using FftSharp;

namespace UnityEngine {
	public class AudioClip : Object {
		/// <summary>One channel; none for a silent placeholder.</summary>
		public float[] samples;
		public int frequency = 44100;
	}

	public enum FFTWindow { Rectangular }

	public class AudioSource : Component {
		public AudioClip clip;
		float playedBefore;
		float startedAt;
		bool paused;

		public bool isPlaying { get; private set; }

		float time => playedBefore + (isPlaying ? Time.time - startedAt : 0);

		/// <summary>Resumes a paused clip; otherwise plays it from the start.</summary>
		public void Play() {
			if (!paused)
				playedBefore = 0;
			paused = false;
			startedAt = Time.time;
			isPlaying = true;
			Say("play");
		}

		public void Pause() {
			playedBefore = time;
			paused = isPlaying;
			isPlaying = false;
			Say("pause");
		}

		public void Stop() {
			paused = isPlaying = false;
			Say("stop");
		}

		void Say(string what) {
			Engine.Say("audio: " + what + " " + (clip != null ? clip.name : gameObject.name));
		}

		/// <summary>
		/// Fills samples with the magnitudes of the frequency bands of the clip around its play
		/// position, from the transform of twice as many samples; zeros when nothing with samples plays.
		/// </summary>
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) {
			Array.Clear(samples);
			if (!isPlaying || clip == null || clip.samples == null || clip.samples.Length == 0)
				return;
			double[] signal = new double[samples.Length * 2];
			int start = (int) (time * clip.frequency);
			for (int i = 0; i < signal.Length; i++)
				signal[i] = clip.samples[(start + i) % clip.samples.Length];
			double[] magnitudes = FFT.Magnitude(FFT.Forward(signal));
			for (int i = 0; i < samples.Length; i++)
				samples[i] = (float) magnitudes[i];
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class Material {
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	/// <summary>Moves its object; nothing blocks it.</summary>
	public class CharacterController : Component {
		public void Move(Vector3 motion) {
			transform.position = transform.position + motion;
		}
	}

	/// <summary>A box on its object: its position, its local scale the box's size.</summary>
	public class Collider : Component {
		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			return MathF.Abs(a.x - b.x) * 2 < sa.x + sb.x && MathF.Abs(a.y - b.y) * 2 < sa.y + sb.y && MathF.Abs(a.z - b.z) * 2 < sa.z + sb.z;
		}
	}
}
