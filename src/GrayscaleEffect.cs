/*
 * Camera image effect that blits each frame through a material built from curShader, passing
 * grayScaleAmount as _LuminosityAmount; GrayGradient animates that amount between 0 and 1 in fixed
 * steps. The material is created on first use and destroyed on disable.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode()]
public class GrayscaleEffect : MonoBehaviour 
{
    public float grayScaleAmount = 1;
    public Shader curShader;
    private Material curMaterial;

    public Material material 
    {
        get 
        {
            // Recreated after OnDisable destroys it, because a destroyed Unity object compares
            // equal to null; HideAndDontSave keeps it out of the hierarchy and out of saved
            // scenes.
            if(curMaterial == null) 
            {
                curMaterial = new Material(curShader);
				curMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return curMaterial;
        }
    }

    void Start() 
    {
        if(!SystemInfo.supportsImageEffects)
        {  
            enabled = false;  
            return;  
        }

        // A null shader leaves the component on, and OnRenderImage then copies the image
        // unchanged.
        if(curShader!=null && !curShader.isSupported)  
            enabled = false;
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) 
    {
        if(curShader != null) 
        {
            material.SetFloat("_LuminosityAmount", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, material);
        } 
        else 
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

    public void GrayGradient(float time, bool fadeIn)
    {
        if(fadeIn)
        {
            StartCoroutine(DoFadeIn(time));
        }
        else
        {
            StartCoroutine(DoFadeOut(time));
        }
    }


    /// <summary>
    /// Starts from 1 whatever the current amount; with time 1 and a 0.02 s fixed step it drops 0.02
    /// per step, about 50 steps.
    /// </summary>
    IEnumerator DoFadeOut(float time)
    {
        this.grayScaleAmount = 1f;
        float per = 1f/time;
        while(this.grayScaleAmount > 0f)
        {
            this.grayScaleAmount -= per*Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }
        this.grayScaleAmount = 0f;
    }
    IEnumerator DoFadeIn(float time)
    {
        this.grayScaleAmount = 0f;
        float per = 1f/time;
        while(this.grayScaleAmount < 1f)
        {
            this.grayScaleAmount += per*Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }
        this.grayScaleAmount = 1f;
    }

    void OnDisable()
    {
        if(curMaterial != null)
            DestroyImmediate(curMaterial); 
    }
}
