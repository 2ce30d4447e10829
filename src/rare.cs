/// <summary>
/// Rarity grades numbered from nothing at 0 to Star at 5.
/// </summary>
public enum rare
{
    nothing,
    Commun,
    Rare,
    Epic,
    Legendary,
    Star
}
