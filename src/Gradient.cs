/*
 * A UI mesh effect that colors each vertex by its position along one axis. The low edge gets
 * EndColor and the high edge gets StartColor. ModifyMesh reads the vertex stream to find the
 * minimum and maximum on that axis, then rewrites each vertex color through the helper. Offset
 * shifts where the blend falls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public enum Type
	{
		Vertical,
		Horizontal
	}

	[SerializeField] private Color32 StartColor = Color.white;
	[SerializeField] private Color32 EndColor = Color.black;
  
    [SerializeField]
    public Gradient.Type GradientType;
	[SerializeField, Range(-1.5f, 1.5f)]
    public float Offset;


	public override void ModifyMesh(VertexHelper helper)
	{
		// Inactive effects and empty meshes are left untouched, which also keeps vertexList[0]
		// below from being read on an empty list.
		if (!IsActive() || helper.currentVertCount == 0)
		{
			return;
		}

		List<UIVertex> vertexList = new List<UIVertex>();
		helper.GetUIVertexStream(vertexList);

		int nCount = vertexList.Count;
		switch (GradientType)
		{
			case Gradient.Type.Vertical:

				float bottomY = vertexList[0].position.y;
				float topY = vertexList[0].position.y;
				float y = 0;

				// Index 0 already seeded both bounds, so the scan stops at 1. The else-if never
				// misses a new minimum, because a value above topY cannot also be below bottomY.
				for (int i = nCount - 1; i >= 1; --i)
				{
					y = vertexList[i].position.y;
					if (y > topY)
					{
						topY = y;
					}
					else if (y < bottomY)
					{
						bottomY = y;
					}
				}

				// Stores the reciprocal of the height so the loop multiplies. For example, bottom
				// 0 and top 200 give 0.005, so a vertex at y 100 with Offset 0 gets t 0.5.
				float uiElementHeight = 1 / (topY - bottomY);

				UIVertex uiVertex = new UIVertex();
				for (int i = 0; i < helper.currentVertCount; ++i)
				{
					helper.PopulateUIVertex(ref uiVertex, i);
					// Color32.Lerp clamps t to 0..1, so Offset moves the split point. With Offset
					// 0.5, the whole lower half is EndColor.
					uiVertex.color = Color32.Lerp(EndColor, StartColor, (uiVertex.position.y - bottomY) * uiElementHeight - Offset);
					helper.SetUIVertex(uiVertex, i);
				}

				break;
			case Gradient.Type.Horizontal:

				// Mirrors the vertical case with x in place of y: the left edge gets EndColor and
				// the right edge gets StartColor.
				float bottomX = vertexList[0].position.x;
				float topX = vertexList[0].position.x;
				float x = 0;

				for (int i = nCount - 1; i >= 1; --i)
				{
					x = vertexList[i].position.x;
					if (x > topX)
					{
						topX = x;
					}
					else if (x < bottomX)
					{
						bottomX = x;
					}
				}

				float uiElementWidth = 1 / (topX - bottomX);

				UIVertex uiVertex2 = new UIVertex();
				for (int i = 0; i < helper.currentVertCount; ++i)
				{
					helper.PopulateUIVertex(ref uiVertex2, i);
					uiVertex2.color = Color32.Lerp(EndColor, StartColor, (uiVertex2.position.x - bottomX) * uiElementWidth - Offset);
					helper.SetUIVertex(uiVertex2, i);
				}

				break;
		}
	}   
}
