/*
 * Keeps an inventory of item icons under itemSlot. Getting an item copies the prefab whose name
 * equals the id, names the copy after the id and records an Item entry. Holding an item means
 * having a child with that name, so the use and have checks search itemSlot by name and invoke
 * matching UnityEvents. The list variants act on ids stored earlier with SetTempId and
 * SetTempHaveId. UseItemStep takes the oldest recorded step item, fires its event and advances the
 * shared Step.
 */
using System.Collections.Generic;
using Step;
using UnityEngine;
using UnityEngine.Events;

public class Items : MonoBehaviour
{
    public GameObject itemSlot;
    public List<GameObject> itemPrefab = new List<GameObject>();
    public List<Item> itemList = new List<Item>();
    
    public List<UnityEvent> UseItemList = new List<UnityEvent>();
    public List<UnityEvent> NotUseItemList = new List<UnityEvent>();
    public List<UnityEvent> HaveItemList = new List<UnityEvent>();
    public List<UnityEvent> TargetItemList = new List<UnityEvent>();
    public List<UnityEvent> UseStepItemList = new List<UnityEvent>();


    public UnityEvent UseItemEvent;
    public UnityEvent HaveItemEvent;
    public UnityEvent NotUseItemEvent;
    public Step.Step step;
    public string tempId;
    public string tempHaveId;
    public string[] targetId;

    public void GetItem(string id)
    {
        GameObject item = Instantiate(
            itemPrefab.Find(obj => obj.name == id),
            itemSlot.transform.position,
            Quaternion.identity
        );

        // The copy is renamed to the id because every later lookup uses transform.Find(id), which
        // would miss the default clone name.
        item.transform.parent = itemSlot.transform;
        item.transform.position = itemSlot.transform.position;
        item.transform.localScale = Vector3.one;
        item.name = id;

        Item tempItem = new Item();
        tempItem.id = id;
        itemList.Add(tempItem);
    }

    /// <summary>
    /// Parents the icon to itemSlot as GetItem does, so that UseItemStep finds it there.
    /// </summary>
    public void GetStepItem(string id)
    {
        GameObject item = Instantiate(
            itemPrefab.Find(obj => obj.name == id),
            itemSlot.transform.position,
            Quaternion.identity
            );

        item.transform.parent = itemSlot.transform;
        item.transform.position = itemSlot.transform.position;
        item.name = id;
        Item tempItem = new Item();
        tempItem.id = id;
        // The step index comes from the Item component on the prefab copy, and UseItemStep later
        // uses it to index UseStepItemList.
        tempItem.step = item.GetComponent<Item>().step;
        itemList.Add(tempItem);
    }

    /// <summary>
    /// Destroys only the first child named id and leaves itemList unchanged.
    /// </summary>
    public void UseItem(string id)
    {
        if (itemSlot.transform.Find(id))
        {
            Destroy(itemSlot.transform.Find(id).gameObject);
            UseItemEvent.Invoke();
        }
        else
        {
            NotUseItemEvent.Invoke();
        }
    }

    public void HaveItem(string id)
    {
        if (itemSlot.transform.Find(id))
        {
            HaveItemEvent.Invoke();
        }
    }

    public void SetTempId(string id)
    {
        tempId = id;
    }

    public void SetTempHaveId(string id)
    {
        tempHaveId = id;
    }

    public void UseItemEventList(int index)
    {
        // Needs a non-empty tempId that is present in the slot. tempId is cleared after use, so
        // one selection cannot be spent twice. Otherwise NotUseItemList fires only when index is
        // within that list.
        if (itemSlot.transform.Find(tempId)&&tempId != string.Empty)
        {
            Destroy(itemSlot.transform.Find(tempId).gameObject);
            tempId = string.Empty;
            UseItemList[index].Invoke();
        }
        else if (NotUseItemList.Count - 1 >= index)
        {
            NotUseItemList[index].Invoke();
            Debug.Log("NOT USE INDEX" + index);
        }
    }

    public void HaveItemEventList(int index)
    {
        if (itemSlot.transform.Find(tempHaveId) && tempHaveId != string.Empty)
        {
            HaveItemList[index].Invoke();
        }
    }

    public void UsePairTargetItem()
    {
        // Consumes the first target only while the second target is not held.
        if (itemSlot.transform.Find(targetId[0])&&!itemSlot.transform.Find(targetId[1]))
        {
            Destroy(itemSlot.transform.Find(targetId[0]).gameObject);
            TargetItemList[0].Invoke();
        }
    }

    /// <summary>
    /// Works first in, first out. For example, with StepEvent holding 3 events and nowStep at 1,
    /// AddStep makes it 2, which equals Count - 1, so the final step event StepEvent[2] fires.
    /// </summary>
    public void UseItemStep()
    {
        var tempStr = "";
        if (itemList.Count > 0)
        {
            tempStr = itemList[0].id;
        }

        if (itemList.Count > 0 && itemSlot.transform.Find(tempStr))
        {
            Destroy(itemSlot.transform.Find(tempStr).gameObject);
            UseStepItemList[itemList[0].step].Invoke();
            itemList.Remove(itemList[0]);
            step.AddStep();
            if (step.StepEvent.Count-1 == step.nowStep)
                step.InvokNowStepEvent();
        }
    }
}
