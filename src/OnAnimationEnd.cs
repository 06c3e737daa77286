/*
 * Fires OnAniEnd once the Animation stops playing, then disables itself so the event fires only
 * once per enable.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnAnimationEnd : MonoBehaviour {

	public UnityEvent OnAniEnd;

    private void Update()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
            OnAniEnd.Invoke();
            enabled = false;
        }
    }
}
