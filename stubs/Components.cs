// Plain stand-in for Unity's camera, renderer, material, animation and audio components: they keep the state a person would see and tell it in ToString().
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The whole screen.</summary>
		public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
		public override string ToString() => $"Camera fov {fieldOfView:0.##}";
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public bool castShadows, receiveShadows, enabled;
		public override string ToString() => $"Renderer {(enabled ? "on" : "off")} {sharedMaterial}";
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { scales[name] = scale; }
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero;
		public override string ToString() => $"Material {name}" + string.Concat(offsets.Select(o => $" {o.Key} offset {o.Value}")) + string.Concat(scales.Select(s => $" scale {s.Value}"));
	}

	/// <summary>
	/// Plays the plain clip the scene sets: local poses (position, Euler angles) at the given times,
	/// linearly interpolated and held at the last key.
	/// </summary>
	public class Animation : Behaviour
	{
		public float[] times = new float[0];
		public Vector3[] positions, angles;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0; }
		public void Rewind() { time = 0; }

		internal override void Step()
		{
			if (!isPlaying || times.Length == 0) return;
			time += Time.deltaTime;
			int key = Array.FindLastIndex(times, t => t <= time), next = Math.Min(key + 1, times.Length - 1);
			float f = next > key ? (time - times[key]) / (times[next] - times[key]) : 0;
			transform.localPosition = Vector3.Lerp(positions[key], positions[next], f);
			transform.localEulerAngles = Vector3.Lerp(angles[key], angles[next], f);
		}

		public override string ToString() => $"Animation {(isPlaying ? "playing" : "stopped")} at {time:0.##} s";
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>Plays from the start.</summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public override string ToString() => $"AudioSource {(isPlaying ? "playing" : "stopped")}";
	}
}
