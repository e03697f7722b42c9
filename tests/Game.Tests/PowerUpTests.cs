using UnityEngine;
using Xunit;

public class PowerUpTests : RunStage
{
	// A power-up on the track: its trigger with two renderers, under the track piece that holds it.
	T PowerUp<T>(Vector3 at) where T : MonoBehaviour
	{
		GameObject track = Place("track");
		GameObject holder = Place("holder", "PowerUp", track);
		GameObject pu = Box(typeof(T).Name, at, holder);
		Add<AudioSource>(pu);
		Box("PierdeCombo", at + new Vector3(0, 0, 3), pu);
		T t = pu.AddComponent<T>();
		Renderer r1 = Add<MeshRenderer>(Place("r1", null, pu)), r2 = Add<MeshRenderer>(Place("r2", null, pu));
		foreach (string f in new[] { "render1", "render2" })
			typeof(T).GetField(f).SetValue(t, f == "render1" ? r1 : r2);
		return t;
	}

	// A HUD button of a single-use power-up, in front of the GUI camera, and the slots it may take.
	Vector2 HudButton(out Collider button, float x)
	{
		button = Box("button", new Vector3(x, 0, 5)).collider;
		for (int i = 1; i <= 3; i++) { GameObject s = Place("slot0" + i); Add<slot>(s); s.transform.position = new Vector3(i, -3, 5); }
		return Host.ScreenPoint(GameObject.FindWithTag("GUICam").camera, new Vector3(x, 0, 5));
	}

	[Fact]
	public void TheStoryMagnetPullsNearShoesForItsSeconds()
	{
		FoxfRunner runner = StoryFox();
		runner.speed = 15;
		Iman magnet = PowerUp<Iman>(new Vector3(0, 0, 5));
		GameObject shoes = Place("Zapatillas");
		GameObject near = Place("near", null, shoes), far = Place("far", null, shoes);
		Place("PierdeCombo", null, near);
		Place("PierdeCombo", null, far);
		near.transform.position = new Vector3(3, 0, 10);
		far.transform.position = new Vector3(0, 0, 40);
		Host.Frame();
		MoveTo(magnet.gameObject);
		Assert.True(runner.isIman);
		Assert.True(GameObject.FindWithTag("ImanFox").activeSelf);
		Assert.False(magnet.render1.enabled);
		Host.Run(0.5f);
		Assert.True(Vector3.Distance(near.transform.position, node.transform.position) < 3);
		Assert.Equal(40, far.transform.position.z);
		Host.Run(10f);
		Assert.False(runner.isIman);
		Assert.False(magnet.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheEndlessMagnetPullsVisibleCoinsForTheTimeOfItsStoreLevel()
	{
		Global("numImanPU", "3");
		FoxfRunnerUnl runner = EndlessFox();
		runner.speed = 15;
		ImanUNL magnet = PowerUp<ImanUNL>(new Vector3(0, 0, 5));
		GameObject coin = Place("Coin", "coin");
		coin.transform.position = new Vector3(4, 0, 12);
		GameObject render = Place("CoinRender", null, coin);
		coinsRender shown = Add<coinsRender>(Place("coin", null, render));
		Add<rotateCoin>(shown.gameObject);
		GameObject trigger = Box("trigger", coin.transform.position, coin);
		Add<AudioSource>(trigger);
		Add<Coins>(trigger).zapaP = Place("particles", null, coin);
		Host.Frame();
		Assert.Equal("coin", coin.tag);
		Quaternion turned = shown.transform.rotation;
		shown.OnBecameVisible();
		Assert.Equal("coinsVis", coin.tag);
		MoveTo(magnet.gameObject);
		Assert.True(runner.isIman);
		Assert.True(gen.GetComponent<ColocaPowerUP>().getLastPowerUp);
		Host.Run(1f);
		Assert.Equal(1, coins.coins);
		Assert.NotEqual(turned, shown.transform.rotation);
		Host.Run(18.5f);
		Assert.True(runner.isIman);
		Host.Run(2f);
		Assert.False(runner.isIman);
		NoErrors();
	}

	[Fact]
	public void AnEndlessPowerUpNotBoughtInTheStoreIsNotOnTheTrack()
	{
		Global();
		EndlessFox();
		ImanUNL magnet = PowerUp<ImanUNL>(new Vector3(0, 0, 5));
		fantasmaPU ghost = PowerUp<fantasmaPU>(new Vector3(0, 0, 5));
		turboUnl turbo = PowerUp<turboUnl>(new Vector3(0, 0, 5));
		Host.Frame();
		Assert.False(magnet.transform.parent.gameObject.activeSelf);
		Assert.False(ghost.transform.parent.gameObject.activeSelf);
		Assert.False(turbo.transform.parent.gameObject.activeSelf);
	}
}
