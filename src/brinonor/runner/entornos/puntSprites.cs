/*
 * Shows the local score's puntuacion as four digits, with one active child digit object per place.
 * Start finds the StageScore by tag and fills and hides ten digit objects for each of units, tens,
 * hundreds and thousands. It then calls updateNumbers once to draw the starting value. Each later
 * call hides every digit before showing the new ones.
 */
using UnityEngine;

[System.Serializable]
public class puntSprites : MonoBehaviour
{
	public Transform[] unidades;
	public Transform[] decenas;
	public Transform[] centenas;
	public Transform[] millares;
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
		millares = new Transform[10];

		
		for(i = 0; i < 10; i ++)
		{
			// Child names run Num_Punto00 through Num_Punto09 under each place's parent object.
			temp = "Unidades/Num_Punto0" + i ;
			unidades[i] = transform.Find(temp);
			unidades[i].gameObject.active = false;
		}		

		for(i = 0; i < 10; i ++)
		{
			temp = "Decenas/Num_Punto0" + i ;
			decenas[i] = transform.Find(temp);
			decenas[i].gameObject.active = false;
		}	
		
		for(i = 0; i < 10; i ++)
		{
			temp = "Centenas/Num_Punto0" + i ;
			centenas[i] = transform.Find(temp);
			centenas[i].gameObject.active = false;
		}	
		
		for(i = 0; i < 10; i ++)
		{
			temp = "Millares/Num_Punto0" + i ;
			millares[i] = transform.Find(temp);
			millares[i].gameObject.active = false;
		}	
		
		updateNumbers();
		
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
		for( i = 0; i < 10; i++)
			millares[i].gameObject.active = false;
		
		int num = scoreLocal.puntuacion;
		int u = 0;
		int d = 0;
		int c = 0; 						
		int mil = 0; 						
						
		// Places above the value's length stay at 0, so 7 shows as 0007; values of 10000 or more
		// match no branch and show 0000.
		if(num < 10) 		
		{			
			c = 0;
			d = 0;
			u = num;
		}		
		else if(num < 100)		
		{				
			c = 0;
			d = num / 10;
			u = num % 10;
		}
		else if(num < 1000)		
		{			
			c = num / 100;
			num -= c*100;
			d = num /10;
			u = num % 10;
		}
		else if( num < 10000)
		{
			// Example: 4372 gives mil 4, the remaining 372 gives c 3, and the remaining 72 gives d
			// 7 and u 2.
			mil = num / 1000;
			num -= mil*1000;
			c = num / 100;
			num -= c*100;
			d = num /10;
			u = num % 10;
		}		
			
		millares[mil].gameObject.active = true;		
		centenas[c].gameObject.active = true;		
		decenas[d].gameObject.active = true;		
		unidades[u].gameObject.active = true;
	}
	
	
	
}
