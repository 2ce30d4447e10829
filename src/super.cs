/// <summary>
/// Any parameterless method that returns an int can be held as a super.
/// </summary>
public delegate int super();
