/*
 * Invokes an inspector-set UnityEvent once, after the delay in seconds passed to StartDealy. Each
 * call starts its own coroutine, so calls can overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DlaeyEvent : MonoBehaviour {
    public UnityEvent DealyEvent;

    public void StartDealy(float delay)
    {
        StartCoroutine(Delay(delay));
    }

    IEnumerator Delay(float delay)
    {
        yield return new WaitForSeconds(delay);
        DealyEvent.Invoke();
    }
}
