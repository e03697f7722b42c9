/*
 * Drives a vertical, drag-scrolled list of store items seen through storeCam, with tap and button
 * handling. OnEnable resets state and starts two coroutines: setUpLista finds the active tab's
 * list and places it at its top bound, and mUpdate waits for that setup, then polls mouse or touch
 * input each frame. Drags over objects whose names contain "scroll" move the list through
 * subirLista, and on release rastro adds a decaying inertia scroll. Taps that stay within 20
 * pixels vertically go to ButtonGUI or ButtonPU components. The shared fields rel, slotName,
 * touchScroll and scroolIt carry the gesture state between frames and coroutines.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class guiScrollList : MonoBehaviour
{
    GameObject lista;
    string slotName;
    Touch mTouch;
    Vector2 lastTouchPos;
    float mTouchTime;
    /// <summary>
    /// -1 means no drag is being tracked; 0 means a drag over a "scroll" object has started and
    /// mLastTouch holds its previous position.
    /// </summary>
    int touchScroll;
    Vector2 mLastTouch;
    /// <summary>
    /// Pointer movement in pixels since the last frame; rastro later uses rel.y as the inertia
    /// speed.
    /// </summary>
    Vector2 rel;
    Vector2 abs;

    /// <summary>
    /// The list's local y is kept between topPosLista (the lower value) and bottomPosLista; a
    /// larger y means the list has moved further up.
    /// </summary>
    float topPosLista;
    float bottomPosLista;

    /// <summary>
    /// Guards that stop endMoveLista and rastro from running twice at once.
    /// </summary>
    bool onceEndLista;
    bool onceRastro;
    float aspect;
    /// <summary>
    /// Becomes true once a drag passes the movement threshold; from then on each held frame scrolls
    /// the list.
    /// </summary>
    bool scroolIt;
    public activeP mActive;
    bool isListaSetUp = false;

    /// <summary>
    /// Any value other than 0 suspends input handling in mUpdate; it is set to 1 when a ButtonPU is
    /// tapped.
    /// </summary>
    public int focus;

    ButtonGUI mButton;

    public Camera storeCam;
    int numChild;

    public GameObject barra;
    public Renderer barraMat;

    /// <summary>
    /// Lock that lets only one setUpLista run at a time; later calls wait until it clears.
    /// </summary>
    bool isLista = false;

    /// <summary>
    /// Keeps the time settings that setUpLista changes, so OnDisable can restore them if it is
    /// disabled before setUpLista does.
    /// </summary>
    float savedFixedDelta;
    float savedMaxDelta;
    bool timeChanged = false;

    public void OnEnable()
    {
        isListaSetUp = false;
        isLista = false;
        lista = null;
        barra.SetActiveRecursively(false);
        slotName = "0";
        touchScroll = -1;

        mLastTouch.x = 0;
        mLastTouch.y = 0;
        rel.x = 0;
        rel.y = 0;
        abs.x = 0;
        abs.y = 0;
        // Scale from screen height to a 480-pixel reference, e.g. a 720-pixel screen gives 1.5;
        // the heights listed next replace the ratio with fixed values.
        aspect = Screen.height / 480f;

        if(Screen.height == 480)
            aspect = 1f;

        if(Screen.height == 960)
            aspect = 1f;

        if(Screen.height == 1024)
            aspect = 0.5f;

        if(Screen.height == 2048)
            aspect = 1f;

        // mUpdate spins until setUpLista sets isListaSetUp.
        StartCoroutine(setUpLista());
        StartCoroutine(mUpdate());
    }

    public void OnDisable()
    {
        if(timeChanged)
        {
            Time.fixedDeltaTime = savedFixedDelta;
            Time.maximumDeltaTime = savedMaxDelta;
            timeChanged = false;
        }
    }

    public IEnumerator disableBarra()
    {
        barra.SetActiveRecursively(true);
        Color startColor = barraMat.sharedMaterial.color;
        startColor.a = 1;
        barraMat.sharedMaterial.color = startColor;
        
        // At normal speed the bar holds for 0.5 s; when time is slowed it holds for timeScale
        // seconds of scaled time.
        if(Time.timeScale == 1)
            yield return new WaitForSeconds(0.5f);
        else
            yield return new WaitForSeconds(Time.timeScale);

        while(barraMat.sharedMaterial.color.a >0)
        {
            Color mColor = barraMat.sharedMaterial.color;
            // Alpha drops at 2 per unscaled second, so a full bar fades in about half a second;
            // this edits the shared material, so every renderer using it fades too.
            mColor.a = barraMat.sharedMaterial.color.a - 2 * (1/Time.timeScale) * Time.deltaTime;
            barraMat.sharedMaterial.color = mColor;
            yield return new WaitForSeconds(0.03f * Time.timeScale);
        }

        barra.SetActiveRecursively(false);
    }

    public IEnumerator setUpLista()
    {
        barra.SetActiveRecursively(false);

        // Waits for any earlier run to release the lock.
        while(isLista== true)
        {
            yield return null;
        }

        isLista = true;

        isListaSetUp = false;

        if(IsInvoking("rastro"))
            StopCoroutine("rastro");

        yield return null;

        // The list to scroll is the mLista of the tab that the "activeP" object marks as active.
        mActive = (activeP)GameObject.Find("activeP").GetComponent(typeof(activeP));

        if(!mActive)
            print("vamos mal");

        lista = ((BPestana)mActive.activePest.GetComponent(typeof(BPestana))).mLista.gameObject;

        // The list starts at the top bound; both bounds are local y values.
        topPosLista = -50.13224f;
        Vector3 listaPos = lista.transform.localPosition;
        listaPos.y = topPosLista;
        lista.transform.localPosition = listaPos;

        float numCeldas = lista.transform.childCount;
     
        numChild = (int) numCeldas;
        numChild = 4;

        bottomPosLista = -45.04565f;

        // Saved in the fields as well as locals so OnDisable can undo the change below.
        float oldMaxDelta = Time.maximumDeltaTime;
        float oldFixed = Time.fixedDeltaTime;
        savedMaxDelta = oldMaxDelta;
        savedFixedDelta = oldFixed;
        timeChanged = true;
        
        // For one fixed update the physics step and the delta cap are a millionth of normal; they
        // are restored right after.
        Time.fixedDeltaTime /= 1000000;
        Time.maximumDeltaTime /= 1000000;

        yield return new WaitForFixedUpdate();

        Time.fixedDeltaTime = oldFixed;
        Time.maximumDeltaTime = oldMaxDelta;
        timeChanged = false;

        yield return null;
        yield return null;

        // Releasing the flags lets mUpdate start and lets a waiting setUpLista go on.
        isListaSetUp = true;
        isLista = false;
    }

    public IEnumerator rastro()
    {
        // Lists with six or fewer children do not scroll.
        if(numChild <=6)
            yield break;

        if(onceRastro)
            yield break;

        onceRastro = true; 

        // Inertia speed is clamped to ±30 so a fast flick is capped.
        if(rel.y >30)
            rel.y = 30;
        if(rel.y <-30)
            rel.y = -30;

        // Each frame moves the speed one step toward zero, e.g. rel.y 30 gives 30 frames of
        // movement with speeds 29 down to 0; a speed of 2.5 stops at 0.5. When subirLista hits a
        // bound it sets rel.y to 0, which also ends the loop.
        while(rel.y <= -1 || rel.y >= 1)
        {
            if(rel.y >0)
            {
                rel.y -=1;  
                subirLista(rel.y);
            }
            if(rel.y <0)
            {
                rel.y +=1;
                bajarLista(rel.y);
            }
            
            yield return null;
        }

        float oldMaxDelta = Time.maximumDeltaTime;
        float oldFixed = Time.fixedDeltaTime;
        
        Time.fixedDeltaTime /= 1000000;
        Time.maximumDeltaTime /= 1000000;

        yield return new WaitForFixedUpdate();

        Time.fixedDeltaTime = oldFixed;
        Time.maximumDeltaTime = oldMaxDelta;

        yield return null;
        yield return null;

        onceRastro = false;
    }

    public void subirLista(float relY)
    {
        if(numChild <=6)
            return;

        // The step is 10·relY·deltaTime/timeScale·aspect, so it does not depend on time scale;
        // e.g. relY 5, deltaTime 0.02, scale 1, aspect 1 moves 1 unit. A step that would reach or
        // pass either bound is dropped and the inertia is cleared.
        if(lista.transform.localPosition.y + 10 * relY * Time.deltaTime * (1/Time.timeScale) * aspect  <= topPosLista)
        {
            rel.y = 0;
        }else if(lista.transform.localPosition.y + 10 * relY * Time.deltaTime * (1/Time.timeScale) * aspect  >= bottomPosLista)
        {
            rel.y = 0;
        }
        else
            lista.transform.Translate(Vector3.up * 10 * relY * Time.deltaTime * (1/Time.timeScale) * aspect);
    }

    /// <summary>
    /// Same step and bounds as subirLista, but a blocked step only returns and leaves rel.y as it
    /// is.
    /// </summary>
    public void bajarLista(float relY)
    {
        if(numChild <=6)
            return;

        if(lista.transform.localPosition.y + 10 * relY * Time.deltaTime * (1/Time.timeScale)*aspect  <= topPosLista)
        {
            return;
        }else if(lista.transform.localPosition.y + 10 * relY * Time.deltaTime * (1/Time.timeScale)*aspect  >= bottomPosLista)
        {
            return;
        }
        
        lista.transform.Translate(Vector3.up * 10 * relY * Time.deltaTime * (1/Time.timeScale)*aspect);
    }

    /// <summary>
    /// Eases the list back inside its bounds from overshoot, with a speed that grows by 200 per
    /// unscaled second, then snaps it exactly onto the bound it crossed.
    /// </summary>
    public IEnumerator endMoveLista(float offLista)
    {
        if(numChild <=6)
            yield break;

        if(onceEndLista)
            yield break;

        onceEndLista = true;

        int topBottom = -1;

        while(lista.transform.localPosition.y < topPosLista)
        {
            Vector3 worldPos = lista.transform.position;
            worldPos.y = lista.transform.position.y + offLista * Time.deltaTime  * (1/Time.timeScale) ;
            lista.transform.position = worldPos;
            offLista += 200 *  Time.deltaTime  * (1/Time.timeScale) ;
            topBottom = 1;

            yield return null;
        }

        while(lista.transform.localPosition.y > bottomPosLista)
        {
            Vector3 localPos = lista.transform.localPosition;
            localPos.y = lista.transform.localPosition.y + offLista * Time.deltaTime  * (1/Time.timeScale) ;
            lista.transform.localPosition = localPos;
            offLista -= 200 *  Time.deltaTime  * (1/Time.timeScale) ;
            topBottom = 2;
            yield return null;
        }

        // topBottom records which bound was crossed (1 top, 2 bottom); if neither was crossed the
        // position stays as it is.
        if(topBottom == 1)
        {
            Vector3 topPos = lista.transform.localPosition;
            topPos.y = topPosLista;
            lista.transform.localPosition = topPos;
        }
        if(topBottom == 2)
        {
            Vector3 bottomPos = lista.transform.localPosition;
            bottomPos.y = bottomPosLista;
            lista.transform.localPosition = bottomPos;
        }

        onceEndLista = false;
    }

    public IEnumerator mUpdate()
    {
        Ray ray;
        var touchval = true;
        var loop = true;

        slotName = "";

        while (!isListaSetUp)
        {
            yield return null;
        }
        while (loop)
        {
            // Input is ignored while the store camera is off.
            while(!storeCam.enabled)
            {
                yield return null;
            }

            if(focus == 0)
            {

                // With no button held, the drag state is cleared every frame.
                if (!Input.GetMouseButton(0))
                {
                    touchScroll = -1;
                    scroolIt = false;

                }
           
                if(Input.GetMouseButtonDown(0) == touchval)
                {
                    ray = storeCam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit [] hits = null;
            
                    hits = Physics.RaycastAll(ray, 1000);
             
                    if (hits==null) yield break;
                    // On press, the first hit that has a ButtonGUI starts that button and stops
                    // the search; otherwise the name of the last non-scroll hit becomes the tap
                    // candidate.
                    for(int i=0;i<hits.Length;i++) 
                    {
                        RaycastHit hit = hits[i];
               
                        Transform mTransform = hit.transform;

                        mButton = (ButtonGUI) mTransform.GetComponent(typeof(ButtonGUI));

                        if(mButton)      
                        {
                            slotName = "pestana";
                            mButton.clickMeBegin();
                            lastTouchPos = Input.mousePosition;
                            break;
                        }
                        else
                        {
                            if(mTransform.name.Contains("scroll"))
                            {
                                continue;
                            }
                            slotName = mTransform.name;
                            lastTouchPos = Input.mousePosition;
                        }
                    }
                }
                if(Input.GetMouseButton(0) == touchval)
                {
                    Ray ray2 = storeCam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit [] hits2 = null;
                    hits2 = Physics.RaycastAll(ray2, 1000);

                    if (hits2==null) yield break;
                    for(int i=0;i<hits2.Length;i++)
                    {
                        RaycastHit hit2 = hits2[i];
            
                        Transform mTransform2 = hit2.transform;

                        if(mTransform2.name.Contains("scroll"))
                        {
                            // The first held frame over a scroll object only records the start
                            // point, so no jump is made.
                            if(touchScroll <0)
                            {
                                touchScroll = 0;
                                rel.x = 0;
                                rel.y = 0;
                                abs.x = Input.mousePosition.x;
                                abs.y = Input.mousePosition.x;

                                mLastTouch.x = Input.mousePosition.x;
                                mLastTouch.y = Input.mousePosition.y;
                            }
                            else if(touchScroll==0)
                            {
                                abs.x = Input.mousePosition.x;
                                abs.y = Input.mousePosition.y;

                                rel.x = Input.mousePosition.x - mLastTouch.x;
                                rel.y = Input.mousePosition.y - mLastTouch.y;

                                float relAspect = rel.y * aspect;
                                // A drag becomes a scroll when the scaled movement in one frame
                                // passes 0.8, e.g. 1 pixel at aspect 1. The frame that crosses the
                                // threshold only switches modes; later frames move the list.
                                if(scroolIt)
                                {
                                    subirLista(rel.y);
                                }else if(relAspect < -0.8f ||relAspect > 0.8f)
                                {
                                    slotName = "scroll";
                                    scroolIt = true;
                                }
                            }

                            mLastTouch.x = Input.mousePosition.x;
                            mLastTouch.y = Input.mousePosition.y;
                        }
                    }
                }

                if (Input.GetMouseButtonUp(0) == touchval)
                {
                    Ray ray3 = storeCam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit [] hits3 = null;
                    hits3 = Physics.RaycastAll(ray3, 2000);
           
                    if (hits3==null) yield break;
                    for(int i=0;i<hits3.Length;i++) 
                    {
                        RaycastHit hit3 = hits3[i];
                        Transform mTransform3 = hit3.transform;

                        ButtonGUI buttonTemp = (ButtonGUI) mTransform3.GetComponent(typeof(ButtonGUI));

                        // A release finishes a button only if it lands on the same ButtonGUI that
                        // was pressed.
                        if(mButton == buttonTemp && mButton)
                        {
                            mButton.clickMeEnd();
                            mButton = null;
                            break;
                        }
                        else
                        {
                            if(mTransform3.name.Contains("scroll"))
                            {
                                continue;
                            }

                            // A tap counts only if the pointer moved less than 20 pixels
                            // vertically and the release lands on the object named at press time.
                            if(Mathf.Abs(lastTouchPos.y - Input.mousePosition.y)<20)
                            {
                                if(slotName == mTransform3.name)
                                {
                                    ButtonPU buttonPUTemp = (ButtonPU) mTransform3.GetComponent(typeof(ButtonPU));

                                    if(buttonPUTemp)
                                    {
                                        // Setting focus to 1 stops this loop from handling input
                                        // until focus is set back to 0.
                                        focus = 1;
                                        buttonPUTemp.clickMePU();
                                    }
                                    
                                    slotName = "";
                                    scroolIt = false;
                                }
                            }
                        }
                    }

                    // A release after scrolling hands the last rel.y to rastro for inertia.
                    if(slotName.Contains("scroll"))
                    {
                        scroolIt = false;
                        StartCoroutine("rastro");
                    }
                    slotName = "";
                    touchScroll = -1;

                    scroolIt = false;

                    // A pressed button that was not released over itself is reset.
                    if(mButton)
                    {
                        mButton.clickReset();
                        mButton = null;
                    }
                }
            }

            yield return null;
        }
    }
}
