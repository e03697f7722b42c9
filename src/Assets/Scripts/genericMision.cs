/*
 * Holds one mission's number, state, completion count and difficulty, and builds the text keys for
 * its state and completion count from a mission index.
 */
using UnityEngine;

[System.Serializable]
public class genericMision  {
	public int num;
	public int estado; //0-no iniciado. 1-En proceso. 2-terminado
	public int numCompletado;
	public string estadoKey;
	public string numCompletadoKey;
	public int dificult;
	// Use this for initialization
	public genericMision () {
	
	}
	
	public virtual void setkeyEstado(int i){

		estadoKey = string.Concat("M","0");
		// Indexes below 10 get a leading zero so keys keep two digits: 3 gives M03estado, 12 gives
		// M12estado.
		if (i>=10) estadoKey = string.Concat("M","");

		estadoKey = string.Concat(estadoKey,i);
		estadoKey = string.Concat(estadoKey,"estado");

	}

	public virtual void setkeyNumCompletado(int i){
		numCompletadoKey = string.Concat("M","0");
		if (i>=10) numCompletadoKey = string.Concat("M","");
		
		numCompletadoKey = string.Concat(numCompletadoKey,i);
		numCompletadoKey = string.Concat(numCompletadoKey,"numCompletado");
	}



}
