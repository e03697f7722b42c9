/*
 * Fills a panel's text meshes with the active monthly mission each time the panel is enabled.
 * OnEnable starts _Start, which waits 0.1 s, finds the global score object by tag, and stops if
 * there is none. It then takes the mission's localized title from the MissionsTexts component on
 * the object tagged "generator". It shows the completed count, turns on a check mark when the
 * mission state is 2, and writes a translated reward line for mission numbers 101 to 112.
 */
using System.Collections;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class monthlyDieWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh  text04;

	public UnityEngine.TextMesh  text04_sub;

	public UnityEngine.TextMesh  text04_sub_regard;

	public UnityEngine.GameObject  mCheckMonthly;

	public scoreGlobalUNL  globalScoreUNL;

	public virtual void  Start()
	{
		UnityEngine.GameObject globalUNL = UnityEngine.GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool) (UnityEngine.Object) globalUNL)
		{
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
	}

	/// <summary>
	/// OnEnable runs before Start the first time, so _Start does its own lookup of the score object
	/// rather than relying on Start.
	/// </summary>
	public virtual void  OnEnable()
	{
		StartCoroutine_Auto(_Start());
	}

	public virtual IEnumerator _Start()
	{
		yield return new UnityEngine.WaitForSeconds(0.1F);
		localizeMissions localText = null;
		MissionsTexts textMissions = null;
		// The check mark is hidden first so that it does not carry over from a previous mission
		// shown in this panel.
		mCheckMonthly.SetActiveRecursively(false);
		UnityEngine.GameObject globalUNL = UnityEngine.GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool) (UnityEngine.Object) globalUNL)
		{
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
		if ((UnityEngine.Object) globalScoreUNL == (UnityEngine.Object) null)
		{
			yield break;
		}
		textMissions = (MissionsTexts) UnityEngine.GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(MissionsTexts));
		genericMision monthlyMission = globalScoreUNL.activeMonthly;
		// The mission number is used directly as an index, so mText must have more than num
		// entries. For example, mission 112 needs at least 113.
		localText = (localizeMissions) RuntimeServices.Coerce(textMissions.mText[monthlyMission.num], typeof(localizeMissions));
		text04.text = localText.line1;
		// When the count is 0 this text is not cleared, so any earlier text remains.
		if (monthlyMission.numCompletado >= 1)
		{
			text04_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + monthlyMission.numCompletado.ToString();
		}
		if (monthlyMission.estado == 2)
		{
			mCheckMonthly.SetActiveRecursively(true);
		}
		// Each branch builds "reward : " plus a translated reward phrase. For example, mission 104
		// gives the translation of "reward", then " : ", then the translation of "1500 coins". Any
		// other number leaves the reward text unchanged.
		if (monthlyMission.num == 101)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1000 coins");
		}
		if (monthlyMission.num == 102)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("4 Extra Lifes");
		}
		if (monthlyMission.num == 103)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("3 Rockets");
		}
		if (monthlyMission.num == 104)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1500 coins");
		}
		if (monthlyMission.num == 105)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("6 Extra Lifes");
		}
		if (monthlyMission.num == 106)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5 Rockets");
		}
		if (monthlyMission.num == 107)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1200 Coins");
		}
		if (monthlyMission.num == 108)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5 Extra Lifes");
		}
		if (monthlyMission.num == 109)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("7 Rockets");
		}
		if (monthlyMission.num == 110)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("2000 Coins");
		}
		if (monthlyMission.num == 111)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("6 Extra Life");
		}
		if (monthlyMission.num == 112)
		{
			text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5000 Coins");
		}
	}

	public virtual void  Update()
	{
	}

	public virtual void  Main()
	{
	}
}
