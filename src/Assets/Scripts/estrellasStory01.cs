/*
 * If an object tagged ScoreManager exists, sums the stars of scenes 01 to 10 and writes the total,
 * padded to two digits, over 50 into this object's TextMesh.
 */
using UnityEngine; 
using UnityScript.Lang; 
[System.Serializable] 
public  class estrellasStory01  : MonoBehaviour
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
			stars1 = manager.scene01Estrellas+manager.scene02Estrellas+manager.scene03Estrellas+manager.scene04Estrellas+manager.scene05Estrellas+manager.scene06Estrellas+manager.scene07Estrellas+manager.scene08Estrellas+manager.scene09Estrellas+manager.scene10Estrellas;
			textM = (TextMesh)transform.GetComponent(typeof(TextMesh));
			var  amtSt = stars1.ToString();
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
