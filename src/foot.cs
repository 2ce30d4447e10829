/// <summary>
/// A keeper takes the ball only while Runne; a caught shot sets Touche and a loose ball Goalkick.
/// </summary>
public enum foot
{
    Runne,
    Goalkick,
    Touche
}
