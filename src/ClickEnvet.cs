/*
 * Component with empty Start and Update. It adds no behaviour.
 */
using UnityEngine;

public class ClickEnvet : MonoBehaviour {
    void Start()
    {

    }

    void Update()
    {

    }
}
