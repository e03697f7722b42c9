/*
 * Loops the Aby_mapa clip on this object. When animate runs, it switches to Aby_desv and shows the
 * aby2 renderer while its Aby2 clip plays forward and then backward, then returns to the loop and
 * hides aby2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class abyPrincipal : MonoBehaviour
{
    public Renderer aby2;

    private Animation aby2Anim;

    private Animation abyMapAnim;

    private bool isAnim;

    public virtual void Start()
    {
        aby2.enabled = false;
        aby2Anim = aby2.animation;
        abyMapAnim = ((Component)transform).animation;
        abyMapAnim["Aby_mapa"].wrapMode = WrapMode.Loop;
        abyMapAnim.Play("Aby_mapa");
    }

    public virtual IEnumerator animate()
    {
        // isAnim blocks overlapping runs until the reverse pass ends.
        if (isAnim) yield break;
        isAnim = true;
        aby2.enabled = true;
        abyMapAnim["Aby_desv"].wrapMode = WrapMode.Once;
        abyMapAnim.Play("Aby_desv");
        aby2Anim["Aby2"].wrapMode = WrapMode.Once;
        aby2Anim["Aby2"].speed = 1;
        aby2Anim.Play("Aby2");
        while (aby2Anim.isPlaying)
            yield return null;
        aby2Anim["Aby2"].wrapMode = WrapMode.Once;
        // Starting at the clip's end with speed -1 plays it in reverse.
        aby2Anim["Aby2"].time = aby2Anim["Aby2"].length;
        aby2Anim["Aby2"].speed = -1;
        aby2Anim.Play("Aby2");
        while (aby2Anim.isPlaying)
            yield return null;
        abyMapAnim.Play("Aby_mapa");
        aby2.enabled = false;
        isAnim = false;
    }

    public virtual void Main()
    {
    }

    
}
