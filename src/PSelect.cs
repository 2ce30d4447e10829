public enum PSelect
{
    nothing
}
