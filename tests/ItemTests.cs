/*
 * Tests the Items inventory and a key door. Stage builds Items with three prefabs, a slot object
 * and events that each append a word to the events list. Each item test then checks both the
 * slot's children and the order of the fired events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class ItemTests : SceneTest
{
    readonly List<string> events = new List<string>();
    Items items;

    /// <summary>
    /// Taken items appear as children of the slot, named by their id.
    /// </summary>
    Transform Slot
    {
        get { return items.itemSlot.transform; }
    }

    /// <summary>
    /// Items with prefabs A and B (step 0) and S (step 1), and a Step of three events.
    /// </summary>
    void Stage()
    {
        Load(() =>
        {
            items = Make<Items>();
            items.itemSlot = new GameObject("Slot");
            foreach (var id in new[] { "A", "B", "S" })
            {
                var prefab = PlayerLoop.Prefab(id);
                prefab.AddComponent<Item>().step = id == "S" ? 1 : 0;
                items.itemPrefab.Add(prefab);
            }
            items.UseItemEvent = On(() => events.Add("use"));
            items.NotUseItemEvent = On(() => events.Add("not use"));
            items.HaveItemEvent = On(() => events.Add("have"));
            items.UseItemList.Add(On(() => events.Add("use 0")));
            items.NotUseItemList.Add(On(() => events.Add("not use 0")));
            items.HaveItemList.Add(On(() => events.Add("have 0")));
            items.TargetItemList.Add(On(() => events.Add("target")));
            items.UseStepItemList.AddRange(new[] { On(() => events.Add("step item 0")), On(() => events.Add("step item 1")) });
            items.step = items.gameObject.AddComponent<Step.Step>();
            // Each StepEvent i appends step i, for i from 0 to 2.
            items.step.StepEvent.AddRange(Enumerable.Range(0, 3).Select(i => On(() => events.Add("step " + i))));
        });
    }

    [Fact]
    public void ItemsAreTakenHeldAndUsed()
    {
        Stage();
        items.GetItem("A");
        Assert.NotNull(Slot.Find("A"));
        items.HaveItem("A");
        items.UseItem("A");
        Assert.Null(Slot.Find("A"));

        items.GetItem("A");
        items.GetItem("B");
        items.SetTempHaveId("B");
        items.HaveItemEventList(0);
        items.SetTempId("A");
        items.UseItemEventList(0);
        // Using the item through the list clears the stored temporary id.
        Assert.Equal(string.Empty, items.tempId);

        // For the pair A and B, the first call fires nothing and leaves A; once B is used, the
        // second call fires target and removes A.
        items.targetId = new[] { "A", "B" };
        items.GetItem("A");
        items.UsePairTargetItem();
        Assert.NotNull(Slot.Find("A"));
        items.UseItem("B");
        items.UsePairTargetItem();
        Assert.Null(Slot.Find("A"));
        Assert.Equal(new[] { "have", "use", "have 0", "use 0", "use", "target" }, events);
    }

    [Fact]
    public void UsingAnAbsentItemFiresTheNotUsedEvents()
    {
        Stage();
        // With nothing held, the plain use and the list use both fire their not-used events
        // instead.
        items.UseItem("A");
        items.SetTempId("A");
        items.UseItemEventList(0);
        Assert.Equal(new[] { "not use", "not use 0" }, events);
    }

    [Fact]
    public void StepItemsAreUsedOldestFirstUpToTheLastStep()
    {
        Stage();
        items.GetStepItem("S");
        items.GetStepItem("A");
        Assert.Equal(2, Slot.childCount);

        // S, taken first, goes first and fires its step-1 event, then A fires step 0; a third use
        // on an empty slot fires the last StepEvent, step 2, and leaves the slot in place.
        items.UseItemStep();
        Assert.Null(Slot.Find("S"));
        items.UseItemStep();
        Assert.Equal(0, Slot.childCount);
        items.UseItemStep();
        Assert.True(items.itemSlot);
        Assert.Equal(new[] { "step item 1", "step item 0", "step 2" }, events);
    }

    [Fact]
    public void DoorOpensWithTheKeyOrWhenNoneIsNeeded()
    {
        UnLock door = null;
        var opened = 0;
        Load(() =>
        {
            door = Make<UnLock>();
            door.keyId = "Key";
            door.itemSlot = new GameObject("Slot");
            door.unlockEvent.AddListener(() => opened++);
        });
        door.UnlockDoor();
        Assert.Equal(0, opened);

        new GameObject("Key").transform.parent = door.itemSlot.transform;
        door.UnlockDoor();
        Assert.Equal(1, opened);

        // Without a key and with no slot, the door still opens once isNeedKey is false.
        Object.Destroy(door.itemSlot.transform.Find("Key").gameObject);
        door.isNeedKey = false;
        door.itemSlot = null;
        door.UnlockDoor();
        Assert.Equal(2, opened);
    }

    [Fact]
    public void OpenedHintsShowAndLastAcrossStarts()
    {
        HintManager hints = null;
        System.Action stage = () => hints = Hints();
        Load(stage);
        Assert.DoesNotContain(hints.hintObj, h => h.activeSelf);
        hints.OpenHint(hints.keys[hints.hintCount]);

        // The second Load makes new hint objects, yet the first hint comes back open and the next
        // OpenHint opens the second; PlayerPrefs were cleared only by the constructor.
        Load(stage);
        Assert.Equal(new[] { true, false, false }, hints.hintObj.Select(h => h.activeSelf));
        hints.OpenHint(hints.keys[hints.hintCount]);
        Assert.Equal(new[] { true, true, false }, hints.hintObj.Select(h => h.activeSelf));
    }
}
