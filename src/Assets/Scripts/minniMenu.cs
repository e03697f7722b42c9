/*
 * Four MonoBehaviours drive small menu screens. A confirmation dialog watches touches on its yes
 * and no colliders. A yes takes coins from the shared score object, adds a city or a route, saves,
 * and then hides the dialog. Two label scripts fill their TextMesh at Start: one with a translated
 * question, the other with a Wi-Fi notice in the device language, swapping fonts for some
 * languages. A mission screen takes over from every other camera when its own camera is switched
 * on. It fills mission texts from the score object and a text table, and gives the cameras back
 * when its camera is switched off. Every class finds the score object by the tag "ScoreGlobalUNL".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
/// <summary>
/// Confirmation dialog. The caller sets cost and isCity or isRoute, then calls purchase(). The
/// coroutine it starts waits for a tap on yes or no. If both flags are set, both branches run, so
/// cost is subtracted twice and the file is written twice.
/// </summary>
[Serializable]
public class menuSureSelectMund : MonoBehaviour
{
    /// <summary>
    /// One-shot flag. The yes branch clears it, so a later yes with the flag still unset does not
    /// charge again.
    /// </summary>
    public bool isCity;
    public bool isRoute;
    /// <summary>
    /// Subtracted from totalCoins once for each flag branch that runs.
    /// </summary>
    public int cost;
    /// <summary>
    /// Tested with a ray from cam2d. Raycast only hits this collider, so objects in front of it do
    /// not block the tap.
    /// </summary>
    public Collider yesCollider;
    public Collider noCollider;
    /// <summary>
    /// Source of the tap rays. The coroutine also idles while this camera is disabled.
    /// </summary>
    public Camera cam2d;
    /// <summary>
    /// Stays null when no object carries the tag. A yes tap with a flag set would then fail at the
    /// first coin update.
    /// </summary>
    private scoreGlobalUNL globalScoreUNL;
    /// <summary>
    /// True from purchase() until a flag branch or a no tap clears it. A yes tap with neither flag
    /// set leaves it true.
    /// </summary>
    public bool isTransction;
    /// <summary>
    /// Answer of the last tap: true for yes, false for no.
    /// </summary>
    public bool yesNo;
    public selectMundoUNL mFocus;
    /// <summary>
    /// Looks up the score object once. The dialog therefore relies on that object already existing
    /// when it starts.
    /// </summary>
    public  virtual void Start()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (gameObject)
        {
            this.globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));	
        }
    }
    /// <summary>
    /// Sets the clip speed to the inverse of the time scale so the clip runs at real-time pace. For
    /// example, a timeScale of 0.5 gives speed 2, and a timeScale of 0 gives an infinite float
    /// speed.
    /// </summary>
    public  virtual void reSpeed()
    {
        ((Animation)this.GetComponent(typeof(Animation)))["sureSelect"].speed = 1 / Time.timeScale;	
        ((Animation)this.GetComponent(typeof(Animation))).Play("sureSelect");
    }
    /// <summary>
    /// Tap loop that only ends when the dialog deactivates itself. Deactivating the GameObject
    /// stops coroutines running on it.
    /// </summary>
    public  virtual IEnumerator mUpdate()
    {
        if (true)
        {
            bool runButton = false;
            bool menuButton = false;	
            for (; ; )
            {
                // Checks once per frame, so touches made while cam2d is off are never seen.
                while (!this.cam2d.enabled)
                {
                    yield return null;	
                }	
                // Each touch that began this frame is tested against both colliders, so several
                // new touches in one frame are all handled.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch ptouch = Input.GetTouch(i);	
                    if (ptouch.phase == TouchPhase.Began)
                    {
                        Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);	
                        RaycastHit hit = default(RaycastHit);	
                        if (this.yesCollider.Raycast(ray, out hit, 1000))
                        {
                            // The flags are checked in order, city first and then route, and each
                            // clears itself before charging.
                            if (this.isCity)
                            {
                                this.isCity = false;	
                                this.globalScoreUNL.totalCoins = this.globalScoreUNL.totalCoins - this.cost;
                                this.globalScoreUNL.city = this.globalScoreUNL.city + 1;
                                // Persists right after each change, so a city purchase is saved
                                // even if the route branch follows.
                                this.globalScoreUNL.writeToDisk();
                                print("acabo de gastar los chuflos");
                                this.isTransction = false;	
                            }
                            if (this.isRoute)
                            {
                                this.isRoute = false;	
                                this.globalScoreUNL.totalCoins = this.globalScoreUNL.totalCoins - this.cost;
                                this.globalScoreUNL.route = this.globalScoreUNL.route + 1;
                                this.globalScoreUNL.writeToDisk();
                                this.isTransction = false;	
                            }
                            // yesNo is set before the two yields. Other components therefore see
                            // the answer for two frames while the dialog is still active.
                            this.yesNo = true;
                            yield return null;
                            yield return null;
                            // Resets focus on the linked selector and then hides the whole dialog
                            // hierarchy, which also stops this coroutine.
                            this.mFocus.focus = 0;	
                            this.gameObject.SetActiveRecursively(false);
                        }
                        // A tap on no leaves coins and counters unchanged and ends the
                        // transaction.
                        if (this.noCollider.Raycast(ray, out hit, 1000))
                        {
                            this.yesNo = false;	
                            yield return null;
                            yield return null;
                            this.mFocus.focus = 0;	
                            this.isTransction = false;	
                            this.gameObject.SetActiveRecursively(false);
                        }
                    }
                }
                // One pass per frame. Without this yield the endless loop would lock the frame.
                yield return null;	
            }		
        }		
    }
    /// <summary>
    /// Entry point for the dialog. Starting by name means each call launches a new coroutine
    /// instance.
    /// </summary>
    public  virtual void purchase()
    {
        this.reSpeed();	
        this.isTransction = true;	
        StartCoroutine("mUpdate");
    }
    public  virtual void Main()
    {
    }
}
/// <summary>
/// Label that sets its TextMesh at Start to the translation of a fixed English question.
/// </summary>
[Serializable]
public class menuSureText : MonoBehaviour
{
    public TextMesh text1;
    private scoreGlobalUNL globalScoreUNL;
    private bool isGlobalMode;
    public  virtual void Start()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (gameObject)
        {
            // Set only when the tagged score object is found. Nothing else in this class reads it
            // or the stored reference.
            this.isGlobalMode = true;	
            this.globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));	
        }
        // The English sentence is the lookup key passed to the shared translator.
        this.text1.text = GameGlobal.GetInstance().translate.traducir("Do you really want to buy this?");
    }
    public  virtual void Main()
    {
    }
}
/// <summary>
/// Label that sets a Wi-Fi notice at Start. It picks the text and, for four languages, a font from
/// the language settings.
/// </summary>
[Serializable]
public class menuWifiText : MonoBehaviour
{
    public TextMesh text1;
    private scoreGlobalUNL globalScoreUNL;
    private bool isGlobalMode;
    public  virtual void Start()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (gameObject)
        {
            this.isGlobalMode = true;	
            this.globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));	
        }
        // Chinese is chosen either from the stored "language" preference or from the system
        // language. The other languages use the system language only.
        if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
        {
            // The renderer gets the font's own material, and then its shader and black colour are
            // set, so the glyph texture matches the new font. The Chinese case uses characterSize
            // 1, while the others use 0.8.
            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");	
            Font customFont = (Font)Resources.Load("CustomChino", typeof(Font));	
            this.text1.font = customFont;	
            this.text1.characterSize = 1f;	
            this.text1.transform.renderer.material = customFont.material;
            this.text1.transform.renderer.material.shader = shader;
            this.text1.transform.renderer.material.SetColor("_Color", Color.black);
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");	
            Font customFont = (Font)Resources.Load("CustomJapo", typeof(Font));	
            this.text1.font = customFont;	
            this.text1.characterSize = 0.8f;	
            this.text1.transform.renderer.material = customFont.material;
            this.text1.transform.renderer.material.shader = shader;
            this.text1.transform.renderer.material.SetColor("_Color", Color.black);
        }
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");	
            Font customFont = (Font)Resources.Load("CustomKorean", typeof(Font));	
            this.text1.font = customFont;	
            this.text1.characterSize = 0.8f;	
            this.text1.transform.renderer.material = customFont.material;
            this.text1.transform.renderer.material.shader = shader;
            this.text1.transform.renderer.material.SetColor("_Color", Color.black);
        }
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            Shader shader = Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");	
            Font customFont = (Font)Resources.Load("CustomRuso", typeof(Font));	
            this.text1.font = customFont;	
            this.text1.characterSize = 0.8f;	
            this.text1.transform.renderer.material = customFont.material;
            this.text1.transform.renderer.material.shader = shader;
            this.text1.transform.renderer.material.SetColor("_Color", Color.black);
        }
        // English is the default for every language not listed. The checks below only overwrite
        // it, and later matches win.
        this.text1.text = "In order to download this package\nyou need to have a Wi-fi connection.";
        if (Application.systemLanguage == SystemLanguage.English)
        {
            this.text1.text = "In order to download this package\nyou need to have a Wi-fi connection.";	
        }
        if (Application.systemLanguage == SystemLanguage.French)
        {
            this.text1.text = "Pour pouvoir télécharger ce pack,\ntu dois disposer d\'une connexion Wi-Fi.";	
        }
        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            this.text1.text = "Para descargar este pack\nnecesitas una conexión Wi-Fi.";	
        }
        if (Application.systemLanguage == SystemLanguage.German)
        {
            this.text1.text = "Um dieses Paket herunterladen zu können,\nbenötigst du eine Wi-Fi-Verbindung.";	
        }
        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            this.text1.text = "Per scaricare questo pacchetto,\nhai bisogno di una connessione Wi-Fi.";	
        }
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            this.text1.text = "이 패키지를 다운로드하려면\nWi-Fi로 접속해야 합니다.";	
        }
        // The Chinese check also reads the preference, so it overrides earlier system-language
        // texts. For example, a French system with the preference set to zh-Hans ends with the
        // Chinese text. A Japanese system with that preference gets the Japanese text at the end,
        // and the Japanese font at size 0.8.
        if (PlayerPrefs.GetString("language") == "zh-Hant" || PlayerPrefs.GetString("language") == "zh-Hans" || Application.systemLanguage == SystemLanguage.Chinese)
        {
            this.text1.text = "您需要 Wi-Fi 连接\n才能下载此安装包。";	
        }
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            this.text1.text = "Для загрузки этого дополнения\nтребуется подключение к сети Wi-Fi.";	
        }
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            this.text1.text = "Para fazer o download desse pacote\nvocê precisa ter uma conexão Wi-Fi.";	
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            this.text1.text = "このパッケージをダウンロードするには\nWi-Fi接続が必要です。";	
        }
    }
    public  virtual void Main()
    {
    }
}
/// <summary>
/// Mission overlay that stays alive across scene loads. Other code opens it by enabling storeCam,
/// and disableCam() closes it. Update reacts to the camera state on the next frame, using once as
/// the open or closed marker.
/// </summary>
[Serializable]
public class missionScreen : MonoBehaviour
{
    public Camera storeCam;
    public GameObject storeChild;
    /// <summary>
    /// Boxed int: -1 means closed and ready to open, and 1 means open. Awake sets 1 so that the
    /// first Update runs the closing branch, which hides the content and sets -1.
    /// </summary>
    private System.Object once;
    public Animation initAnim;
    /// <summary>
    /// Cameras that were enabled when the screen opened. They are switched back on at close.
    /// </summary>
    private UnityScript.Lang.Array activeCams;
    public Collider mContinueCollider;
    /// <summary>
    /// Seconds since the screen opened. It grows only while storeCam is on and stops growing once
    /// it reaches 0.5.
    /// </summary>
    private float mTime;
    private scoreGlobalUNL globalScoreUNL;
    /// <summary>
    /// References to the three active missions, taken when the screen opens. The rows show the
    /// missions as they were at that moment.
    /// </summary>
    private genericMision oldMision1;
    private genericMision oldMision2;
    private genericMision oldMision3;
    public TextMesh text01;
    public TextMesh text02;
    public TextMesh text03;
    public TextMesh text04;
    public TextMesh text01_sub;
    public TextMesh text02_sub;
    public TextMesh text03_sub;
    public TextMesh text04_sub;
    public TextMesh text01_sub_regard;
    public TextMesh text02_sub_regard;
    public TextMesh text03_sub_regard;
    public TextMesh text04_sub_regard;
    /// <summary>
    /// Shown only when the monthly mission's estado equals 2.
    /// </summary>
    public GameObject mCheckMonthly;
    private coinsCount coinsC;
    /// <summary>
    /// Starts with the camera off and the content hidden. The storeCam.enabled = false and once = 1
    /// assignments together make the first Update take the closing path.
    /// </summary>
    public  virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        float aspectRatio = 1.5f;
        float ww = Screen.width;
        float hh = Screen.height;
        aspectRatio = hh / ww;
        this.storeCam.enabled = false;	
        this.once = 1;	
        this.storeChild.SetActiveRecursively(false);	
        this.activeCams = new UnityScript.Lang.Array();
    }
    public  virtual void OnDisable()
    {
    }
    public  virtual void OnEnable()
    {
    }
    public  virtual void Update()
    {
        bool gameref = true;	
        // Opening branch. It runs once per opening: it shows the content, plays the intro
        // animation, and takes over rendering.
        if (this.storeCam.enabled == gameref && (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.once, (-1))))
        {
            this.storeChild.SetActiveRecursively(true);	
            ((GameObject)this.initAnim.gameObject).SetActiveRecursively(true);
            this.initAnim.Play();	
            this.storeCam.enabled = true;	
            // Every other camera found is disabled. Only those that were enabled are remembered,
            // so cameras that were off stay off at close.
            Camera[] cameras = (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[];
            for (int i = 0; i < ((System.Array)cameras).Length; i++)
            {
                if (((Camera)cameras[i]) != (UnityEngine.Object)this.storeCam)
                {
                    if ((bool)cameras[i].enabled)
                    {
                        this.activeCams.Add(cameras[i]);	
                    }
                    ((Camera)cameras[i]).enabled = false;	
                }
            }
            this.storeCam.enabled = true;	
            // The tap delay counts from the frame on which the screen opened.
            this.mTime = 0;	
            this.once = 1;	
            Debug.Log("deshabilitando_pre_pre");
            // setInitialMission must run first, because setFinalMissions reads the oldMision
            // references it fills.
            this.setInitialMission();	
            this.setFinalMissions();	
        }
        else
        {
            // Closing branch, run on the frame after storeCam is disabled. It hides the content
            // and re-enables the remembered cameras.
            if (!(bool)this.storeCam.enabled && (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.once, 1)))
            {
                this.storeChild.SetActiveRecursively(false);	
                // The array stores untyped objects, so each entry is coerced to Camera before it
                // is enabled.
                System.Collections.IEnumerator iterator0 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.activeCams);
                while (iterator0.MoveNext())
                {
                    object value0 = iterator0.Current;
                    if (!(value0 is Camera))
                    {
                        value0 = Boo.Lang.Runtime.RuntimeServices.Coerce(value0, typeof(Camera));	
                    }	
                    Camera mCam = (Camera)value0;	
                    ((Camera)mCam).enabled = true;
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator0, mCam);
                }	
                // Cleared so that the next opening records a fresh set of cameras.
                this.activeCams.Clear();	
                this.storeCam.enabled = false;	
                this.mTime = 0;	
                // Re-arms the opening branch for the next time storeCam is enabled.
                this.once = -1;	
            }
        }	
        if (!(this.mTime >= 0.5f))
        {
            if (this.storeCam.enabled == gameref)
            {
                this.mTime += Time.deltaTime;	
            }	
        }
        // Escape plays the back sound and closes the screen whether or not it is open, and without
        // the tap delay.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ((AudioSource)GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(AudioSource))).Play();	
            this.disableCam();	
        }
        // A mouse release counts only while the screen is open and at least 0.4 s after opening.
        // For example, a release at 0.3 s returns early and is ignored.
        if (Input.GetMouseButtonUp(0) && (this.storeCam.enabled == gameref))
        {
            if (!(this.mTime >= 0.4f))
            {
                return ;	
            }	
            Ray ray = storeCam.ScreenPointToRay(Input.mousePosition);	
            RaycastHit hit = default(RaycastHit);	
            if (this.mContinueCollider.Raycast(ray, out hit, 1000))
            {
                ((AudioSource)GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(AudioSource))).Play();	
                this.disableCam();	
            }
        }
    }

    /// <summary>
    /// Only turns the camera off. The actual teardown happens in the next Update.
    /// </summary>
    public virtual void disableCam() => this.storeCam.enabled = false;
    /// <summary>
    /// If no tagged object exists, the old mission references are kept from the previous opening,
    /// or stay null on the first.
    /// </summary>
    public  virtual void setInitialMission()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (gameObject)
        {
            this.globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));	
            this.oldMision1 = this.globalScoreUNL.activeM1;	
            this.oldMision2 = this.globalScoreUNL.activeM2;	
            this.oldMision3 = this.globalScoreUNL.activeM3;	
        }
    }
    /// <summary>
    /// Fills four rows, three regular missions and the monthly one. The title comes from the text
    /// table at index num. The sub line reads "you have N" when numCompletado is at least 1 and is
    /// cleared otherwise. The reward line follows from difficulty or from the monthly num.
    /// </summary>
    public  virtual void setFinalMissions()
    {
        localizeMissions mLocalize = default(localizeMissions);	
        MissionsTexts mTexts = default(MissionsTexts);	
        GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
        if (gameObject)
        {
            this.globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));	
        }
        this.mCheckMonthly.SetActiveRecursively(false);	
        mTexts = (MissionsTexts)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(MissionsTexts));
        // The table entry is untyped, so it is coerced to localizeMissions before line1 is read.
        object value1 = ((MissionsTexts)mTexts).mText[this.oldMision1.num];
        if (!(value1 is localizeMissions))
        {
            value1 = Boo.Lang.Runtime.RuntimeServices.Coerce(value1, typeof(localizeMissions));	
        }	
        mLocalize = (localizeMissions)value1;	
        this.text01.text = mLocalize.line1;	
        if (this.oldMision1.numCompletado >= 1)
        {
            // For example, numCompletado 3 yields the translation of "you have" followed by " 3".
            this.text01_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + this.oldMision1.numCompletado;	
        }
        else
        {
            // A null text clears the line, so a count left from a previous opening does not
            // linger.
            this.text01_sub.text = null;	
        }	
        object value2 = ((MissionsTexts)mTexts).mText[this.oldMision2.num];
        if (!(value2 is localizeMissions))
        {
            value2 = Boo.Lang.Runtime.RuntimeServices.Coerce(value2, typeof(localizeMissions));	
        }	
        mLocalize = (localizeMissions)value2;	
        this.text02.text = mLocalize.line1;	
        if (this.oldMision2.numCompletado >= 1)
        {
            this.text02_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + this.oldMision2.numCompletado;	
        }
        else
        {
            this.text02_sub.text = null;	
        }	
        object value3 = ((MissionsTexts)mTexts).mText[this.oldMision3.num];
        if (!(value3 is localizeMissions))
        {
            value3 = Boo.Lang.Runtime.RuntimeServices.Coerce(value3, typeof(localizeMissions));	
        }	
        mLocalize = (localizeMissions)value3;	
        this.text03.text = mLocalize.line1;	
        if (this.oldMision3.numCompletado >= 1)
        {
            this.text03_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + this.oldMision3.numCompletado;	
        }
        else
        {
            this.text03_sub.text = null;	
        }	
        // The monthly mission is read live from the score object, unlike the three snapshot
        // missions.
        genericMision mPres = this.globalScoreUNL.activeMonthly;	
        object value4 = ((MissionsTexts)mTexts).mText[mPres.num];
        if (!(value4 is localizeMissions))
        {
            value4 = Boo.Lang.Runtime.RuntimeServices.Coerce(value4, typeof(localizeMissions));	
        }	
        mLocalize = (localizeMissions)value4;	
        this.text04.text = mLocalize.line1;	
        if (mPres.numCompletado >= 1)
        {
            this.text04_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + mPres.numCompletado;	
        }
        else
        {
            this.text04_sub.text = null;	
        }	
        if (mPres.estado == 2)
        {
            this.mCheckMonthly.SetActiveRecursively(true);	
        }
        // Monthly reward text chosen by num from 101 to 112. Any other num leaves the reward line
        // as it was.
        if (mPres.num == 101)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1000 coins");	
        }
        if (mPres.num == 102)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("4 Extra Lifes");	
        }
        if (mPres.num == 103)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("3 Rockets");	
        }
        if (mPres.num == 104)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1500 coins");	
        }
        if (mPres.num == 105)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("6 Extra Lifes");	
        }
        if (mPres.num == 106)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5 Rockets");	
        }
        if (mPres.num == 107)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("1200 Coins");	
        }
        if (mPres.num == 108)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5 Extra Lifes");	
        }
        if (mPres.num == 109)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("7 Rockets");	
        }
        if (mPres.num == 110)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("2000 Coins");	
        }
        if (mPres.num == 111)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("6 Extra Life");	
        }
        if (mPres.num == 112)
        {
            this.text04_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + " : " + GameGlobal.GetInstance().translate.traducir("5000 Coins");	
        }
        // Regular rewards are difficulty times 100, for difficulty 1 to 5, so difficulty 3 shows
        // ": 300". Other values leave the line unchanged.
        if (this.oldMision1.dificult == 1)
        {
            this.text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";	
        }
        if (this.oldMision1.dificult == 2)
        {
            this.text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";	
        }
        if (this.oldMision1.dificult == 3)
        {
            this.text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";	
        }
        if (this.oldMision1.dificult == 4)
        {
            this.text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";	
        }
        if (this.oldMision1.dificult == 5)
        {
            this.text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";	
        }
        if (this.oldMision2.dificult == 1)
        {
            this.text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";	
        }
        if (this.oldMision2.dificult == 2)
        {
            this.text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";	
        }
        if (this.oldMision2.dificult == 3)
        {
            this.text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";	
        }
        if (this.oldMision2.dificult == 4)
        {
            this.text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";	
        }
        if (this.oldMision2.dificult == 5)
        {
            this.text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";	
        }
        if (this.oldMision3.dificult == 1)
        {
            this.text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";	
        }
        if (this.oldMision3.dificult == 2)
        {
            this.text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";	
        }
        if (this.oldMision3.dificult == 3)
        {
            this.text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";	
        }
        if (this.oldMision3.dificult == 4)
        {
            this.text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";	
        }
        if (this.oldMision3.dificult == 5)
        {
            this.text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";	
        }
    }
    public  virtual void Main()
    {
    }
}
