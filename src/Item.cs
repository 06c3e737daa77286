/*
 * Data holder pairing an item id with the step index it triggers.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public string id;
    public int step;
}
