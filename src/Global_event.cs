/*
 * Four static int events, each raised by its own coroutine method that calls the current
 * subscribers, if any, and then waits zero seconds. Calling one of these methods only creates an
 * iterator; it must be passed to StartCoroutine or stepped for the event to fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Global_event  
{
    public delegate void FastEvent(int gg);
    
    public static event FastEvent onatk;
    public static event FastEvent ondef;
    public static event FastEvent onboost;
    public static event FastEvent onbot;
    
    

    public IEnumerator doatk(int gg)
    {
        if(onatk!=null)
            onatk(gg);
        yield return new WaitForSeconds(0);
    }
    
    public IEnumerator dodef(int gg)
    {
        if(ondef!=null)
            ondef(gg);
        yield return new WaitForSeconds(0);
    }
    
    public IEnumerator doboost(int gg)
    {
        if(onboost!=null)
            onboost(gg);
        yield return new WaitForSeconds(0);
    }
    
    public IEnumerator dobot(int gg)
    {
        if(onbot!=null)
            onbot(gg);
        yield return new WaitForSeconds(0);
    }
}
