/// <summary>
/// The pathways in Pathways.json order. NumberOfItems marks "no pathway selected".
/// </summary>
public enum PATHWAYS
{
    Environmental,
    Transport,
    Drone,
    NumberOfItems
}
