// Small working replacement for iTween's MoveTo and ScaleTo, written from TutorController's calls.
using System.Linq;
using UnityEngine;

/// <summary>
/// Moves an object to a world position, or scales it to a local scale, in a straight line over the
/// given seconds. A new tween of the same kind on an object replaces the earlier one.
/// </summary>
public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) { Tween(target, false, position, time); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Tween(target, true, scale, time); }

	static void Tween(GameObject target, bool scale, Vector3 to, float time)
	{
		iTween tween = target.GetComponents<iTween>().FirstOrDefault(t => t.scale == scale) ?? target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.position;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 value = Vector3.Lerp(from, to, elapsed / time);
		if (scale) transform.localScale = value;
		else transform.position = value;
		enabled = elapsed < time;
	}
}
