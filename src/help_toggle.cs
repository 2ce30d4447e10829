/*
 * Two-way binding between a UI Toggle and one of manage.me's setup flags, chosen by imake. Start
 * subscribes change and then loads the flag into the toggle. A user click then writes the toggle
 * state back to the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class help_toggle : MonoBehaviour
{
   [SerializeField]
    public enum t {
        nothing,
        borderland,
        bot,
    }

    public int iam;
    public Toggle tog;
    public t imake;

    public void Set_iam(int i) {
        iam = i;
    }

    // Start is called before the first frame update
    void Start()
    {
        tog = gameObject.GetComponent<Toggle>();
        tog.onValueChanged.AddListener((bool a) => {
            change();
            });

            // The listener is added before this runs, so setting isOn may fire change. That only
            // writes the same value back.
            Auto_Setup();
    }

    public void Auto_Setup() {
        if (imake == t.borderland) {
            tog.isOn = manage.me.add_borderland;
        }
        if (imake == t.bot) {
            tog.isOn = manage.me.add_bot;
        }
    }

    public void change() {
        if (imake == t.borderland) {
            manage.me.add_borderland = tog.isOn;
        }
        if (imake == t.bot) {
            manage.me.add_bot = tog.isOn;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
