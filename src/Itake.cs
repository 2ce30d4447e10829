/// <summary>
/// Implemented by anything that takes damage from a source of type T1, with a boost of type T2.
/// </summary>
public interface Itake<T1, T2>
{
    void takedmg(T1 from, T2 boost);
}
