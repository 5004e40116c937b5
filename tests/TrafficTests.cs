/*
 * Checks the traffic helpers on their own: a priority queue of line groups ordered by AStarCost, a
 * quad tree of traffic points, TrafficUtils maths and shuffling, and connection types. Groups and
 * points are built bare, with only the cost or cached position set.
 */
using System.Collections.Generic;
using System.Linq;
using ParkingGame.Traffic_v2;
using UnityEngine;
using Xunit;

public class TrafficTests
{
    private static TrafficLineGroup Group(float cost)
    {
        TrafficLineGroup group = new TrafficLineGroup();
        group.AStarCost = cost;
        return group;
    }

    [Fact]
    public void PriorityQueueHandsOutTheCheapestFirstFromAStartingSetAndInserts()
    {
        // The start list is ordered on construction, so the cost-1 group comes out first whatever
        // the input order; later inserts fit in, giving 2, 3, 4 and 5.
        PriorityQueue queue = new PriorityQueue(new List<TrafficLineGroup> { Group(5), Group(1), Group(3) });
        Assert.Equal(1f, queue.RemoveRoot().AStarCost);

        queue.Insert(Group(4));
        queue.Insert(Group(2));
        Assert.Equal(new[] { 2f, 3f, 4f, 5f }, new[] { queue.RemoveRoot(), queue.RemoveRoot(), queue.RemoveRoot(), queue.RemoveRoot() }.Select(g => g.AStarCost));
    }

    private static TrafficPointData Point(float x, float y, float z)
    {
        TrafficPointData point = new TrafficPointData();
        point.cachedGlobalPosition = new Vector3(x, y, z);
        return point;
    }

    [Fact]
    public void QuadTreeSplitsAFullNodeAndAnswersRangeAndNearestQueries()
    {
        // A 16 by 16 box centred on zero spans -8 to 8; nine diagonal points from -7 to 1 fit and
        // split the full node, while x = 9 is outside and refused.
        TrafficQuadTree tree = new TrafficQuadTree(new Bounds(Vector3.zero, new Vector3(16, 2, 16)));
        List<TrafficPointData> points = new List<TrafficPointData>();
        for (int i = 0; i < 9; i++)
        {
            points.Add(Point(-7 + i, -1, -7 + i));
            Assert.True(tree.Insert(points[i]));
        }
        Assert.False(tree.Insert(Point(9, 0, 0)));
        Assert.Equal(9, tree.GetAllPoints().Count);

        List<TrafficPointData> inRange = new List<TrafficPointData>();
        // A 2-unit box at -6 covers -7 to -5, so it holds the first three points, in insertion
        // order.
        tree.QueryRange(new Bounds(new Vector3(-6, -1, -6), new Vector3(2, 2, 2)), ref inRange);
        Assert.Equal(points.Take(3), inRange);

        List<TrafficPointData> near = new List<TrafficPointData>();
        // At the corner the nearest points are the eight in its quarter, -7 to 0; the (-x, +z)
        // quarter holds none, so that query falls back to all nine.
        Assert.True(tree.QueryForNearestPoints(new Vector3(-7, -1, -7), ref near));
        Assert.Equal(points.Take(8), near);

        List<TrafficPointData> fallback = new List<TrafficPointData>();
        tree.QueryForNearestPoints(new Vector3(-4, -1, 4), ref fallback);
        Assert.Equal(9, fallback.Count);
    }

    [Fact]
    public void UtilsMapRangesFollowCurvesAndFindPointsAndNeighbours()
    {
        // Range maps 5 on 0..10 to 150 on 100..200, clamps 20 to 200, and gives the low output for
        // an empty input range; Lerp does not clamp, so t = 1.5 gives 3.
        Assert.Equal(150f, TrafficUtils.Range(0, 10, 100, 200, 5));
        Assert.Equal(200f, TrafficUtils.Range(0, 10, 100, 200, 20));
        Assert.Equal(100f, TrafficUtils.Range(3, 3, 100, 200, 3));
        Assert.Equal(new Vector3(3, 0, 0), TrafficUtils.Lerp(Vector3.zero, new Vector3(2, 0, 0), 1.5f));

        Vector3 start = new Vector3(0, 0, 0), end = new Vector3(4, 0, 0), control = new Vector3(2, 2, 0);
        // Halfway along, the quadratic curve is 0.25·start + 0.5·control + 0.25·end = (2,1); with
        // the control point on the line, its length is the straight 4.
        Assert.Equal(end, TrafficUtils.Bezier2(start, end, control, 1));
        Assert.Equal(new Vector3(2, 1, 0), TrafficUtils.Bezier2(start, end, control, 0.5f));
        Assert.Equal(start, TrafficUtils.Bezier3(start, end, control, control, 0));
        Assert.Equal(end, TrafficUtils.Bezier3(start, end, control, new Vector3(3, -1, 0), 1));
        Assert.Equal(4f, TrafficUtils.Bezier2Length(start, end, new Vector3(2, 0, 0)), 1);

        // The point is projected onto the segment; a zero-length segment returns its start.
        Assert.Equal(new Vector3(2, 0, 0), TrafficUtils.ClosestPointOnLine(start, end, new Vector3(2, 5, 0)));
        Assert.Equal(start, TrafficUtils.ClosestPointOnLine(start, start, new Vector3(2, 5, 0)));

        // IsNeighbor is one-way: true only when the second group lists the first among its
        // SideLines, and false for null.
        TrafficLineGroup lane = Group(0), side = Group(0);
        side.SideLines.Add(lane);
        Assert.True(TrafficUtils.IsNeighbor(lane, side));
        Assert.False(TrafficUtils.IsNeighbor(side, lane));
        Assert.False(TrafficUtils.IsNeighbor(lane, null));

        // The drawing helpers are only called, to check that they run without throwing.
        TrafficUtils.ArrowGizmo(start, end);
        TrafficUtils.DrawGLArrow(start, end, new Color(1, 0, 0));
        TrafficUtils.DrawGLCube(start, 1, new Color(1, 0, 0));
    }

    [Fact]
    public void ShuffleKeepsTheElementsAndCanLeaveOneInPlace()
    {
        // Up to 50 shuffles of three elements must each keep the same elements, and at least one
        // must leave an element in its place, which a shuffle that always moves every element
        // would fail.
        bool leftInPlace = false;
        for (int i = 0; i < 50 && !leftInPlace; i++)
        {
            List<int> list = TrafficUtils.ShuffleList(new List<int> { 0, 1, 2 });
            Assert.Equal(new[] { 0, 1, 2 }, list.OrderBy(x => x));
            leftInPlace = list[0] == 0 || list[1] == 1 || list[2] == 2;
        }
        Assert.True(leftInPlace);
    }

    [Fact]
    public void AGroupConnectionWithOneCurvePointStaysALine()
    {
        TrafficLineGroup group = Group(0);
        // A curve point given without a type leaves the connection a line that still stores the
        // point; a plain Connection on null is also a line.
        GroupConnection curved = new GroupConnection(group, Direction.Left, TransitionType.Bezier2, Vector3.zero);
        GroupConnection withPoint = new GroupConnection(group, Direction.Left, new Vector3(1, 0, 0));
        Assert.Equal(TransitionType.Bezier2, curved.transitionType);
        Assert.Equal(TransitionType.Line, withPoint.transitionType);
        Assert.Equal(new Vector3(1, 0, 0), withPoint.curvePoint);
        Assert.Equal(TransitionType.Line, new Connection(null).transitionType);
    }
}
