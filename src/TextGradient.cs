/*
 * Mesh effect that colours UI vertices by height. A first pass finds the highest and lowest vertex
 * y, and a second blends from bottomColor to topColor by each vertex's relative height.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class TextGradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        float topY = -1;
        float bottomY = -1;

        for (var i = 0; i < vh.currentVertCount; ++i)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);

            // The first vertex sets both bounds.
            if (i == 0)
            {
                topY = vertex.position.y;
                bottomY = vertex.position.y;
            }

            if (vertex.position.y > topY)
            {
                topY = vertex.position.y;
            }
            else if (vertex.position.y < bottomY)
            {
                bottomY = vertex.position.y;
            }
        }

        var height = topY - bottomY;

        for (var i = 0; i < vh.currentVertCount; ++i)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            // For example, with bottomY -10 and topY 30 the height is 40, so a vertex at y 10 gets
            // t 0.5, halfway between the colours.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / height);
            vh.SetUIVertex(vertex, i);
        }
    }
}
