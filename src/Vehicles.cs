/// <summary>
/// Vehicle types; each name is also its prefab's resource name and its pool's binding name.
/// </summary>
public enum Vehicles
{
    Car_Blue,
    Car_Green,
    Car_Red,
    Van_White,
    Van_Blue
}
