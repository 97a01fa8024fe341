using System;
using System.Collections.Generic;
using UnityEngine;

namespace LanneVel
{
    /// <summary>
    /// A* search on the cell grid, moving up, down, left and right. By default a cell is passable
    /// when IxmeNoData.map holds a walkable Point for it; another rule can be given. Move leaves the
    /// result in path: the cells from the first step up to the end, empty when the end cannot be
    /// reached (or is the start).
    /// </summary>
    public class AStarSrc
    {
        static readonly Vector2[] Steps = { Vector2.up, Vector2.right, Vector2.down, Vector2.left };

        readonly Func<Vector2, bool> _isWalkable;

        /// <summary>
        /// Stops a search over an unbounded rule from running forever.
        /// </summary>
        public int MaxVisited = 20000;

        public List<Vector2> path = new List<Vector2>();

        public AStarSrc() : this(null)
        {
        }

        public AStarSrc(Func<Vector2, bool> isWalkable)
        {
            _isWalkable = isWalkable ?? (cell => IxmeNoData.map != null && IxmeNoData.map.TryGetValue(cell, out var p) && p.Walkable);
        }

        public void Move(Vector2 start, Vector2 end)
        {
            path = new List<Vector2>();
            start = Round(start);
            end = Round(end);
            if (start == end)
            {
                return;
            }

            var nodes = new Dictionary<Vector2, Point>();
            var open = new List<Point>();
            var closed = new HashSet<Vector2>();

            var first = new Point((int)start.x, (int)start.y) { H = Estimate(start, end) };
            first.UpdateParent(null, 0);
            nodes[start] = first;
            open.Add(first);

            while (open.Count > 0 && closed.Count < MaxVisited)
            {
                var current = open[0];
                for (int i = 1; i < open.Count; i++)
                {
                    if (open[i].F < current.F || (open[i].F == current.F && open[i].H < current.H))
                    {
                        current = open[i];
                    }
                }
                var cell = new Vector2(current.X, current.Y);
                if (cell == end)
                {
                    for (var p = current; p.Parent != null; p = p.Parent)
                    {
                        path.Add(new Vector2(p.X, p.Y));
                    }
                    path.Reverse();
                    return;
                }
                open.Remove(current);
                closed.Add(cell);

                foreach (var step in Steps)
                {
                    var next = cell + step;
                    if (closed.Contains(next) || !_isWalkable(next))
                    {
                        continue;
                    }
                    float g = current.G + 1;
                    if (!nodes.TryGetValue(next, out var node))
                    {
                        node = new Point((int)next.x, (int)next.y) { H = Estimate(next, end) };
                        node.UpdateParent(current, g);
                        nodes[next] = node;
                        open.Add(node);
                    }
                    else if (g < node.G)
                    {
                        node.UpdateParent(current, g);
                    }
                }
            }
        }

        static Vector2 Round(Vector2 v) => new Vector2(Mathf.Round(v.x), Mathf.Round(v.y));

        static float Estimate(Vector2 a, Vector2 b) => Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y);
    }
}
