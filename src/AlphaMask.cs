/*
 * Each frame, also in the editor, sets the Image material's _Color to black with Progress as its
 * alpha.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
public class AlphaMask : MonoBehaviour 
{
    public float Progress;
    private Material curMaterial;

    void Start()
    {
        curMaterial = GetComponent<Image>().material;
    }

    void Update()
    {
        curMaterial.SetColor("_Color",new Color(0f,0f,0f,Progress));
    }
}
