/*
 * Hooks up the look-changing UI: after a 0.02 s delay it gives the ChangeLook singleton this
 * panel's slider and root, runs its check, and wires the two buy buttons to its mask and material
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class fast_button : MonoBehaviour {
    public Button buymask;
    public Button buycolor;
    public Slider slid;
    public GameObject root;
    public bool onetime;
    // Use this for initialization
    IEnumerator Start () {
        yield return new WaitForSeconds(0.02f);
        // The onetime flag stops the slider and root from being handed over, and the listeners
        // from being added, a second time.
        if (!onetime)
        {
            onetime = true;
            ChangeLook.me.slide = slid;
            ChangeLook.me.Root = root;
            ChangeLook.me.check();
            buymask.onClick.AddListener(() =>
            {
                ChangeLook.me.destroy_mask();
            });
            buycolor.onClick.AddListener(() =>
            {
                ChangeLook.me.change_mat();
            });
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
