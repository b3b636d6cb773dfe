/// <summary>
/// The worlds in world-selection button order; each name is its scene's name. NumberOfItems marks
/// "no world selected".
/// </summary>
public enum WORLDS
{
    City,
    Coast,
    NumberOfItems
}
