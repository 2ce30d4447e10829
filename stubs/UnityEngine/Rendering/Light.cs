// Stand-in for UnityEngine.Light (plain): remembers its color; enabled comes from Behaviour.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color = Color.white;
    }
}
