using UnityEngine;

public class FramesPerSecond : MonoBehaviour
{
  //How often should the number update?
  public float updateInterval = 0.5f;
  
  //private float
  private float accum ; //FPS accumulated over the interval
  private int frames ; //Frames drawn over the interval
  private float timeleft; //Left time for current interval
  
  
  public void Start()
  {
    timeleft = updateInterval;
  }
   
  // Update is called once per frame
  public void Update () {
    timeleft -= Time.deltaTime;
    // deltaTime is scaled by timeScale, so timeScale/deltaTime equals 1/unscaled delta. The
    // readout is real frames per second during slow motion.
    accum += Time.timeScale / Time.deltaTime;
    ++frames;
  
    if (timeleft > 0)
        return;
      //Interval ended - print the value and start new interval
      print (""+(accum / frames).ToString("f2"));  
    // The interval counts down in scaled time. At 60 fps over 0.5 s, 30 samples average to 60.00.
    timeleft = updateInterval;
    accum = 0.0F;
    frames = 0;
  }
}
