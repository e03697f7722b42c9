/*
 * Shows the local score's combo times ten as three digits by turning on one child digit object per
 * place. Start finds the StageScore by tag, then collects ten digit objects for each of units,
 * tens and hundreds and hides them all, so it must run before updateNumbers. updateNumbers hides
 * every digit, splits the value into places and shows one object per place.
 */
using UnityEngine;

[System.Serializable]
public class plusSprites : MonoBehaviour
{
	public Transform[] unidades;
	public Transform[] decenas;
	public Transform[] centenas;
	StageScore scoreLocal;
	
	public void Start()
	{
		GameObject scoreLocalObj = GameObject.FindWithTag("ScoreLocal");
		
		if(scoreLocalObj)
			scoreLocal = scoreLocalObj.transform.GetComponent<StageScore>();
			
		int i = 0;
		string temp;

		unidades = new Transform[10];
		decenas = new Transform[10];
		centenas = new Transform[10];
		
		for(i = 0; i < 10; i ++)
		{
			temp = "Unidades/Num_ComboS0" + i ;
			unidades[i] = transform.Find(temp);
			unidades[i].gameObject.active = false;
		}		

		for(i = 0; i < 10; i ++)
		{
			temp = "Decenas/Num_ComboS0" + i ;
			decenas[i] = transform.Find(temp);
			decenas[i].gameObject.active = false;
		}	
		
		for(i = 0; i < 10; i ++)
		{
			temp = "Centenas/Num_ComboS0" + i ;
			centenas[i] = transform.Find(temp);
			centenas[i].gameObject.active = false;
		}	
	}
	
	public void updateNumbers()
	{		
		int i = 0;
				
		for(i = 0; i < 10; i++)
			unidades[i].gameObject.active = false;
		for( i = 0; i < 10; i++)
			decenas[i].gameObject.active = false;
		for( i = 0; i < 10; i++)
			centenas[i].gameObject.active = false;		
		
		// Example: num 25 gives c 0, d 2, u 5, and 25.7 also shows 025 because each digit is
		// truncated; values of 1000 or more match no branch and show 000.
		float num = scoreLocal.combo*10;
		int u = 0;
		int d = 0;
		int c = 0; 						
						
		if(num < 10) 		
		{			
			c = 0;
			d = 0;
			u = (int)num;
		}		
		else if(num < 100)		
		{				
			c = 0;
			d = (int)(num / 10);
			u = (int)(num % 10);
		}
		else if(num < 1000)		
		{			
			c = (int)(num / 100);
			num -= c*100;
			d = (int)(num /10);
			u = (int)(num % 10);
		}
			
		centenas[c].gameObject.active = true;		
		decenas[d].gameObject.active = true;		
		unidades[u].gameObject.active = true;
	}
	
}
