/// <summary>
/// none and nothing share 0; Boss, Player, Select and global_stat follow as 1 to 4.
/// </summary>
public enum Take_Stat
{
    none,
    nothing = none,
    Boss,
    Player,
    Select,
    global_stat
}
