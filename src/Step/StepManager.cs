/*
 * Holds a list of Step components. Its Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Step
{
    public class StepManager : MonoBehaviour
    {
        public List<Step> steps = new List<Step>();

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
