/*
 * Shows the combo count from the StageScore tagged ScoreLocal as two digit sprites. Start finds
 * and hides ten units sprites and ten tens sprites. updateNumbers then re-hides them all and
 * enables the one or two matching the current combo.
 */
using UnityEngine; 
[System.Serializable] 
public  class comboSprites  : MonoBehaviour
{
	public	Transform[]  unidades;
	public	Transform[]  decenas;

	private	StageScore  scoreLocal;

	public virtual  void Start ()
	{
		var  g = GameObject.FindWithTag("ScoreLocal");
		if (g)
		{
			scoreLocal = (StageScore)g.transform.GetComponent(typeof(StageScore));
		}
		var  i =  0;
		var  myz = "";
		unidades = new Transform[10];
		decenas = new Transform[10];
		for (i = 0; i < 10; i++)
		{
			// For example, i = 3 looks up "Unidades/Num_Combo03". All twenty children must exist,
			// or the next line fails.
			myz = "Unidades/Num_Combo0" + i;
			unidades[i] = transform.Find(myz);
			unidades[i].gameObject.active = false;
		}
		for (i = 0; i < 10; i++)
		{
			myz = "Decenas/Num_Combo0" + i;
			decenas[i] = transform.Find(myz);
			decenas[i].gameObject.active = false;
		}
	}

	public virtual  void updateNumbers (  )
	{
		var  i =  0;
		for (i = 0; i < 10; i++)
		{
			unidades[i].gameObject.active = false;
		}
		for (i = 0; i < 10; i++)
		{
			decenas[i].gameObject.active = false;
		}
		// This needs scoreLocal, which is set only if a ScoreLocal-tagged object existed at Start.
		float  numb =  scoreLocal.combo;
		var  unidad =  0;
		var  decena =  0;
		// For example, 47 gives units 7 and tens 4, and 5 gives units 5 with no tens sprite.
		// Values of 100 or more leave both digits at 0, so only the units 0 sprite shows.
		if (numb < 10)
		{
			unidad = (int)numb;
			decena = 0;
		}
		else
		{
			if (numb < 100)
			{
				unidad = (int)(numb % 10);
				decena = (int)(numb/10);
			}
		}
		if (decena > 0)
		{
			decenas[decena].gameObject.active = true;
		}
		unidades[unidad].gameObject.active = true;
	}

	public virtual  void Main (  )
	{
	}

}
