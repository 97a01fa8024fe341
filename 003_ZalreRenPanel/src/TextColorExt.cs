/*
 * Recolours the vertices of a UI graphic's mesh in one of two modes. In middle mode, each
 * four-vertex quad is split into an upper and a lower half, with new left and right midpoints set
 * to the configured colour, so the colour peaks across the middle of each glyph. Otherwise it
 * blends from the first vertex's colour to the configured colour across the mesh's bounding box,
 * vertically or horizontally.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TextColorExt : BaseMeshEffect
{
	private enum Direction
	{
		Vertical,
		Horizontal
	}

	[SerializeField]
	private Direction mDirection;
	[SerializeField]
	Color color = Color.white;
	[SerializeField]
	private bool isMid = true;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}
		if(vh.currentVertCount == 0)
		{
			return;
		}

		if (isMid)
		{
			List<UIVertex> newVertexts = new List<UIVertex>();
			// Reads the mesh four vertices at a time, so the vertex count is taken to be a
			// multiple of 4.
			for (int i = 0; i < vh.currentVertCount; i = i + 4)
			{
				UIVertex up1 = new UIVertex();
				UIVertex up2 = new UIVertex();
				UIVertex down1 = new UIVertex();
				UIVertex down2 = new UIVertex();
				vh.PopulateUIVertex(ref up1, i);
				vh.PopulateUIVertex(ref up2, i + 1);
				vh.PopulateUIVertex(ref down1, i + 2);
				vh.PopulateUIVertex(ref down2, i + 3);

				UIVertex middle1 = new UIVertex();
				// middle1 sits halfway between up2 and down1, and middle2 halfway between up1 and
				// down2. Their UVs are averaged the same way, so the texture does not shift.
				middle1.position = (up2.position + down1.position) / 2;
				middle1.uv0 = (up2.uv0 + down1.uv0) / 2;
				middle1.color = color;
				middle1.normal = up1.normal;
				middle1.tangent = up1.tangent;

				UIVertex middle2 = new UIVertex();
				middle2.position = (up1.position + down2.position) / 2;
				middle2.uv0 = (up1.uv0 + down2.uv0) / 2;
				middle2.color = color;
				middle2.normal = up1.normal;
				middle2.tangent = up1.tangent;


				// The new order per quad is up1, up2, middle1, down1, down2, middle2. The index
				// pattern below relies on this order.
				newVertexts.Add(up1);
				newVertexts.Add(up2);
				newVertexts.Add(middle1);
				newVertexts.Add(down1);
				newVertexts.Add(down2);
				newVertexts.Add(middle2);
			}

			List<int> indexs = new List<int>();
			for (int i = 0; i < newVertexts.Count; i = i + 6)
			{
				// Offsets 0,1,2 and 0,2,5 form the upper half. Offsets 2,3,4 and 2,4,5 form the
				// lower half. The original corners keep their colours.
				indexs.Add(i);
				indexs.Add(i + 1);
				indexs.Add(i + 2);

				indexs.Add(i);
				indexs.Add(i + 2);
				indexs.Add(i + 5);

				indexs.Add(i + 2);
				indexs.Add(i + 3);
				indexs.Add(i + 4);

				indexs.Add(i + 2);
				indexs.Add(i + 4);
				indexs.Add(i + 5);
			}

			vh.Clear();
			vh.AddUIVertexStream(newVertexts, indexs);

			return;
		}


		// GetUIVertexStream returns a flat triangle list, which is why AddUIVertexTriangleStream
		// is used at the end.
		List<UIVertex> vertexs = new List<UIVertex>();
		vh.GetUIVertexStream(vertexs);

		if(vertexs == null || vertexs.Count == 0)
		{
			return;
		}

		// The first vertex's colour is the start of the gradient for the whole mesh.
		Color startColor = vertexs[0].color;

		float xMax = vertexs[0].position.x;
		float xMin = vertexs[0].position.x;
		float yMax = vertexs[0].position.y;
		float yMin = vertexs[0].position.y;

		for(int i = 1; i < vertexs.Count; ++i)
		{
			var posY = vertexs[i].position.y;
			if(posY > yMax)
			{
				yMax = posY;
			}
			else if(posY < yMin)
			{
				yMin = posY;
			}

			var posX = vertexs[i].position.x;
			if(posX > xMax)
			{
				xMax = posX;
			}
			else if(posX < xMin)
			{
				xMin = posX;
			}
		}

		for(int i = 0; i < vertexs.Count; ++i)
		{
			var vertex = vertexs[i];
			float lerpAmount = 0;

			if(mDirection == Direction.Vertical)
			{
				// The position is normalised into 0..1 over the bounds. With yMin 0 and yMax 20, a
				// vertex at y 5 gets 0.25, a quarter of the way toward the configured colour. In
				// vertical mode the bottom keeps the start colour.
				lerpAmount = (vertex.position.y - yMin) / (yMax - yMin);
			}
			else
			{
				lerpAmount = (vertex.position.x - xMin) / (xMax - xMin);
			}

			vertex.color = Color.Lerp(startColor, color, lerpAmount);
			vertexs[i] = vertex;
		}
		vh.Clear();
		vh.AddUIVertexTriangleStream(vertexs);
	}
}
