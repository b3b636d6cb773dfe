/// <summary>
/// Each world's asset bundle name, in the same order as WORLDS.
/// </summary>
public enum AB_WORLDS
{
    city_world,
    coast_world,
    NumberOfItems
}
