/*
 * Once SetConfingPositon is called, moves rectTrans toward targetPos's local position every frame.
 * When this transform comes within distanceTolerance of the target, it stops, disables itself and
 * fires onComplete once.
 */
using UnityEngine;
using UnityEngine.Events;

public class MoveTo : MonoBehaviour
{

    public RectTransform rectTrans;
    public GameObject targetPos;
    private bool isStart;
    public float speed = 10.0f;

    public UnityEvent onComplete = new UnityEvent();

    public float distanceTolerance = 0.01f;
    protected bool hasComplete
    {
        // Measures this object's transform, not rectTrans, against the target's local position.
        get { return Vector3.Magnitude(transform.localPosition - targetPos.transform.localPosition) < distanceTolerance; }
    }

    void Update()
    {
        // Tested before isStart, so an object already at the target completes on its first enabled
        // frame.
        if (hasComplete)
        {
            isStart = false;
            enabled = false;
            onComplete.Invoke();
        }
        else
        {
            if (isStart)
            {
                Lerp();
            }

        }
    }

    private void Lerp()
    {
        // Each frame covers deltaTime * speed of the remaining gap. At 60 fps with speed 10 that
        // is about 0.16, so the motion slows as it nears the target.
        rectTrans.anchoredPosition3D = Vector3.Lerp(rectTrans.anchoredPosition3D, targetPos.transform.localPosition, Time.deltaTime * speed);
    }

    public void SetConfingPositon()
    {
        if (Application.isPlaying)
        {
            enabled = true;
        }
        isStart = true;
    }


}
