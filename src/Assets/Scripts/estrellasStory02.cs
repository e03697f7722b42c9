/*
 * If an object tagged ScoreManager exists, sums the stars of scenes 11 to 20 and writes the total,
 * padded to two digits, over 50 into this object's TextMesh.
 */
using UnityEngine; 
using UnityScript.Lang; 
[System.Serializable] 
public  class estrellasStory02  : MonoBehaviour
{
	private	int  stars1;
	private	int  stars2;
	private	int  stars3;
	private	TextMesh  textM;
	private	bool  isGlobal;

	public virtual  void Start ()
	{
		var  objectm = GameObject.FindWithTag("ScoreManager");
		if (objectm)
		{
			isGlobal = true;
			var  manager = (ScoreManagerGlobal)objectm.transform.GetComponent(typeof(ScoreManagerGlobal));
			stars2 = manager.scene11Estrellas+manager.scene12Estrellas+manager.scene13Estrellas+manager.scene14Estrellas+manager.scene15Estrellas+manager.scene16Estrellas+manager.scene17Estrellas+manager.scene18Estrellas+manager.scene19Estrellas+manager.scene20Estrellas;
			textM = (TextMesh)transform.GetComponent(typeof(TextMesh));
			var  amtSt = stars2.ToString();
			// For example, a total of 7 becomes "07/50", while 23 stays "23/50".
			if (amtSt.Length == 1)
			{
				amtSt = "0" + amtSt;
			}
			textM.text = amtSt+"/50";
		}
	}

	public virtual  void Main (  )
	{
	}

}
