using UnityEngine;
using UnityEngine.UI;

public class txtdmg : MonoBehaviour
{
    public string st;
    public bool iscritique;
    public Text txt;

    // st and iscritique are set just after Instantiate, before Start.
    void Start()
    {
        txt.text = st;
        if (iscritique)
        {
            txt.color = Color.red;
        }
    }
}
