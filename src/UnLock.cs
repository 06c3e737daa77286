/*
 * Invokes unlockEvent when no key is needed or a child named keyId is under itemSlot. The key is
 * not consumed.
 */
using Step;
using UnityEngine;
using UnityEngine.Events;

public class UnLock : MonoBehaviour {

    public UnityEvent unlockEvent;
    public string keyId;
    public GameObject itemSlot;

    public bool isNeedKey = true;
    
    public void UnlockDoor()
    {
        if (!isNeedKey || itemSlot.transform.Find(keyId))
        {
            unlockEvent.Invoke();
        }
    }
}
