/*
 * Checks the scenery components in whole 20 ms frames: the weather overlay's material and
 * scrolling, and wheels wrapped in containers and turned by the distance driven. It also checks
 * steering tilt on children named with rotatechild, the camera's drag turning, pinch zoom and
 * reset under faked touches, and the playing and stopping of animations below a scenery root.
 * Camera() builds the shared camera rig, at 30 degrees yaw, that the last three tests use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
	[Fact]
	public void WeatherTakesItsTypesMaterialAndScrollsItsOffsetEachFrame()
	{
		LinkageManager linkage = Add<LinkageManager>("Linkage");
		linkage.textures = new LinkageManager.Textures { weather0 = new Material(), weather1 = new Material(), weather2 = new Material(), weather3 = new Material() };
		Renderer weather = Add<Renderer>("Weather");
		weather.sharedMaterial = new Material();
		// Type 2 must select weather2 from the linkage textures.
		weather.gameObject.AddComponent<WeatherOverlayController>().weatherType = 2;
		Frames();
		Assert.Same(linkage.textures.weather2, weather.sharedMaterial);
		Assert.True(weather.enabled);
		Vector2 offset = weather.sharedMaterial.GetTextureOffset("_MainTex");
		Frames();
		Vector2 step = weather.sharedMaterial.GetTextureOffset("_MainTex") - offset;
		// One 20 ms frame moves the offset by 0.02 in x and 0.002 in y, which is 1 and 0.1 per
		// second.
		Assert.Equal(0.02f, step.x, 4);
		Assert.Equal(0.002f, step.y, 4);
	}

	[Fact]
	public void WheelsAreWrappedAndTurnAHundredDegreesPerUnitDriven()
	{
		GameObject car = new GameObject("Car");
		WheelController right = Add<WheelController>("Right", car.transform);
		WheelController left = Add<WheelController>("Left", car.transform);
		right.transform.localPosition = new Vector3(1, 0, 1.5f);
		left.transform.localPosition = new Vector3(-1, 0, 1.5f);
		left.leftwheel = true;
		Frames();
		// After one frame each wheel sits in a new parent named after it plus "_container", placed
		// under the car at the wheel's old local position.
		Assert.Equal("Right_container", right.transform.parent.name);
		Assert.Same(car.transform, right.transform.parent.parent);
		Near(new Vector3(1, 0, 1.5f), right.transform.parent.localPosition);
		Assert.Equal(0, right.transform.localEulerAngles.y, 2);
		car.transform.position = new Vector3(0, 0, 1);
		Frames();
		// Moving the car 1 unit along z turns the right wheel to 100 degrees. The left wheel,
		// flagged leftwheel, goes to 260, which is minus 100.
		Assert.Equal(100, right.transform.localEulerAngles.y, 2);
		Assert.Equal(260, left.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void SteeringTiltsEveryNamedTargetAgainstTheTurn()
	{
		SteerController steer = Add<SteerController>("Car");
		// Each name carries a rotatechild axis and factor. The mirror is nested under the body and
		// must be found too.
		GameObject body = new GameObject("Body;rotatechild:z:2");
		body.transform.parent = steer.transform;
		GameObject mirror = new GameObject("Mirror;shine;rotatechild:x:3");
		mirror.transform.parent = body.transform;
		// From -52 degrees the yaw passes 0 between the two readings of one sample pair.
		for (int i = 0; i < 100; i++)
		{
			steer.transform.localEulerAngles = new Vector3(0, i - 52, 0);
			Frames();
			Assert.InRange(steer.delta.c, -10f, 0f);
		}
		Assert.Equal(new[] { body, mirror }, steer.motionTargets.Select(t => t.target));
		Assert.True(steer.delta.c < 0);
		// After the run, delta.d must be within 5 percent of delta.c.
		Assert.InRange(steer.delta.d, steer.delta.c * 1.05f, steer.delta.c * 0.95f);
		// Each target's angle on its named axis equals minus delta.d times the factor in its name.
		Assert.Equal(-steer.delta.d * 2, body.transform.localEulerAngles.z, 2);
		Assert.Equal(-steer.delta.d * 3, mirror.transform.localEulerAngles.x, 2);
	}

	static SceneryCameraController Camera()
	{
		SceneryCameraController controller = Add<SceneryCameraController>("Scenery_Camera");
		controller.targetCamera = controller.gameObject.AddComponent<Camera>();
		controller.gameObject.AddComponent<AudioSource>();
		controller.transform.localEulerAngles = new Vector3(0, 30, 0);
		return controller;
	}

	[Fact]
	public void CameraTurnsWithADragUpToItsLimitAndZoomsWithAPinch()
	{
		SceneryCameraController controller = Camera();
		Frames();
		Touch(TouchPhase.Began, new Vector2(500, 400));
		Touch(TouchPhase.Moved, new Vector2(505, 400));
		// A 5-pixel drag turns the yaw from 30 to 354. Ten more pixels only reach 350, the turn
		// limit.
		Assert.Equal(354, controller.transform.eulerAngles.y, 2);
		Touch(TouchPhase.Moved, new Vector2(515, 400));
		Assert.Equal(350, controller.transform.eulerAngles.y, 2);
		Touch(TouchPhase.Ended, new Vector2(515, 400));
		Frames();
		Touch(TouchPhase.Began, new Vector2(400, 400), new Vector2(600, 400));
		Touch(TouchPhase.Moved, new Vector2(380, 400), new Vector2(620, 400));
		// Spreading two fingers from 200 to 240 pixels apart lowers the field of view from 60 to
		// 55.2.
		Assert.Equal(55.2f, controller.targetCamera.fieldOfView, 2);
		for (int i = 1; i < 20; i++) Touch(TouchPhase.Moved, new Vector2(380 - 20 * i, 400), new Vector2(620 + 20 * i, 400));
		// Further spreading stops at minZoom, and the pinch leaves the yaw at 350.
		Assert.Equal(controller.minZoom, controller.targetCamera.fieldOfView);
		Assert.Equal(350, controller.transform.eulerAngles.y, 2);
		controller.ResetToStartPosition();
		Assert.Equal(30, controller.transform.eulerAngles.y, 2);
		Touch(TouchPhase.Ended, new Vector2(400, 400));
		Frames();
		Touch(TouchPhase.Began, new Vector2(500, 400));
		Touch(TouchPhase.Moved, new Vector2(505, 400));
		// A new drag after the reset again gives 354, so dragging starts from the reset yaw.
		Assert.Equal(354, controller.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void CameraIgnoresATouchThatBeganOutsideIt()
	{
		SceneryCameraController controller = Camera();
		Frames();
		// Both fingers begin at x 2000 or beyond, outside the camera. Neither this pinch nor the
		// later one-finger move may change the camera.
		Touch(TouchPhase.Began, new Vector2(2000, 400), new Vector2(2200, 400));
		Touch(TouchPhase.Moved, new Vector2(1900, 400), new Vector2(2300, 400));
		Assert.Equal(60, controller.targetCamera.fieldOfView);
		Touch(TouchPhase.Moved, new Vector2(1000, 400));
		Assert.Equal(30, controller.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void SceneryPlaysAndStopsTheAnimationsBelowIt()
	{
		SceneryCameraController controller = Camera();
		SceneryAnimationController scenery = Add<SceneryAnimationController>("Scenery");
		Animation own = scenery.gameObject.AddComponent<Animation>();
		Animation car = Add<Animation>("Car", scenery.transform);
		Animation wheel = Add<Animation>("Wheel", Add<WheelController>("Axle", car.transform).transform);
		Frames();
		// The root's own animation is left out of the list, and the one under the wheel is kept.
		Assert.Equal(new[] { car, wheel }, scenery.animationList);
		controller.transform.localEulerAngles = new Vector3(0, 80, 0);
		car.time = 1;
		scenery.PlayAllAnimation();
		// Playing resets the camera to its 30 degree start, rewinds each listed animation to 0 and
		// plays the question speech from the camera's AudioSource.
		Assert.Equal(30, controller.transform.eulerAngles.y, 2);
		Assert.All(scenery.animationList, a => Assert.True(a.isPlaying && a.time == 0));
		Assert.False(own.isPlaying);
		Assert.True(scenery.questionSpeach.isPlaying);
		Assert.Same(controller.GetComponent<AudioSource>(), scenery.questionSpeach);
		scenery.StopAllAnimations();
		Assert.All(scenery.animationList, a => Assert.False(a.isPlaying));
	}
}
