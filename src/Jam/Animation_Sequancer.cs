/*
 * At Start, hides every listed JToggle, then schedules each one's Show or Hide, chosen by the
 * matching Actions entry, after the matching Delays value in scaled seconds. Actions and Delays
 * need at least as many entries as Transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Jam
{
    public class Animation_Sequancer : MonoBehaviour
    {
        public List<Animation_Options> Actions;
        public List<JToggle> Transition= new List<JToggle>();
        public List<float> Delays;

        void Start()
        {
            for (int i = 0; i < Transition.Count; i++)
                Transition[i].QuickHide();

            for (int i = 0; i < Transition.Count; i++)
                StartCoroutine(WaitAndExecute(Actions[i] == Animation_Options.Hide ? Transition[i].Hide : (Action)Transition[i].Show, Delays[i]));
        }

        IEnumerator WaitAndExecute( Action _Lambda, float _Delay)
        {
            yield return new WaitForSeconds(_Delay);
            _Lambda();
        }
    }
    public enum Animation_Options { Show,Hide}
} 
