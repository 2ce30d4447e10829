/*
 * A menu button whose Image fills over FinishTime seconds after each press and which is clickable
 * only once full. A click runs Action, which restarts the fill, can mask UI panels, flips a child
 * Toggle and plays the click sound. When vmenu is not "no", the click also stores this button as
 * Menuz.me.last_bt and runs the method named by vmenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class btmenu :MonoBehaviour, IPointerDownHandler , IPointerUpHandler
{
    Button bt;
    Image img;

    public float t;

    float ElapsedTime;

    [draw_voi(typeof(Menuz))]
    public string vmenu="no";
    public int hide = -1 ; 

    public float FinishTime = 1;

    public void OnPointerUp(PointerEventData eventData)
    {
    }


    public void OnPointerDown(PointerEventData eventData)
    {
            if(!bt.interactable) return;
           
    }


    public void Action()
    {
        if(!bt.interactable) return;
        if(hide!=-1)
            {
                LinkUi.me.mask_all();
                LinkUi.me.mask_active(hide);
            }
        print(this.name);
        if(this.gameObject.GetComponentInChildren<Toggle>())
            this.gameObject.GetComponentInChildren<Toggle>().isOn = !this.gameObject.GetComponentInChildren<Toggle>().isOn;
        ElapsedTime = 0;
        Sonman.me.play_sound(Sonnore.click,Camera.main.transform.position);
        
        
    }

    void Start ()
    {
	    bt = this.gameObject.GetComponent<Button>();
        img = this.gameObject.GetComponent<Image>();
        // Action is added first, so on each click it runs before the vmenu call.
        bt.onClick.AddListener(() => { Action() ; });
        if(vmenu!="no")
            bt.onClick.AddListener(() => 
            {
                 
                 Menuz.me.last_bt = this.gameObject ;
                 Menuz.me.Invoke(vmenu,0);

            });
    }
    
    // Update is called once per frame
    void Update ()
    {
        ElapsedTime += Time.deltaTime;
        // MoveTowards from 0 by ElapsedTime / FinishTime gives that ratio capped at 1: with
        // FinishTime 2, t is 0.25 after 0.5 seconds.
        t = Mathf.MoveTowards(0,1, ElapsedTime / FinishTime);
        img.fillAmount = t;
        if(t==1)
            bt.interactable = true;
        else
            bt.interactable = false;
	}
}
