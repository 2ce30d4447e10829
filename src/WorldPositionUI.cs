/*
 * Each late frame moves this UI object to worldObject's position, and does nothing while none is
 * set; the three texts are only held here.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldPositionUI : MonoBehaviour
{
    public GameObject worldObject;

    public Text txt_star;
    public Text txt_life;
    public Text txt_def;

    void LateUpdate()
    {
        if (worldObject == null)
        {
            return;
        }
        transform.position = worldObject.transform.position;
    }
}
