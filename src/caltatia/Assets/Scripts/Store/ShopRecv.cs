/*
 * Applies the rewards for a successful billing result. The result string is split by
 * AndroidMM.StringSplit, which gives the product id in element 0, the status in element 1 and an
 * order key in element 2. For a known product id, the handler changes the score object's counters
 * or unlock flags and saves them. Products 1006 to 1008 set pack flags to 2, and the pack tiles
 * read those flags to show their owned views. The handler then stores AndroidMM.fHP and removes
 * the order.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ShopRecv : MonoBehaviour
{
	public virtual void OnBillingResult(string result)
	{
		string prefix = null;
		prefix = "[{0}]";
		Debug.Log("WindowRecv:" + result);
		string[] temp = AndroidMM.StringSplit(result);
		// Any status other than "1" returns before any reward is given or any order is removed.
		if (!"1".Equals(temp[1]))
		{
			return;
		}
		Debug.Log("purchased product: " + temp[0]);
		scoreGlobalUNL globalScoreUNL = null;
		GameObject gScoreObj = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// With no tagged score object, the method returns and the order is not removed.
		if ((bool)gScoreObj)
		{
			globalScoreUNL = (scoreGlobalUNL)gScoreObj.GetComponent(typeof(scoreGlobalUNL));
		}
		else
		{
			return;
		}
		// Each id is accepted bare or in brackets. For example, "[1003]" equals
		// string.Format("[{0}]", "1003"), and that id adds 60000 coins. The checks are separate
		// ifs, but any one id matches at most one of them.
		if (temp[0].Equals("1001") || temp[0].Equals(string.Format(prefix, "1001")))
		{
			Debug.Log("he comprado product01");
			globalScoreUNL.totalCoins += 5000;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1002") || temp[0].Equals(string.Format(prefix, "1002")))
		{
			Debug.Log("he comprado product02");
			globalScoreUNL.totalCoins += 20000;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1003") || temp[0].Equals(string.Format(prefix, "1003")))
		{
			Debug.Log("he comprado product03");
			globalScoreUNL.totalCoins += 60000;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1004") || temp[0].Equals(string.Format(prefix, "1004")))
		{
			Debug.Log("he comprado product04");
			globalScoreUNL.totalCoins += 100000;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1005") || temp[0].Equals(string.Format(prefix, "1005")))
		{
			Debug.Log("he comprado product05");
			// Product 1005 sets its flags to fixed values, so a repeated delivery changes nothing
			// further, unlike the coin and power-up products, which add to their totals.
			globalScoreUNL.doubleCoin = 2;
			globalScoreUNL.isInApp = 1;
			globalScoreUNL.bike05 = 1;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1006") || temp[0].Equals(string.Format(prefix, "1006")))
		{
			Debug.Log("he comprado product06");
			globalScoreUNL.packPremium = 2;
			globalScoreUNL.isInApp = 1;
			globalScoreUNL.character02 = 1;
			globalScoreUNL.character03 = 1;
			globalScoreUNL.character04 = 1;
			globalScoreUNL.character05 = 1;
			globalScoreUNL.bike02 = 1;
			globalScoreUNL.bike03 = 1;
			globalScoreUNL.bike04 = 1;
			globalScoreUNL.bike05 = 1;
			globalScoreUNL.bike06 = 1;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1007") || temp[0].Equals(string.Format(prefix, "1007")))
		{
			Debug.Log("he comprado product07");
			globalScoreUNL.packPower = 2;
			globalScoreUNL.isInApp = 1;
			globalScoreUNL.numBoost01PU += 10;
			globalScoreUNL.numBoost02PU += 10;
			globalScoreUNL.numextraLifePU += 10;
			globalScoreUNL.writeToDisk();
		}
		if (temp[0].Equals("1008") || temp[0].Equals(string.Format(prefix, "1008")))
		{
			Debug.Log("he comprado product08");
			globalScoreUNL.packStarter = 2;
			globalScoreUNL.isInApp = 1;
			globalScoreUNL.character04 = 1;
			globalScoreUNL.character05 = 1;
			globalScoreUNL.custom02 = 1;
			globalScoreUNL.totalCoins += 2000;
			globalScoreUNL.numBoost01PU += 2;
			globalScoreUNL.numBoost02PU += 2;
			globalScoreUNL.numextraLifePU += 2;
			globalScoreUNL.bike06 = 1;
			globalScoreUNL.writeToDisk();
		}
		// This is reached for every successful result that finds the score object, even an unknown
		// product id.
		PlayerPrefs.SetFloat("fHP", AndroidMM.fHP);
		AndroidMM.DelOrder(temp[2]);
	}

	public virtual void Main()
	{
	}
}
