/*
 * Connection and GroupConnection are serializable links to a TrafficPoint or a TrafficLineGroup,
 * with a transition type and Bezier control points. TrafficUtils holds static helpers: Gizmos
 * arrows; GL line, quad, arrow and cube drawing that share one lazily created material; value
 * remapping and unclamped lerp; quadratic and cubic Bezier evaluation and length; an in-place list
 * shuffle; closest point on a line; and a one-way neighbour test between line groups.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ParkingGame.Traffic_v2
{
    [System.Serializable]
    public class Connection
    {
        public TrafficPoint point;
        public TransitionType transitionType;
        public Vector3 curvePoint;

        /// <summary>
        /// Without a curve, the transition defaults to Line and curvePoint stays zero.
        /// </summary>
        public Connection(TrafficPoint point)
        {
            this.point = point;
            this.transitionType = TransitionType.Line;
        }

        public Connection(TrafficPoint point, TransitionType transitionType, Vector3 curvePoint)
        {
            this.point = point;
            this.transitionType = transitionType;
            this.curvePoint = curvePoint;
        }

    }

    [System.Serializable]
    public class GroupConnection
    {
        public TransitionType transitionType;
        public Vector3 curvePoint;
        public Vector3 curvePoint2;
        public TrafficLineGroup group;
        public Direction direction;
        public float transitionLength;

        public GroupConnection(TrafficLineGroup group, Direction direction)
        {
            this.group = group;
            this.direction = direction;
            this.transitionType = TransitionType.Line;
        }
        /// <summary>
        /// Stores curvePoint but keeps a Line transition; curvePoint2 and transitionLength are set
        /// by none of these constructors.
        /// </summary>
        public GroupConnection(TrafficLineGroup group, Direction direction, Vector3 curvePoint)
        {
            this.group = group;
            this.direction = direction;
            this.transitionType = TransitionType.Line;
            this.curvePoint = curvePoint;
        }
        public GroupConnection(TrafficLineGroup group, Direction direction, TransitionType transitionType, Vector3 curvePoint)
        {
            this.group = group;
            this.direction = direction;
            this.transitionType = transitionType;
            this.curvePoint = curvePoint;
        }
    }

    public class TrafficUtils
    {

        /// <summary>
        /// Draws the shaft from pos to pos + direction, then two head rays from the tip. Turning
        /// the look rotation by 180 ± arrowHeadAngle points them back along the shaft, splayed to
        /// either side. The head length is absolute and does not scale with direction.
        /// </summary>
        public static void ArrowGizmo(Vector3 pos, Vector3 direction, float arrowHeadLength = 0.25f, float arrowHeadAngle = 20.0f)
        {
            Gizmos.DrawRay(pos, direction);

            // LookRotation needs a non-zero vector, so a zero direction draws only the empty
            // shaft.
            if (direction != Vector3.zero)
            {
                Vector3 right = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 180 + arrowHeadAngle, 0) * new Vector3(0, 0, 1);
                Vector3 left = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 180 - arrowHeadAngle, 0) * new Vector3(0, 0, 1);

                Gizmos.DrawRay(pos + direction, right * arrowHeadLength);
                Gizmos.DrawRay(pos + direction, left * arrowHeadLength);
            }
        }

        private static Material _lineMaterial;

        /// <summary>
        /// Creates the material once and reuses it. The built-in colored shader gets alpha
        /// blending, no culling and no depth writes, and HideAndDontSave keeps the material out of
        /// the hierarchy and out of saved scenes.
        /// </summary>
        public static void CreateLineMaterial()
        {
            if (!_lineMaterial)
            {
                var shader = Shader.Find("Hidden/Internal-Colored");
                _lineMaterial = new Material(shader);
                _lineMaterial.hideFlags = HideFlags.HideAndDontSave;
                _lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                _lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                _lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
                _lineMaterial.SetInt("_ZWrite", 0);
            }
        }

        /// <summary>
        /// Immediate-mode GL, like the other DrawGL helpers, so it has visible effect only when
        /// called during rendering.
        /// </summary>
        public static void DrawGLArrow(Vector3 pos, Vector3 pos2, Color color)
        {
            CreateLineMaterial();
            Vector3 direction = (pos2 - pos).normalized;
            Vector3 right = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 150, 0) * new Vector3(0, 0, 1);
            Vector3 left = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 210, 0) * new Vector3(0, 0, 1);

            GL.Begin(GL.LINES);
            _lineMaterial.SetPass(0);
            GL.Color(color);
            GL.Vertex(pos);
            GL.Vertex(pos2);

            // Vertices pair into segments: each head line runs from one unit behind the tip,
            // offset sideways by right or left, to the tip itself (pos2 - direction + direction
            // equals pos2).
            GL.Vertex(pos2 - direction + right);
            GL.Vertex(pos2 - direction + direction);
            GL.Vertex(pos2 - direction + left);
            GL.Vertex(pos2 - direction + direction);
            GL.End();
        }

        /// <summary>
        /// Six filled faces of four corners each at pos ± size/2, in the order -z, +y, -y, +z, -x,
        /// +x; size 2 puts the corners at pos ± 1.
        /// </summary>
        public static void DrawGLCube(Vector3 pos, float size, Color color)
        {
            CreateLineMaterial();
            GL.Begin(GL.QUADS);
            _lineMaterial.SetPass(0);
            GL.Color(color);

            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));

            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));

            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));

            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));

            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x - (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));

            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z - (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y - (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z + (size / 2.0f)));
            GL.Vertex(new Vector3(pos.x + (size / 2.0f), pos.y + (size / 2.0f), pos.z - (size / 2.0f)));
            GL.End();
        }

        public static void DrawGLQuad(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 pos4, Color color)
        {
            CreateLineMaterial();
            GL.Begin(GL.QUADS);
            _lineMaterial.SetPass(0);
            GL.Color(color);

            // The loop order 1, 3, 4, 2 means pos1–pos2 and pos3–pos4 are opposite edges, with
            // pos3 next to pos1 and pos4 next to pos2.
            GL.Vertex(pos1);
            GL.Vertex(pos3);
            GL.Vertex(pos4);
            GL.Vertex(pos2);

            GL.End();
        }


        public static void DrawGLLine(Vector3 pos, Vector3 pos2, Color color)
        {
            CreateLineMaterial();
            GL.Begin(GL.LINES);
            _lineMaterial.SetPass(0);
            GL.Color(color);
            GL.Vertex(pos);
            GL.Vertex(pos2);
            GL.End();
        }

        public static void ArrowOnlyGizmo(Vector3 pos, Vector3 direction, float arrowHeadLength = 0.25f, float arrowHeadAngle = 20.0f)
        {
            if (direction != Vector3.zero)
            {
                Vector3 right = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 180 + arrowHeadAngle, 0) * new Vector3(0, 0, 1);
                Vector3 left = Quaternion.LookRotation(direction) * Quaternion.Euler(0, 180 - arrowHeadAngle, 0) * new Vector3(0, 0, 1);

                Gizmos.DrawRay(pos + direction, right * arrowHeadLength);
                Gizmos.DrawRay(pos + direction, left * arrowHeadLength);
            }
        }

        /// <summary>
        /// Maps t from the base range onto the target range with clamping: Range(0, 10, 100, 200,
        /// 5) gives 150, and t = 15 clamps to 10 and gives 200.
        /// </summary>
        public static float Range(float baseMin, float baseMax, float targetMin, float targetMax, float t)
        {
            if (Mathf.Abs(baseMin - baseMax) <= float.Epsilon)
            {
                // Equal base bounds would divide by zero, so the range is widened by 0.001.
                baseMax += 0.001f;
            }
            t = Mathf.Clamp(t, baseMin, baseMax);
            return Mathf.Lerp(targetMin, targetMax, (t - baseMin) / (baseMax - baseMin));
        }

        /// <summary>
        /// Unlike Vector3.Lerp this does not clamp t, so t = 2 extrapolates past x2.
        /// </summary>
        public static Vector3 Lerp(Vector3 x1, Vector3 x2, float t)
        {
            return new Vector3((1 - t) * x1.x + t * x2.x, (1 - t) * x1.y + t * x2.y, (1 - t) * x1.z + t * x2.z);
        }

        #region Curves
        /// <summary>
        /// Quadratic Bezier with the control point last but one; time 0.5 gives 0.25·start +
        /// 0.5·control + 0.25·end.
        /// </summary>
        public static Vector2 Bezier2(Vector2 start, Vector2 end, Vector2 control, float time)
        {
            return (1 - time) * (1 - time) * start + 2 * time * (1 - time) * control + time * time * end;
        }

        public static Vector3 Bezier2(Vector3 start, Vector3 end, Vector3 control, float time)
        {
            return (1 - time) * (1 - time) * start + 2 * time * (1 - time) * control + time * time * end;
        }

        public static Vector3 Bezier3(Vector3 start, Vector3 end, Vector3 control1, Vector3 control2, float time)
        {
            // Expanded polynomial form of the standard cubic Bezier, with control1 pulling near
            // start and control2 near end.
            return (-start + 3 * (control1 - control2) + end) * time * time * time
                  + (3 * (start + control2) - 6 * control1) * time * time
                  + 3 * (control1 - start) * time
                  + start;
        }

        /// <summary>
        /// Approximates the arc by summing chords between samples step apart; chords are never
        /// longer than the arc, and a smaller step gives more chords and a closer length.
        /// </summary>
        public static float Bezier2Length(Vector3 start, Vector3 end, Vector3 control, float step = 0.02f)
        {
            float length = 0;
            for (float t = 0; t <= 1.0f - step; t += step)
            {
                length += Vector3.Distance(Bezier2(start, end, control, t + step), Bezier2(start, end, control, t));
            }
            return length;
        }
        #endregion

        #region Lists
        /// <summary>
        /// Shuffles in place and returns the same list, uniformly: Random.Range(0, n + 1) lets an
        /// element stay in its slot.
        /// </summary>
        public static List<T> ShuffleList<T>(List<T> list)
        {
            int n = list.Count;
            // Lists of zero or one element come back unchanged.
            while (n > 1)
            {
                n--;
                int k = Random.Range(0, n + 1);
                T buffer = list[k];
                list[k] = list[n];
                list[n] = buffer;
            }
            return list;
        }
        #endregion

        #region Vector3
        /// <summary>
        /// Projects p3 onto the infinite line through p1 and p2, not clamped to the segment. With
        /// p1 = (0,0,0), p2 = (10,0,0) and p3 = (3,5,0), v = (-3,-5,0), its along-line part is -3,
        /// and the result is (3,0,0). If p1 equals p2 the result is p1.
        /// </summary>
        public static Vector3 ClosestPointOnLine(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            Vector3 direction = (p2 - p1).normalized;
            Vector3 v = p1 - p3;

            return p3 + (v - Vector3.Dot(v, direction) * direction);
        }
        #endregion

        #region TrafficLineGroup
        /// <summary>
        /// One-way test: true only when toCheck is in neighbor.SideLines, and false when either
        /// group is null.
        /// </summary>
        public static bool IsNeighbor(TrafficLineGroup toCheck, TrafficLineGroup neighbor)
        {
            if (neighbor != null && toCheck != null)
            {
                for (int j = 0; j < neighbor.SideLines.Count; j++)
                {
                    if (neighbor.SideLines[j] == toCheck)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
