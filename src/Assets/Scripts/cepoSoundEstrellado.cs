/*
 * Picks this object's AudioSource clip from selectedCharacter on the object tagged ScoreGlobalUNL.
 * Value 2 selects clip2, and so on up to 6 and clip6.
 */
using UnityEngine; 
[System.Serializable] 
public  class cepoSoundEstrellado  : MonoBehaviour
{
	public	AudioClip  clip2;
	public	AudioClip  clip3;
	public	AudioClip  clip4;
	public	AudioClip  clip5;
	public	AudioClip  clip6;

	private	scoreGlobalUNL  globalScoreUNL;

	public virtual  void Start ()
	{
		var  g = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (g)
		{
			globalScoreUNL = (scoreGlobalUNL)g.GetComponent(typeof(scoreGlobalUNL));
			var  myc =  globalScoreUNL.selectedCharacter;
			// With any other value, or with no tagged object, the clip set in the scene is kept.
			if (myc == 2)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = clip2;
			}
			if (myc == 3)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = clip3;
			}
			if (myc == 4)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = clip4;
			}
			if (myc == 5)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = clip5;
			}
			if (myc == 6)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = clip6;
			}
		}
	}

	public virtual  void Main (  )
	{
	}

}
