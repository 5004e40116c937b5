using System.Collections.Generic;

namespace ParkingGame.Traffic_v2
{
    /// <summary>
    /// A group of parallel traffic lines; the route search keeps its cost here.
    /// </summary>
    public class TrafficLineGroup
    {
        public float AStarCost { get; set; }
        public List<TrafficLineGroup> SideLines { get; set; }

        public TrafficLineGroup()
        {
            SideLines = new List<TrafficLineGroup>();
        }
    }
}
