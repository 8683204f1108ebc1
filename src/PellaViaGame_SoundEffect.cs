/*
 * Plays clips loaded from Resources through an AudioSource added to the object in Awake, and adds
 * every instance to a static list so CloseAudio and CloseAllAudio can stop effects by clip path.
 * PlayLoop stops any running play, then starts a coroutine that loads the clip, waits Delay and
 * plays it the given times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace sound
{
	/// <summary>
	/// Plays clips loaded by path through the object's AudioSource.
	/// </summary>
	public class PellaViaGame_SoundEffect : MonoBehaviour
	{
		private static List<PellaViaGame_SoundEffect> _effects = new List<PellaViaGame_SoundEffect>();

		public float Delay = 0;
		public float Volume = 1;

		private AudioSource _source;
		private Coroutine _playing;
		private string _clipPath;

		void Awake()
		{
			_source = gameObject.AddComponent<AudioSource>();
			_source.playOnAwake = false;
			_effects.Add(this);
		}

		public void Play(string path)
		{
			PlayLoop(path, 1, 0);
		}

		/// <summary>
		/// Plays the clip times times, with interval seconds between the end of one and the next.
		/// </summary>
		public void PlayLoop(string path, int times, float interval)
		{
			// Stop first so that only one coroutine drives the source at a time.
			Stop();
			_clipPath = path;
			_playing = StartCoroutine(PlayTimes(path, times, interval));
		}

		private IEnumerator PlayTimes(string path, int times, float interval)
		{
			AudioClip clip = Resources.Load<AudioClip>(path);
			if (clip == null)
			{
				Debug.LogError("no sound " + path);
				yield break;
			}
			if (Delay > 0)
				yield return new WaitForSeconds(Delay);
			for (int i = 0; i < times; i++)
			{
				// Each repeat waits clip length plus interval. For example, a 2 s clip with
				// interval 0.5 and times 3 starts at 0, 2.5 and 5 s after Delay. When times is 0
				// or less, nothing plays.
				if (i > 0)
					yield return new WaitForSeconds(clip.length + interval);
				_source.clip = clip;
				_source.volume = Volume;
				_source.Play();
			}
		}

		public void Stop()
		{
			if (_playing != null)
				StopCoroutine(_playing);
			_playing = null;
			_clipPath = null;
			_source.Stop();
		}

		/// <summary>
		/// Stops every effect playing that clip.
		/// </summary>
		public static void CloseAudio(string path)
		{
			// Destroyed effects compare equal to null in Unity, so this drops them before any Stop
			// call.
			_effects.RemoveAll(e => e == null);
			foreach (PellaViaGame_SoundEffect effect in _effects)
			{
				if (effect._clipPath == path)
					effect.Stop();
			}
		}

		public static void CloseAllAudio()
		{
			_effects.RemoveAll(e => e == null);
			foreach (PellaViaGame_SoundEffect effect in _effects)
				effect.Stop();
		}
	}
}
