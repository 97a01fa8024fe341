/// <summary>
/// Grid node for an A* search: X and Y locate the cell, Parent links back along the path, and F = G
/// + H ranks the nodes.
/// </summary>
public class Point
{
    public int X;
    public int Y;
    public Point Parent { get; set; }

    /// <summary>
    /// G 起始点到当前点移动消耗的格子数
    /// H 当前点到终点估计移动多少格子（忽略障碍物用勾股定理来计算）
    /// F=G+H
    /// </summary>
    public float H;
    public float G;
    public float F;
    public bool Walkable;//障碍物

    public Point(int x, int y, Point parent = null)
    {
        X = x;
        Y = y;
        Parent = parent;
    }

    /// <summary>
    /// H must already be set, because F is recomputed from it using the new G.
    /// </summary>
    public void UpdateParent(Point parent, float g)
    {
        Parent = parent;
        G = g;
        F = G + H;
    }
}
