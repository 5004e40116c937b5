namespace ParkingGame.Traffic_v2
{
    // Line needs no curve point, Bezier2 one and Bezier3 two.
    public enum TransitionType
    {
        Line,
        Bezier2,
        Bezier3
    }
}
