/*
 * Plays track 1 when the stage starts. ClearStage and FailStage each wait their configured delay,
 * then switch to track 2 or 3 and invoke the matching event. Every call starts its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class StageControl : MonoBehaviour
{
    public float clearDelay;
    public float failDelay;
    public UnityEvent OnClear;
    public UnityEvent OnFial;

    private void Start()
    {
        MusicPlayer.SetMusic(1);
    }

    public void ClearStage()
    {
        StartCoroutine(Clear());
    }

    IEnumerator Clear()
    {
        yield return new WaitForSeconds(clearDelay);
        MusicPlayer.SetMusic(2);
        OnClear.Invoke();
        
        
    }

    public void FailStage()
    {
        StartCoroutine(Fail());
    }

    IEnumerator Fail()
    {
        yield return new WaitForSeconds(failDelay);
        MusicPlayer.SetMusic(3);
        OnFial.Invoke();
    }
}
