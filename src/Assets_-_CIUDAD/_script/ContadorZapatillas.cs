/*
 * Positions and fills a GUIText that shows the stage score. Start finds the StageScore tagged
 * ScoreLocal and scales the text's pixel offset by screen width over 320. It picks the 2x font and
 * material when that factor exceeds 1, then writes the score once through _Update.
 */
using UnityEngine;

[System.Serializable]
public class ContadorZapatillas : MonoBehaviour {

    public Font font1x;
    public Font font2x;
    public Material font1xmat;
    public Material font2xmat;
   
	private GUIText text ;
	private StageScore scoreLocal;
	private ScoreManagerGlobal scoreGlobal;
	
	// Use this for initialization
	public virtual void Start (){
		scoreLocal = (StageScore)GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore));
		text = ( GUIText ) transform.GetComponent(typeof(GUIText));
		
		// posicion del texto
		if (text) {
            // At 640 pixels wide the factor is 2, so an offset of 10 becomes 20; y is also scaled
            // by width, so both axes grow by the same factor.
            float x = text.pixelOffset.x * (Screen.width / 320f);
			Vector2 v = text.pixelOffset;
			v.x = x;
			text.pixelOffset = v;
			
			float y = text.pixelOffset.y * (Screen.width / 320f);
			Vector2 v2 = text.pixelOffset;
			v2.y = y;
			text.pixelOffset = v2;

            if (Screen.width / 320f > 1)
            {
                text.font = font2x;
                text.material = font2xmat;
            }
            else
            {
                text.font = font1x;
                text.material = font1xmat;
            }
				
			_Update();
		}
	}
	
	public virtual void _Update (){
		if (text) 
		{
			int curScore = scoreLocal.puntuacion;
			string textScore = null;
						
			textScore = string.Empty;
			// Pads to four digits: 7 becomes 0007 and 42 becomes 0042, while 12345 gets no zeros.
			if (curScore < 1000) textScore += '0';
			if (curScore < 100) textScore += '0';
			if (curScore < 10) textScore += '0';
			textScore += curScore;
			text.text = textScore;
		}
	}
}
