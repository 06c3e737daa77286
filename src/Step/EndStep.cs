/*
 * Subclass of Step that adds no members and behaves the same as Step.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Step
{
    public class EndStep:Step
    {
    }
}
