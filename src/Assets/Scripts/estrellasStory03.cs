/*
 * If an object tagged ScoreManager exists, sums the stars of scenes 21 to 30 and writes the total,
 * padded to two digits, over 50 into this object's TextMesh.
 */
using UnityEngine; 
using UnityScript.Lang; 
[System.Serializable] 
public  class estrellasStory03  : MonoBehaviour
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
			stars3 = manager.scene21Estrellas+manager.scene22Estrellas+manager.scene23Estrellas+manager.scene24Estrellas+manager.scene25Estrellas+manager.scene26Estrellas+manager.scene27Estrellas+manager.scene28Estrellas+manager.scene29Estrellas+manager.scene30Estrellas;
			textM = (TextMesh)transform.GetComponent(typeof(TextMesh));
			var  amtSt = stars3.ToString();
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
