// Index into Sonman.All: the list follows these numbers. none plays nothing.
public enum Sonnore
{
    none,
    atk,
    hit,
    bonus,
    click,
    action,
    buy,
    buynot,
    boost,
    explo,
    ok
}
