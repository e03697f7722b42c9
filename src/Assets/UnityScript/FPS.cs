/*
 * Shows the average frames per second in a `GUIText`, refreshed every `updateInterval` seconds,
 * with the text offset scaled to the screen width relative to 320 pixels.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FPS()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
		// Both offsets scale by width/320: at 640 wide, (10,20) becomes (20,40).
		float num = guiText.pixelOffset.x * ((float)Screen.width / 320f);
		Vector2 num2 = guiText.pixelOffset;
		num2.x = num;
		guiText.pixelOffset = num2;
		float num4 = guiText.pixelOffset.y * ((float)Screen.width / 320f);
		Vector2 vector2 = guiText.pixelOffset;
		vector2.y = num4;
		guiText.pixelOffset = vector2;
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds `timeScale/deltaTime`: a 0.02 s frame at scale 1 adds 50, and the window
		// average divides the total by `frames`.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		// When the window ends, the average is shown to two decimals and the counters restart.
		if (!(timeleft > 0f))
		{
			guiText.text = RuntimeServices.op_Addition(string.Empty, (accum / (float)frames).ToString("f2"));
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}
