/*
 * Widens the gaps between characters of a UI Text by moving mesh vertices sideways. The text is
 * split on '\n', and each line is mapped to a range of the triangle stream, assuming six stream
 * vertices per character. Every character is shifted by the spacing times its position in its
 * line. The moved vertices are written back into the four-vertex quads the VertexHelper holds.
 * Each line is then re-centred or right-aligned to match the Text's alignment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds the triangle-stream vertex range covered by a run of characters, at six vertices per
/// character. For example, Line(0, 4) spans indices 0 to 23 with 24 vertices.
/// </summary>
public class Line
{
    private int _startVertexIndex;
    private int _endVertexIndex;
    private int _vertexCount;

    public int StartVertexIndex
    {
        get
        {
            return _startVertexIndex;
        }
    }

    public int EndVertexIndex
    {
        get
        {
            return _endVertexIndex;
        }
    }

    public int VertexCount
    {
        get
        {
            return _vertexCount;
        }
    }

    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        _endVertexIndex = length * 6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }
}
[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect {
    public float _textSpacing = 1;
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        var text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }

        var vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        var newLine = '\n';
        var textStrArr = text.text.Split(newLine);

        Line[] lines = new Line[textStrArr.Length];
        for (int index = 0; index < lines.Length; index++)
        {
            if (index == 0)
            {
                lines[index] = new Line(0, textStrArr[index].Length + 1);
            }
            else if (index > 0 && index < lines.Length - 1)
            {
                lines[index] = new Line(lines[index - 1].EndVertexIndex + 1, textStrArr[index].Length + 1);
            }
            else
            {
                lines[index] = new Line(lines[index - 1].EndVertexIndex + 1, textStrArr[index].Length);
            }
        }
        for (int indexLine = 0; indexLine < lines.Length; indexLine++)
        {
            var startIndexPos = Vector3.zero;
            var endIndexPos = Vector3.zero;
            var startIndexOriPos = Vector3.zero;
            var endIndexOriPos = Vector3.zero;
            for (int index = lines[indexLine].StartVertexIndex; index <= lines[indexLine].EndVertexIndex; index++)
            {

                if (index >= 0 && index < vertexList.Count)
                {
                    UIVertex vertexOri = vertexList[index];
                    // Vector3.zero is used to mean "not set yet", so the first vertex read fixes
                    // the line's start position.
                    if (startIndexOriPos == Vector3.zero)
                    {
                        startIndexOriPos = new Vector3(vertexOri.position.x, vertexOri.position.y, vertexOri.position.z);
                    }
                    endIndexOriPos = new Vector3(vertexOri.position.x, vertexOri.position.y, vertexOri.position.z);
                    UIVertex vertex = vertexList[index];
                    if (index != lines[indexLine].StartVertexIndex)
                    {
                        // Integer division by 6 gives the character's index within its line. With
                        // spacing 2, stream index Start+13 is character 2 and moves 4 units right.
                        // The whole first character stays put.
                        vertex.position += new Vector3(_textSpacing * ((index - lines[indexLine].StartVertexIndex) / 6), 0, 0);
                    }
                    if (startIndexPos == Vector3.zero)
                    {
                        startIndexPos = new Vector3(vertex.position.x, vertex.position.y, vertex.position.z);
                    }
                    endIndexPos = new Vector3(vertex.position.x, vertex.position.y, vertex.position.z);
                    vertexList[index] = vertex;
                    // A quad's stream order is 0,1,2,2,3,0. Stream slots 0 to 2 write quad
                    // vertices 0 to 2, and slot 4 writes quad vertex 3. For example, index 10
                    // (quad 1, slot 4) writes vertex 4*1+3 = 7.
                    if (index % 6 <= 2)
                    {
                        vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6);
                    }
                    if (index % 6 == 4)
                    {
                        vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6 - 1);
                    }
                }
            }
            // Moves the widened line back by the difference between its old and new midpoints. A
            // line that grew 6 units shifts 3 units left and stays centred.
            if (text.alignment == TextAnchor.UpperCenter || text.alignment == TextAnchor.MiddleCenter || text.alignment == TextAnchor.LowerCenter)
            {
                Vector3 oriCenter = startIndexOriPos + ((endIndexOriPos - startIndexOriPos) / 2);
                Vector3 nCenter = startIndexPos + ((endIndexPos - startIndexPos) / 2);
                for (int index = lines[indexLine].StartVertexIndex; index <= lines[indexLine].EndVertexIndex; index++)
                {
                    if (index >= 0 && index < vertexList.Count)
                    {
                        UIVertex vertex = vertexList[index];
                        vertex.position += oriCenter - nCenter;
                        vertexList[index] = vertex;
                        if (index % 6 <= 2)
                        {
                            vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6);
                        }
                        if (index % 6 == 4)
                        {
                            vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6 - 1);
                        }
                    }
                }
            }
            // Moves the line so its last vertex returns to its original right end. Left-aligned
            // text needs no shift, because its first vertex never moves.
            if (text.alignment == TextAnchor.UpperRight || text.alignment == TextAnchor.MiddleRight || text.alignment == TextAnchor.LowerRight)
            {
                Vector3 rOri = endIndexOriPos;
                Vector3 rn = endIndexPos;
                for (int index = lines[indexLine].StartVertexIndex; index <= lines[indexLine].EndVertexIndex; index++)
                {
                    if (index >= 0 && index < vertexList.Count)
                    {
                        UIVertex vertex = vertexList[index];
                        vertex.position += rOri - rn;
                        vertexList[index] = vertex;
                        if (index % 6 <= 2)
                        {
                            vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6);
                        }
                        if (index % 6 == 4)
                        {
                            vh.SetUIVertex(vertex, (index / 6) * 4 + index % 6 - 1);
                        }
                    }
                }
            }
        }
    }
}
