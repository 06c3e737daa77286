/*
 * Stores an ordered list of step events and a current index. AddStep advances the index with no
 * bounds check, and InvokNowStepEvent fires the event at that index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Step
{
    public class Step : MonoBehaviour
    {
        public int nowStep = 0;
        public List<UnityEvent> StepEvent = new List<UnityEvent>();

        public void InvokEvent(int step)
        {
            StepEvent[step].Invoke();
        }
        public void InvokNowStepEvent()
        {
            StepEvent[nowStep].Invoke();
        }

        public void AddStep()
        {
            nowStep++;
        }
    }
}
