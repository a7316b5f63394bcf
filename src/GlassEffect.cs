/*
 * Animates a blur on the attached Image's material by writing _blurSizeXY between 0 and 3.14 in
 * fixed steps; a fade-out ends by deactivating the object, and OnDisable then zeroes the blur.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GlassEffect : MonoBehaviour 
{
    /// <summary>
    /// Seconds per unit of blur: at 0.02 with a 0.02 s fixed step, each step adds 1, so a full
    /// fade-in takes 4 steps before snapping to 3.14.
    /// </summary>
    public float GradientTime = 0.02f;
    private float GlassAmount_ = 0;
    private Material curMaterial;

    void Awake()
    {
        curMaterial = GetComponent<Image>().material;
        curMaterial.SetFloat("_IsMobile",1f);
    }

    void OnDisable()
    {
        curMaterial.SetFloat("_blurSizeXY",0);
    }

    public void GlassGradient(bool fadeIn)
    {
        // StartCoroutine needs an active object, so an inactive one must be activated before it
        // can fade in.
        if(!gameObject.activeInHierarchy)
            return;
        // A fade still running in the other direction is stopped first.
        StopAllCoroutines();
        if(fadeIn)
            StartCoroutine(DoFadeIn());
        else
            StartCoroutine(DoFadeOut());
    }

    IEnumerator DoFadeOut()
    {
        var per = 1f/this.GradientTime;
        while(this.GlassAmount_ > 0f)
        {
            this.GlassAmount_ -= per*Time.fixedDeltaTime;
            curMaterial.SetFloat("_blurSizeXY",GlassAmount_);
            yield return new WaitForFixedUpdate();
        }
        this.GlassAmount_ = 0f;
        curMaterial.SetFloat("_blurSizeXY",GlassAmount_);
        gameObject.SetActive(false);
    }

    IEnumerator DoFadeIn()
    {
        var per = 1f/this.GradientTime;
        while(this.GlassAmount_ < 3.14f)
        {
            this.GlassAmount_ += per*Time.fixedDeltaTime;
            curMaterial.SetFloat("_blurSizeXY",GlassAmount_);
            yield return new WaitForFixedUpdate();
        }
        this.GlassAmount_ = 3.14f;
        curMaterial.SetFloat("_blurSizeXY",GlassAmount_);
    }
}
