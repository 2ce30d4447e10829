// The IK driver that LookAtCloseTarget steers: Myk's hand targets and Animator IK under this name.
public class Myik : Myk
{
}
