/// <summary>
/// What ScreenTapInput hands the screen's taps to.
/// </summary>
public interface ITapObject
{
    void CountTap();
}
