/*
 * A UI graphic that draws nothing, since OnPopulateMesh clears the mesh, yet it still takes part
 * in UI raycasts.
 */
namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Empty Image", 12)]
    public class EmptyImage4Raycast : MaskableGraphic
    {
        protected EmptyImage4Raycast()
        {
            useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
