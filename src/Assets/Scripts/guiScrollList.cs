/*
 * Each frame copies the accelerometer axes into public fields and logs them with atan(x /
 * √(y²+z²)).
 */
using UnityEngine;

[System.Serializable]
public class gyroTest : MonoBehaviour {
public float accX;
	public float accY;
	public float accZ;
	
		public void Update () {
		accX = Input.acceleration.x;
		accY = Input.acceleration.y;
		accZ = Input.acceleration.z;

		print(Input.acceleration);

		print(Mathf.Atan((accX)/(Mathf.Sqrt(accY*accY + accZ*accZ))));
	}
}
