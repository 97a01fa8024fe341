/*
 * Builds a graph of game maps from MapConfigInfo links and precomputes the shortest chain of map
 * changes between every pair of maps. Init creates one MapNode per config and records each link in
 * both directions, with cost 1, in a flattened adjacency matrix. It then runs Dijkstra from every
 * map and stores the results in allPathDic. GetMapPath only reads that table, so it returns null
 * until Init has run, and the bVisited flags on the nodes are shared scratch state.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using ZalreRen.Models.MapModels;


public class MapData
{
    /// <summary>
    /// 当前scene
    /// </summary>
    public MapManager currMapManager;

    /// <summary>
    /// Row-major n by n matrix, where n is vList.Count, so cell (r, c) is at r * n + c. It holds 0
    /// on the diagonal, 9999 for no link and 1 for a link.
    /// </summary>
    private int[] edgesMatrix = null;// 实际的二维矩阵的一维化

    private List<MapNode> vList = new List<MapNode>();//节点数量（相当于graph的顶点数组）

    /// <summary>
    /// Keyed by the config object, so every link target must resolve to a key added here, or the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<MapConfigInfo, MapNode> mapNodePairs = new Dictionary<MapConfigInfo, MapNode>();//所有地图节点的字典

    /// <summary>
    /// Maps the start map id to the target map id to a node path that includes both ends, or to
    /// null when the target is unreachable.
    /// </summary>
    private Dictionary<string, Dictionary<string, List<MapNode>>> allPathDic = new Dictionary<string, Dictionary<string, List<MapNode>>>();

    public void Init()
    {
        IEnumerable<MapConfigInfo> mapObjs = Melvitor.DataStorage.GetObjects<MapConfigInfo>();

        foreach (var item in mapObjs)//创建所有节点
        {
            MapNode node = new MapNode(Melvitor.DataStorage.GetDataId(item));
            AddVertex(node);
            mapNodePairs.Add(item, node);
        }

        foreach (var item in mapObjs)//创建所有数据源节点之间的映射方式
        {
            MapNode targetNode = mapNodePairs[item];

            foreach (var edgePointItem in item.MapNextMapPointLocations)//目标节点的所有链接对应的数据源节点
            {
                if (edgePointItem.GetMapObject() != null)
                {
                    MapNode edgeNode = mapNodePairs[edgePointItem.GetMapObject()];

                    // The indexes are positions in vList, which are also the matrix rows and
                    // columns.
                    SetMatrix(vList.IndexOf(targetNode), vList.IndexOf(edgeNode), 1);
                }
            }
        }
        PrintMatrix();

        // Dijkstra runs only after all links are set, because it reads the finished matrix.
        foreach (var item in mapObjs)
        {
            Dijkstra(item);
        }
    }

    /// <summary>
    /// Returns null when either id is unknown or the target is unreachable. Asking for a map to
    /// itself returns a two-element list holding that node twice.
    /// </summary>
    public List<MapNode> GetMapPath(string startMap, string targetMap)
    {
        if (allPathDic.ContainsKey(startMap) && allPathDic[startMap].ContainsKey(targetMap))
        {
            return allPathDic[startMap][targetMap];
        }

        return null;
    }

    #region 矩阵关于点（代表场景）与边（代表切换动作），在相关字典中存储了场景名字与对应解析的场景数据节点
    /// <summary>
    /// 添加节点（直接，代表场景）
    /// </summary>
    /// <param name="vertex"></param>
    void AddVertex(MapNode vertex)
    {
        vList.Add(vertex);
    }

    /// <summary>
    /// 设置矩阵数据
    /// </summary>
    /// <param name="row">节点行</param>
    /// <param name="col">节点列</param>
    /// <param name="val">权限值</param>
    void SetMatrix(int row, int col, int val)
    {
        int size = vList.Count;
        // The matrix is allocated on the first link, after all nodes exist. If no link exists at
        // all, it stays null, and GetMatrixVal then reports 0 for every pair.
        if (edgesMatrix == null)
        {
            edgesMatrix = new int[size * size];

            for (int row1 = 0; row1 < size; row1++)
            {
                for (int col1 = 0; col1 < size; col1++)
                {
                    if (row1 == col1)
                    {
                        edgesMatrix[row1 * size + col1] = 0;
                        edgesMatrix[col1 * size + row1] = 0;
                    }
                    else
                    {
                        edgesMatrix[row1 * size + col1] = 9999;
                        edgesMatrix[col1 * size + row1] = 9999;
                    }
                }
            }
        }

        // Writing both cells makes every link two-way.
        edgesMatrix[row * size + col] = val;
        edgesMatrix[col * size + row] = val;
    }

    /// <summary>
    /// 获取某节点的状态
    /// </summary>
    /// <param name="row"></param>
    /// <param name="col"></param>
    /// <returns></returns>
    int GetMatrixVal(int row, int col)
    {
        int size = row * vList.Count + col;
        // Out-of-range indexes or a missing matrix yield 0.
        if (edgesMatrix != null && size < edgesMatrix.Length)
        {
            return edgesMatrix[row * vList.Count + col];
        }

        return 0;
    }

    /// <summary>
    /// 重置所有节点的遍历状态为false
    /// </summary>
    void ResetNode()
    {
        for (int i = 0; i < vList.Count; ++i)
        {
            vList[i].bVisited = false;
        }
    }

    /// <summary>
    /// 打印矩阵
    /// </summary>
    void PrintMatrix()
    {
        for (int r = 0; r < vList.Count; ++r)
        {
            string str = null;
            for (int c = 0; c < vList.Count; ++c)
            {
                int size = r * vList.Count + c;
                if (edgesMatrix != null && size < edgesMatrix.Length)
                {
                    int val = edgesMatrix[r * vList.Count + c];
                    str += val + " ";
                }
            }
        }
    }

    /// <summary>
    /// 深度优先遍历
    /// </summary>
    /// <param name="nodeIndex"></param>
    void DepthFirstTraverse(int nodeIndex)
    {
        // Relies on bVisited, so ResetNode must run before another traversal.
        vList[nodeIndex].bVisited = true;
        for (int i = 0; i < vList.Count; ++i)
        {
            if (GetMatrixVal(nodeIndex, i) != 0)
            {
                if (!vList[i].bVisited)
                    DepthFirstTraverse(i);
            }
        }
    }

    /// <summary>
    /// 广度优先遍历
    /// </summary>
    /// <param name="nodeIndex"></param>
    void DbreadthFirstTraverse(int nodeIndex)
    {
        vList[nodeIndex].bVisited = true;
        List<int> list = new List<int>();
        list.Add(nodeIndex);
        DbreadFirstTraverseImpl(ref list);
    }

    /// <summary>
    /// Handles one layer per recursion: lst gathers the unvisited neighbours of the current layer,
    /// and the recursion stops when a layer adds none.
    /// </summary>
    void DbreadFirstTraverseImpl(ref List<int> list)
    {
        List<int> lst = new List<int>();
        for (int i = 0; i < list.Count; ++i)
        {
            for (int j = 0; j < vList.Count; ++j)
            {
                int index = list[i];
                if (GetMatrixVal(index, j) != 0)
                {
                    if (!vList[j].bVisited)
                    {
                        vList[j].bVisited = true;
                        lst.Add(j);
                    }
                }
            }
        }

        if (lst.Count == 0)
            return;

        DbreadFirstTraverseImpl(ref lst);
    }
    #endregion

    #region 迪杰斯特拉算法  最小路径
    /// <summary>
    /// 迪杰斯特拉算法--计算并保存起始点到各顶点的最短路径
    /// </summary>
    /// <param name="startMap"></param>
    void Dijkstra(MapConfigInfo startMap)
    {
        // Clears visited flags left by the previous run, since all runs share the same nodes.
        ResetNode();
        int startIndex = vList.IndexOf(mapNodePairs[startMap]);
        int vexCount = vList.Count;

        List<MapNode>[] paths = new List<MapNode>[vexCount];
        int[] dists = new int[vexCount];
        for (int i = 0; i < vexCount; ++i)
        {
            // The initial path is start then target even when there is no direct link, so an
            // unreachable map keeps a two-node path with distance 9999 here and is stored as null.
            paths[i] = new List<MapNode>() { vList[startIndex], vList[i] };//为开始点到节点创建路径List
            dists[i] = GetMatrixVal(startIndex, i);// 建立直接路径时候的邻接矩阵
        }

        vList[startIndex].bVisited = true;

        // Each round settles one more node, giving n - 1 rounds for n nodes because the start is
        // already settled.
        for (int i = 1; i < vexCount; ++i)
        {
            int min = -1;
            // 99999 is above the no-link value 9999, so an unreachable node can still be picked,
            // and min never stays -1 while unsettled nodes remain.
            int minDis = 99999;

            for (int j = 0; j < vexCount; ++j)
            {
                if (!vList[j].bVisited && dists[j] < minDis)
                {
                    min = j;
                    minDis = dists[j];
                }
            }

            vList[min].bVisited = true;

            for (int j = 0; j < vexCount; ++j)
            {
                // From an unreachable node the sum is at least 9999, which never beats an existing
                // 9999, so unreachable nodes keep 9999. Example: for the chain A-B-C from A, dists
                // start as [0, 1, 9999]; picking B gives C 1 + 1 = 2 and the path A, B, C.
                int dis = dists[min] + GetMatrixVal(min, j);
                if (!vList[j].bVisited && dis < dists[j])
                {
                    dists[j] = dis;
                    // Concat builds a new list, so paths that share a prefix do not change each
                    // other.
                    paths[j] = paths[min].Concat(new List<MapNode>() { vList[j] }).ToList();
                }
            }
        }

        for (int i = 0; i < vexCount; ++i)
        {
            if (!allPathDic.ContainsKey(vList[startIndex].mapId))
            {
                allPathDic.Add(vList[startIndex].mapId, new Dictionary<string, List<MapNode>>());
            }

            // Any distance of 9999 or more is stored as null, which GetMapPath returns as
            // unreachable.
            allPathDic[vList[startIndex].mapId].Add(vList[i].mapId, dists[i] < 9999 ? paths[i] : null);
        }
    }

    #endregion
}

/// <summary>
/// 图结构中的点（代表场景）
/// </summary>
public class MapNode
{
    /// <summary>
    /// Scratch flag used by the traversals and by Dijkstra; ResetNode clears it on every node.
    /// </summary>
    public bool bVisited;   //是否已遍历

    public string mapId;    //场景名称

    public MapNode(string mapId)
    {
        this.mapId = mapId;
    }
};
