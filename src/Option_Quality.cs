/// <summary>
/// Three quality settings, numbered 0 to 2, from Low to Hight.
/// </summary>
public enum Option_Quality
{
    Low,
    Medium,
    Hight
}
