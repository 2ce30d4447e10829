/// <summary>
/// Three difficulty levels: Facile is 0, Normal 1, Difficile 2.
/// </summary>
public enum Mode_difficity
{
    Facile,
    Normal,
    Difficile
}
