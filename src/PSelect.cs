/// <summary>
/// Has no named members, so any value of it prints as its number.
/// </summary>
public enum PSelect
{
}
