// The runner's controls in the endless run: swipes (TouchesGestures), tilt, keyboard, and the zones on the
// track that change them (controls swapped, slope guards, wind, slide, turbo off, speed and ramp zones).
using UnityEngine;
using Xunit;

public class ControlsTests : RunStage
{
	// A zone across the track a little ahead of the runner, met as the runner passes through it.
	T Zone<T>(float ahead, float depth = 2f) where T : MonoBehaviour
	{
		GameObject go = Place(typeof(T).Name);
		// z is taken from the runner's current position, so ahead is a distance along the track;
		// the 30-by-4 trigger spans the track whatever the runner's x.
		go.transform.position = new Vector3(0, 1, body.position.z + ahead);
		BoxCollider box = Add<BoxCollider>(go);
		box.isTrigger = true;
		box.size = new Vector3(30, 4, depth);
		return Add<T>(go);
	}

	void Ride(bool mobile = true)
	{
		Scene(mobile);
		// An acceleration of (0, -1, 0) holds the device level so tilt does not steer, and 1.2 s
		// of running gets past the start, before which tilt has no effect.
		Device.acceleration = new Vector3(0, -1, 0);
		Go();
		Host.Run(1.2f);
	}

	float Side() { return body.position.x; }

	[Fact]
	public void SwipeUpJumpsAndSwipeDownSlides()
	{
		Ride();
		Host.Swipe(ScreenAt(0.5f, 0.3f), ScreenAt(0.5f, 0.7f));
		// The jump lifts the runner above 1.5 within 0.2 s and is over 1.5 s later; the slide ends
		// within 1 s.
		Assert.True(fox.saltando);
		Host.Run(0.2f);
		Assert.True(body.position.y > 1.5f, "at " + body.position);
		Host.Run(1.5f);
		Assert.False(fox.saltando);
		Host.Swipe(ScreenAt(0.5f, 0.7f), ScreenAt(0.5f, 0.3f));
		Assert.True(fox.isDown);
		Host.Run(1f);
		Assert.False(fox.isDown);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void AFingerHeldStillAsksForBoostAndASmallMoveDoesNothing()
	{
		Ride();
		TouchesGestures touch = (TouchesGestures)GameObject.Find("ControlTactil").GetComponent(typeof(TouchesGestures));
		Device.Touch(TouchPhase.Began, ScreenAt(0.5f, 0.5f));
		Host.Frame();
		// Twenty frames with the finger still turn boostState on, and lifting the finger turns it
		// off.
		for (int i = 0; i < 20; i++) { Device.Touch(TouchPhase.Stationary, ScreenAt(0.5f, 0.5f)); Host.Frame(); }
		Assert.True(touch.boostState);
		Device.Touch(TouchPhase.Ended, ScreenAt(0.5f, 0.5f));
		Host.Frame();
		Assert.False(touch.boostState);
		// A move of only 40 pixels counts neither as a jump nor as a swipe.
		Host.Swipe(ScreenAt(0.5f, 0.5f), new Vector2(Screen.width * 0.5f, Screen.height * 0.5f + 40));
		Assert.False(touch.GetSaltoPressed_());
		Assert.False(fox.saltando);
	}

	[Fact]
	public void TiltingSteersOnlyAfterTheStartAndAnAirCurrentPushes()
	{
		Scene();
		Go();
		Device.acceleration = new Vector3(0.3f, -1, 0);
		Host.Run(0.8f);
		// Tilt during the start leaves x at 0 after 0.8 s; one more second moves it past 1.5.
		Assert.Equal(0, Side(), 2);
		Host.Run(1f);
		Assert.True(Side() > 1.5f, "at " + body.position);
		Device.acceleration = Vector3.zero;
		float x = Side();
		EnterCorrienteAire wind = Zone<EnterCorrienteAire>(2);
		wind.corriente = -3;
		// All three audio slots share one source, so any slot starting shows as playing.
		wind.audio1 = wind.audio2 = wind.audio3 = wind.gameObject.AddComponent<AudioSource>();
		Zone<EnterCorrienteAireOff>(22);
		Host.Run(0.5f);
		// Between the wind zone 2 ahead and its end 22 ahead, corriente -3 pushes a level runner
		// more than 0.5 toward negative x in 0.5 s; once past the end, x holds still.
		Assert.True(Side() < x - 0.5f, "at " + body.position);
		Assert.True(wind.audio1.isPlaying);
		Host.Run(1f);
		x = Side();
		Host.Run(0.5f);
		Assert.Equal(x, Side(), 2);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TheKeyboardSteersAndJumpsOffTheMobile()
	{
		Ride(mobile: false);
		// With mobile off, the Horizontal axis at -1 steers toward negative x and Fire3 jumps.
		Device.axes["Horizontal"] = -1;
		Host.Run(0.5f);
		Assert.True(Side() < -1, "at " + body.position);
		Device.ButtonDown("Fire3");
		Host.Frames(2);
		Assert.True(fox.saltando);
	}

	[Fact]
	public void AZoneSwapsTheControlsUntilItsEnd()
	{
		Ride();
		Zone<TriggerChangeControls>(2);
		Zone<TriggerChangeControlsOFF>(12);
		Host.Run(0.2f);
		Assert.True(fox.changeControls);
		GameObject sign = GameObject.FindWithTag("controlsChange");
		Assert.True(sign.activeSelf);
		// Inside the swap zone, a positive tilt steers toward negative x; after the end zone 12
		// ahead, the swap and the sign are off.
		Device.acceleration = new Vector3(0.3f, -1, 0);
		Host.Run(0.3f);
		Assert.True(Side() < -0.3f, "at " + body.position);
		Host.Run(0.5f);
		Assert.False(fox.changeControls);
		Assert.False(sign.activeSelf);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void SlopeGuardsHoldTheRiderFromTheEdgeWhileInside()
	{
		Ride();
		// The left guard runs 20 deep from 2 ahead and the right guard 4 deep from 26 ahead; while
		// invalidateLeft is set, a left tilt leaves x unchanged.
		Zone<leftSlopeSecurity>(2, 20);
		Zone<rightSlopeSecurity>(26, 4);
		Device.acceleration = new Vector3(-0.3f, -1, 0);
		Host.Run(0.2f);
		Assert.True(fox.invalidateLeft);
		float x = Side();
		Host.Run(0.3f);
		Assert.Equal(x, Side(), 2);
		Host.Run(0.4f);
		Assert.False(fox.invalidateLeft);
		Host.Run(0.35f);
		Assert.True(fox.invalidateRight);
		Host.Run(0.5f);
		Assert.False(fox.invalidateRight);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ASlideZoneKeepsTheRiderSlidingUntilItsEnd()
	{
		Ride();
		Zone<EntraDeslizMode>(2);
		Zone<EntraDeslizModeOFF>(12);
		Host.Run(0.2f);
		Assert.True(fox.deslizando);
		Host.Run(0.5f);
		Assert.False(fox.deslizando);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ASpeedZoneBoostsAndATurboOffZoneStopsItUntilTheEnd()
	{
		Ride();
		Zone<CambioVelocidad>(2);
		Zone<TurboOFF>(30);
		Host.Run(0.3f);
		Assert.True(fox.forceBoost);
		// The speed zone raises the speed to 34 with forced boost; the turbo-off zone 30 ahead
		// ends the boost and blocks it, and the speed settles back to 20.
		Assert.Equal(34f, fox.speed, 1);
		Host.Run(1f);
		Assert.False(fox.forceBoost);
		Assert.True(fox.invalidateBoost);
		Host.Run(1f);
		Assert.Equal(20f, fox.speed, 1);
		Zone<CambioVelocidad>(2);
		Zone<CambioVelocidadExit>(12);
		// The terminate zone 6 ahead clears the boost block, and the exit zone 12 ahead ends the
		// forced boost.
		Zone<TurboOFF_terminate>(6);
		Host.Run(0.4f);
		Assert.False(fox.invalidateBoost);
		Assert.True(fox.speed > 25);
		Host.Run(0.4f);
		Assert.False(fox.forceBoost);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ARampThrowsTheRiderHighAndAStopZoneTakesTheControls()
	{
		Ride();
		Zone<boostUnl>(2);
		Host.Run(0.2f);
		Assert.True(fox.saltando);
		Assert.True(global.rampa);
		Host.Run(0.3f);
		Assert.True(body.position.y > 3, "at " + body.position);
		Host.Run(2f);
		// The ramp jump raises the runner above 3 within 0.5 s, and 2 s later jumpSpeed is 8 and
		// jumping is allowed again.
		Assert.Equal(8f, fox.jumpSpeed);
		Assert.False(fox.invalidateSalto);
		Zone<_characterController>(2);
		Host.Run(0.2f);
		Assert.True(fox.invalidateControlls);
		Device.acceleration = new Vector3(0.3f, -1, 0);
		float x = Side();
		// Once the stop zone sets invalidateControlls, a tilt no longer changes x.
		Host.Run(0.5f);
		Assert.Equal(x, Side(), 2);
		Assert.Empty(Device.errors);
	}
}
