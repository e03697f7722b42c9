/*
 * Rescales a GUIText's pixel offset to the screen width relative to 320 pixels and picks a font
 * and material sized for it.
 */
using UnityEngine;

[System.Serializable]
public class ZapaScoreScene : MonoBehaviour
{
	public Font font1x;
	public Font font2x;
	public Material font1xmat;
	public Material font2xmat;
	private GUIText text;
	
	public void Start ()
	{
		text = transform.GetComponent(typeof(GUIText)) as GUIText;
		
		if(text)
		{
			Vector2 offset = text.pixelOffset;
			// The offset is a struct, so each axis is changed on a copy and written back. At width
			// 640 the factor is 2.0, so (10, 5) becomes (20, 10).
			offset.x = text.pixelOffset.x*(Screen.width/320f);
			text.pixelOffset = offset;
			offset = text.pixelOffset;
			offset.y = text.pixelOffset.y*(Screen.width/320f);
			text.pixelOffset = offset;
			
			// Uses integer division: 640/320 = 2 chooses font2x, while 480/320 = 1 keeps font1x
			// even though the offset was scaled by 1.5.
			if(Screen.width/320 > 1)
			{
				text.font = font2x;
				text.material = font2xmat;
			}
			else
			{
				text.font = font1x;
				text.material = font1xmat;
			}
		}

	}

}
