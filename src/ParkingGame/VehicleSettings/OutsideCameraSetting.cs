namespace ParkingGame.VehicleSettings
{
    /// <summary>
    /// The outside camera's placement for a vehicle or a bus stop.
    /// </summary>
    [System.Serializable]
    public class OutsideCameraSetting
    {
    }
}
