/*
 * The three kinds of traffic vehicle, kept apart from the player's VehicleType.
 */
namespace ParkingGame.TrafficCommon
{
    public enum TrafficVehicleType
    {
        Car,
        Bus,
        Truck
    }
}
