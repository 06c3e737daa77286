using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Fires DealyEvent after a delay given in seconds; each call starts its own coroutine, so repeated
/// calls fire repeatedly.
/// </summary>
public class DlaeyEvent : MonoBehaviour {
    public UnityEvent DealyEvent;

    public void StartDealy(float dealy)
    {
        StartCoroutine(Dealy(dealy));
    }

    IEnumerator Dealy(float dealy)
    {
        yield return new WaitForSeconds(dealy);
        DealyEvent.Invoke();
    }
}
