/*
 * Spatial index of TrafficPointData by cachedGlobalPosition over cubic bounds. Each leaf stores up
 * to 8 points. When a leaf is full it splits into eight equal child cubes, hands its points down
 * and sets _points to null, and that null marks an inner node for every method.
 * QueryForNearestPoints returns the contents of the leaf around a position, widening to a whole
 * subtree when that leaf is empty. QueryRange collects the points inside an axis-aligned box.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ParkingGame.Traffic_v2
{
    public class TrafficQuadTree
    {
        private const int QT_NODE_CAPACITY = 8;

        private Bounds _bounds;
        public TrafficQuadTree(Bounds bounds)
        {
            _bounds = bounds;
            // bounds are always kept cube
            var max = Mathf.Max(bounds.size.x, bounds.size.y, bounds.size.z);
            _bounds.size = new Vector3(max, max, max);
        }

        private List<TrafficQuadTree> _children;
        private List<TrafficPointData> _points = new List<TrafficPointData>();

        public bool Insert(TrafficPointData point)
        {
            if (!_bounds.Contains(point.cachedGlobalPosition))
            {
                return false;
            }

            // A point already in this leaf is not added again but still counts as inserted.
            if (_points != null && _points.Count < QT_NODE_CAPACITY)
            {
                if (!_points.Contains(point))
                {
                    _points.Add(point);
                }

                return true;
            }

            if (_children == null)
            {
                SubDivide();
            }

            // The first child that accepts the point keeps it, so each point is stored once even
            // on shared faces.
            for (int i = 0; i < _children.Count; ++i)
            {
                if (_children[i].Insert(point))
                {
                    return true;
                }
            }

            Debug.LogError("TrafficQuadTree: Point not inserted!!!");
            return false;
        }

        private void SubDivide()
        {

            _children = new List<TrafficQuadTree>();
            //8 octants of 3d cube
            var size = _bounds.extents.x;
            var center = _bounds.center - new Vector3(size / 2, size / 2, size / 2);
            for (int x = 0; x < 2; ++x)
            {
                for (int z = 0; z < 2; ++z)
                {
                    for (int y = 0; y < 2; ++y)
                    {
                        Bounds bounds = new Bounds();
                        bounds.center = center + new Vector3(x * size, y * size, z * size);
                        bounds.size = new Vector3(size, size, size);
                        _children.Add(new TrafficQuadTree(bounds));
                    }
                }
            }

            for (int j = 0; j < _points.Count; j++)
            {
                bool wasAssigned = false;
                for (int i = 0; i < _children.Count; ++i)
                {
                    if (_children[i].Insert(_points[j]))
                    {
                        wasAssigned = true;
                        break;
                    }
                }
                if (!wasAssigned)
                {
                    Debug.LogError("TrafficQuadTree: AfterSubdivide point not assigned to child!!!");
                }
            }
            // From here on Insert skips the leaf branch and always descends into children.
            _points = null;
        }
        
        /// <summary>
        /// Returns false only when pos lies outside this node; a leaf adds all of its points, which
        /// may be none.
        /// </summary>
        public bool QueryForNearestPoints(Vector3 pos, ref List<TrafficPointData> result)
        {
            if (!_bounds.Contains(pos))
            {
                return false;
            }
            if (_points != null)
            {
                result.AddRange(_points);

                return true;
            }

            for (int i = 0; i < _children.Count; i++)
            {
                if (_children[i].QueryForNearestPoints(pos, ref result))
                {
                    break;
                }
            }
            // The check uses the whole result list, so entries already passed in by the caller
            // skip the fallback. Otherwise the deepest inner node around pos that holds any points
            // supplies all of them.
            if (result.Count == 0)
            {
                //get from all children if we counsn't find any parent with points inside
                for (int i = 0; i < _children.Count; i++)
                {
                    result.AddRange(_children[i].GetAllPoints());
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new list by recursing through every leaf below this node.
        /// </summary>
        public List<TrafficPointData> GetAllPoints()
        {
            List<TrafficPointData> res = new List<TrafficPointData>();
            if (_points != null)
            {
                res.AddRange(_points);
            }
            else
            {
                for (int i = 0; i < _children.Count; i++)
                {
                    res.AddRange(_children[i].GetAllPoints());
                }
            }
            return res;
        }

        /// <summary>
        /// Skips any node whose cube misses the range, then tests leaf points one by one.
        /// </summary>
        public void QueryRange(Bounds range, ref List<TrafficPointData> result)
        {
            if (!_bounds.Intersects(range))
            {
                return;
            }

            if (_points != null)
            {
                for (int i = 0; i < _points.Count; ++i)
                {
                    if (range.Contains(_points[i].cachedGlobalPosition))
                    {
                        result.Add(_points[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < _children.Count; ++i)
                {
                    _children[i].QueryRange(range, ref result);
                }
            }
        }
    }
}
