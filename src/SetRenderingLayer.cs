/*
 * Sets the Renderer's sorting layer and order from inspector values at Start, also in edit mode.
 * SetOrder shifts the current order and Reset restores the configured one.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderingLayer : MonoBehaviour
{
    public string sortingLayer;
    public int sortingOrder;

    private Renderer render;
	void Start () 
    {
        render = GetComponent<Renderer>();
        render.sortingLayerName = sortingLayer;
        render.sortingOrder = sortingOrder;
	}

    public void SetOrder(int order)
    {
        // Adds to the current order, so repeated calls accumulate until Reset.
        render.sortingOrder = render.sortingOrder + order;
    }

    public void Reset()
    {
        if (render == null)
        {
            render = GetComponent<Renderer>();
        }

         render.sortingOrder = sortingOrder;
    }
}
