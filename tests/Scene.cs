// Builds each test's scene on the engine stand-in and drives its frames, as example/ does.
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene()
	{
		// Each test starts with an empty object list, no touches and a deleted preferences file,
		// so stored keys such as tutor completion never carry over between tests. This static
		// state is shared, which is why parallel test runs are turned off.
		PlayerLoop.Reset();
		Input.touches = new Touch[0];
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "scene-tests-playerprefs.txt");
		File.Delete(PlayerPrefs.path);
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		return o.AddComponent<T>();
	}

	protected static void Frames(float seconds = 0.02f)
	{
		// Time moves in 20 ms frames, with the count rounded: 1.1 seconds is 55 frames, and the
		// default is one frame.
		for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--) PlayerLoop.Frame(0.02f);
	}

	protected static void Press(params KeyCode[] keys)
	{
		Input.keys.UnionWith(keys);
		// The extra frame after release lets the code see the keys go up.
		Frames();
		Input.keys.Clear();
		Frames();
	}

	protected static void Click()
	{
		Input.mouseButton = true;
		Frames();
		Input.mouseButton = false;
		Frames();
	}

	protected static void Touch(TouchPhase phase, params Vector2[] positions)
	{
		Touch[] touches = new Touch[positions.Length];
		for (int i = 0; i < touches.Length; i++)
		{
			// A finger with no earlier touch at its index gets a zero delta.
			Vector2 last = i < Input.touches.Length ? Input.touches[i].position : positions[i];
			touches[i] = new Touch { position = positions[i], deltaPosition = positions[i] - last, phase = phase };
		}
		Input.touches = touches;
		Frames();
		// Clearing the touches after the Ended frame means the next gesture starts with none.
		if (phase == TouchPhase.Ended) Input.touches = new Touch[0];
	}

	protected static bool Alive(Component c) => PlayerLoop.objects.Contains(c.gameObject);

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Xunit.Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");
	}
}
