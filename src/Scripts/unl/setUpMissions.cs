/*
 * Fills the three mission panels of a menu from the persistent score object's active missions.
 * Start does all the work, once. It runs only when an object tagged ScoreGlobalUNL exists. It then
 * picks one of two parallel text sets and hides the other: the UILabel lines, or TextMesh lines
 * that use a font loaded from Resources for Chinese, Japanese, Korean or Russian. It writes both
 * sets with mission text looked up in the sibling MissionsTexts by each mission's num, plus a
 * completion count, and puts a difficulty material on each panel's renderer. Without that tagged
 * object, nothing in the scene is changed.
 */
using UnityEngine;

public class setUpMissions : MonoBehaviour
{
    /// <summary>
    /// UILabel lines for the three panels, named panel then line. They stay visible only when the
    /// language does not trigger the font swap.
    /// </summary>
    public UILabel m1Line1;
    public UILabel m1Line2;
    public UILabel m1Line3;
    public UILabel m2Line1;
    public UILabel m2Line2;
    public UILabel m2Line3;
    public UILabel m3Line1;
    public UILabel m3Line2;
    public UILabel m3Line3;


    /// <summary>
    /// TextMesh counterparts of the labels above, with the same panel and line numbering. They are
    /// used for Chinese, Japanese, Korean and Russian.
    /// </summary>
    public TextMesh challenge1Line1CKF;
    public TextMesh challenge1Line2CKF;
    public TextMesh challenge1Line3CKF;
    public TextMesh challenge2Line1CKF;
    public TextMesh challenge2Line2CKF;
    public TextMesh challenge2Line3CKF;
    public TextMesh challenge3Line1CKF;
    public TextMesh challenge3Line2CKF;
    public TextMesh challenge3Line3CKF;


    /// <summary>
    /// Panel renderers. Each gets one of mat1 to mat5, chosen by its mission's difficulty from 1 to
    /// 5.
    /// </summary>
    public Renderer render1;
    public Renderer render2;
    public Renderer render3;
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    public Material mat5;
    /// <summary>
    /// Set in Start when the ScoreGlobalUNL object is found. Every step after that lookup depends
    /// on it.
    /// </summary>
    bool isGlobalMode;
    scoreGlobalUNL globalScoreUNL;
    MissionsTexts textMissions;

    /// <summary>
    /// True when the TextMesh set is in use. CKJFont is the font instance loaded for that set.
    /// </summary>
    bool isCKJ;
    Font CKJFont;


    void  Start () {
	    isGlobalMode = false;
	    
	    // MissionsTexts must sit on this same object. Its mText list is indexed by mission num
	    // below.
	    textMissions = (MissionsTexts)transform.GetComponent(typeof(MissionsTexts));
	    
	    GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
	    if(globalScore){
		    isGlobalMode = true;
		    globalScoreUNL = (scoreGlobalUNL)globalScore.GetComponent(typeof(scoreGlobalUNL));
	    }
	    if(isGlobalMode){
            Shader guiShad;
		    // Both the stored language preference and the system language are checked. A zh-Hant
		    // or zh-Hans preference therefore selects the TextMesh set on any system language.
		    if(PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese
                || Application.systemLanguage == SystemLanguage.Japanese || Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Russian){
			    isCKJ = true;			    
			    guiShad = Shader.Find( "ZallaNia/Mobile/GUIFont-NonOverlay" );
                // Later checks override earlier ones. A Japanese system with preference zh-Hans
                // first loads CustomJapo, then CustomChino replaces it. A Korean system with
                // preference zh-Hant ends on CustomKorean, because the Korean check runs after the
                // preference checks. Each condition that opens this branch has a matching load, so
                // CKJFont is always assigned here.
                if (Application.systemLanguage == SystemLanguage.Japanese) CKJFont = (Font)Instantiate(Resources.Load("CustomJapo", typeof(Font)));
                if (Application.systemLanguage == SystemLanguage.Chinese) CKJFont = (Font)Instantiate(Resources.Load("CustomChino", typeof(Font)));
                if (PlayerPrefs.GetString("language") == "zh-Hant") CKJFont = (Font)Instantiate(Resources.Load("CustomChino", typeof(Font)));
                if (PlayerPrefs.GetString("language") == "zh-Hans") CKJFont = (Font)Instantiate(Resources.Load("CustomChino", typeof(Font)));
                if (Application.systemLanguage == SystemLanguage.Korean) CKJFont = (Font)Instantiate(Resources.Load("CustomKorean", typeof(Font)));
                if (Application.systemLanguage == SystemLanguage.Russian) CKJFont = (Font)Instantiate(Resources.Load("CustomRuso", typeof(Font)));

                // Each TextMesh gets the font and, for Korean and Japanese only, a 0.7 character
                // size. It also takes the font's material so its glyph texture matches, then the
                // non-overlay GUI shader and a black colour. The same steps repeat for all nine
                // lines.
                challenge1Line1CKF.font = CKJFont;
                if(Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge1Line1CKF.characterSize = 0.7f;
                challenge1Line1CKF.transform.renderer.material = CKJFont.material;
			    challenge1Line1CKF.transform.renderer.material.shader = guiShad;
			    challenge1Line1CKF.transform.renderer.material.SetColor("_Color", Color.black );
                challenge1Line2CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge1Line2CKF.characterSize = 0.7f;
                challenge1Line2CKF.transform.renderer.material = CKJFont.material;
			    challenge1Line2CKF.transform.renderer.material.shader = guiShad;
			    challenge1Line2CKF.transform.renderer.material.SetColor("_Color", Color.black );
                challenge1Line3CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge1Line3CKF.characterSize = 0.7f;
                challenge1Line3CKF.transform.renderer.material = CKJFont.material;
			    challenge1Line3CKF.transform.renderer.material.shader = guiShad;
			    challenge1Line3CKF.transform.renderer.material.SetColor("_Color", Color.black );

                challenge2Line1CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge2Line1CKF.characterSize = 0.7f;
                challenge2Line1CKF.transform.renderer.material = CKJFont.material;
                challenge2Line1CKF.transform.renderer.material.shader = guiShad;
                challenge2Line1CKF.transform.renderer.material.SetColor("_Color", Color.black);
                challenge2Line2CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge2Line2CKF.characterSize = 0.7f;
                challenge2Line2CKF.transform.renderer.material = CKJFont.material;
                challenge2Line2CKF.transform.renderer.material.shader = guiShad;
                challenge2Line2CKF.transform.renderer.material.SetColor("_Color", Color.black);
                challenge2Line3CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge2Line3CKF.characterSize = 0.7f;
                challenge2Line3CKF.transform.renderer.material = CKJFont.material;
                challenge2Line3CKF.transform.renderer.material.shader = guiShad;
                challenge2Line3CKF.transform.renderer.material.SetColor("_Color", Color.black);

                challenge3Line1CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge3Line1CKF.characterSize = 0.7f;
                challenge3Line1CKF.transform.renderer.material = CKJFont.material;
                challenge3Line1CKF.transform.renderer.material.shader = guiShad;
                challenge3Line1CKF.transform.renderer.material.SetColor("_Color", Color.black);
                challenge3Line2CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge3Line2CKF.characterSize = 0.7f;
                challenge3Line2CKF.transform.renderer.material = CKJFont.material;
                challenge3Line2CKF.transform.renderer.material.shader = guiShad;
                challenge3Line2CKF.transform.renderer.material.SetColor("_Color", Color.black);
                challenge3Line3CKF.font = CKJFont;
                if (Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Japanese) challenge3Line3CKF.characterSize = 0.7f;
                challenge3Line3CKF.transform.renderer.material = CKJFont.material;
                challenge3Line3CKF.transform.renderer.material.shader = guiShad;
                challenge3Line3CKF.transform.renderer.material.SetColor("_Color", Color.black);

                // Only one text set may show. The labels are switched off here; the TextMesh
                // renderers are switched off in the else branch.
                m1Line1.enabled = false;
                m1Line2.enabled = false;
                m1Line3.enabled = false;
                m2Line1.enabled = false;
                m2Line2.enabled = false;
                m2Line3.enabled = false;
                m3Line1.enabled = false;
                m3Line2.enabled = false;
                m3Line3.enabled = false;
            }else{
			    isCKJ = false;
                challenge1Line1CKF.renderer.enabled = false;
                challenge1Line2CKF.renderer.enabled = false;
                challenge1Line3CKF.renderer.enabled = false;
                challenge2Line1CKF.renderer.enabled = false;
                challenge2Line2CKF.renderer.enabled = false;
                challenge2Line3CKF.renderer.enabled = false;
                challenge3Line1CKF.renderer.enabled = false;
                challenge3Line2CKF.renderer.enabled = false;
                challenge3Line3CKF.renderer.enabled = false;
            }

            // Both text sets receive the mission text, whichever one is visible.
            localizeMissions oneMission = null;
		
		
		    // The mission's num is an index into mText. The entry is cast to localizeMissions to
		    // read its line1 and line2.
		    oneMission = (localizeMissions)textMissions.mText[globalScoreUNL.activeM1.num];
		    m1Line1.text = oneMission.line1;
		    m1Line2.text = oneMission.line2;
            challenge1Line1CKF.text = oneMission.line1;
            challenge1Line2CKF.text = oneMission.line2;
		    // The third line is written only after at least one completion; otherwise it keeps its
		    // scene text. The label gets the translated "you have" plus the count, so 3
		    // completions give the translation followed by " 3". The TextMesh line gets just "3".
		    if(globalScoreUNL.activeM1.numCompletado >= 1) {
                m1Line3.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + globalScoreUNL.activeM1.numCompletado.ToString();
                challenge1Line3CKF.text = globalScoreUNL.activeM1.numCompletado.ToString();
            }
		    // Difficulty 1 to 5 selects mat1 to mat5. Any other value leaves the renderer's
		    // material as it was.
		    if(globalScoreUNL.activeM1.dificult == 1) render1.material = mat1;
		    if(globalScoreUNL.activeM1.dificult == 2) render1.material = mat2;
		    if(globalScoreUNL.activeM1.dificult == 3) render1.material = mat3;
		    if(globalScoreUNL.activeM1.dificult == 4) render1.material = mat4;
		    if(globalScoreUNL.activeM1.dificult == 5) render1.material = mat5;
		
		
		    // The second panel repeats the first panel's steps, using activeM2, render2 and the
		    // second-row text objects.
		    oneMission = (localizeMissions)textMissions.mText[globalScoreUNL.activeM2.num];
		    m2Line1.text = oneMission.line1;
		    m2Line2.text = oneMission.line2;
            challenge2Line1CKF.text = oneMission.line1;
            challenge2Line2CKF.text = oneMission.line2;
		    if(globalScoreUNL.activeM2.numCompletado >= 1){
                m2Line3.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + globalScoreUNL.activeM2.numCompletado.ToString();
                challenge2Line3CKF.text = globalScoreUNL.activeM2.numCompletado.ToString();
            } 
		    if(globalScoreUNL.activeM2.dificult == 1) render2.material = mat1;
		    if(globalScoreUNL.activeM2.dificult == 2) render2.material = mat2;
		    if(globalScoreUNL.activeM2.dificult == 3) render2.material = mat3;
		    if(globalScoreUNL.activeM2.dificult == 4) render2.material = mat4;
		    if(globalScoreUNL.activeM2.dificult == 5) render2.material = mat5;
		
		
		    // The third panel does the same with activeM3, render3 and the third-row text objects.
		    oneMission = (localizeMissions)textMissions.mText[globalScoreUNL.activeM3.num];
		    m3Line1.text = oneMission.line1;
		    m3Line2.text = oneMission.line2;
            challenge3Line1CKF.text = oneMission.line1;
            challenge3Line2CKF.text = oneMission.line2;
		    if(globalScoreUNL.activeM3.numCompletado >=1) {
                m3Line3.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + globalScoreUNL.activeM3.numCompletado.ToString();
                challenge3Line3CKF.text = globalScoreUNL.activeM3.numCompletado.ToString();
            }
		    if(globalScoreUNL.activeM3.dificult == 1) render3.material = mat1;
		    if(globalScoreUNL.activeM3.dificult == 2) render3.material = mat2;
		    if(globalScoreUNL.activeM3.dificult == 3) render3.material = mat3;
		    if(globalScoreUNL.activeM3.dificult == 4) render3.material = mat4;
		    if(globalScoreUNL.activeM3.dificult == 5) render3.material = mat5;
	    }
    }
    /// <summary>
    /// Update and Main have empty bodies.
    /// </summary>
    void  Update () {}
	
	
    void  Main () {}
}
