/// <summary>
/// Play modes that manage.opt_mode takes; the example launch picks Ffa.
/// </summary>
public enum Mode_de_jeu
{
    Cooperation,
    Ffa
}
