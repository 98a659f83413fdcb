/*
 * Base for tweened UI animations. Subclasses override Show, Hide and Execute and run one of these
 * coroutines, which move Progress between two values over a duration and call Execute each frame
 * so the subclass can apply it. Scaled variants advance with Time.deltaTime and halt at a zero
 * time scale, while unscaled variants use Time.unscaledDeltaTime. Each coroutine resumes from the
 * current Progress, so reversing mid-way takes only the remaining share of the time. At the end it
 * snaps Progress to the target, runs On_End and clears Transitioner.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;

namespace JamAnimationBase
{
    public class JAnimation_Base : MonoBehaviour
    {
        public UnityEvent On_PreHide;
        public UnityEvent On_PreShow;

        /// <summary>
        /// Default duration in seconds for the overloads that take no explicit time.
        /// </summary>
        public float Transition_Time=.5f;
        /// <summary>
        /// Current position of the animation; transitions read it to find their start point and
        /// write it every frame.
        /// </summary>
        public float Progress;
        public virtual void Show()
        {

        }
        public virtual void Hide()
        {

        }
        protected virtual void Execute()
        {

        }
        public virtual void Link()
        {

        }
        /// <summary>
        /// Holds the running transition for subclasses; every coroutine here sets it back to null
        /// when it completes.
        /// </summary>
        protected IEnumerator Transitioner;
        protected IEnumerator Transition_IE(float From, float To, Action On_End)
        {
            // Starts the clock part-way: with From 0, To 1, Progress 0.4 and Transition_Time 0.5,
            // InverseLerp gives 0.4 and Elapsed_Time starts at 0.2, leaving 0.3 s. InverseLerp
            // clamps, so a Progress outside the range starts at zero or at the full time.
            float Elapsed_Time = Mathf.Lerp(0, Transition_Time, Mathf.InverseLerp(From, To, Progress));
            // Time is added before the check, so the first frame already advances; if the start is
            // already at the end, the loop is skipped and only the final snap runs.
            while ((Elapsed_Time += Time.deltaTime) < Transition_Time)
            {
                Progress = Mathf.Lerp(From, To, Elapsed_Time / Transition_Time);
                Execute();
                yield return null;
            }
            // Snapping to To sets the exact end value, since the last loop frame stops short of
            // it.
            Progress = To;
            Execute();

            On_End?.Invoke();

            Transitioner = null;
        }

        protected IEnumerator TransitionUnscale_IE(float From, float To, Action On_End)
        {
            // Same as the scaled version but on unscaled time, so it keeps running while
            // Time.timeScale is zero.
            float Elapsed_Time = Mathf.Lerp(0, Transition_Time, Mathf.InverseLerp(From, To, Progress));
            while ((Elapsed_Time += Time.unscaledDeltaTime) < Transition_Time)
            {
                Progress = Mathf.Lerp(From, To, Elapsed_Time / Transition_Time);
                Execute();
                yield return null;
            }
            Progress = To;
            Execute();

            On_End?.Invoke();

            Transitioner = null;
        }
        protected IEnumerator Transition_IE(float From, float To,float TransitionTime, Action On_End)
        {
            // Uses the passed TransitionTime instead of Transition_Time for both the start offset
            // and the duration.
            float Elapsed_Time = Mathf.Lerp(0, TransitionTime, Mathf.InverseLerp(From, To, Progress));
            while ((Elapsed_Time += Time.deltaTime) < TransitionTime)
            {
                Progress = Mathf.Lerp(From, To, Elapsed_Time / TransitionTime);
                Execute();
                yield return null;
            }
            Progress = To;
            Execute();

            On_End?.Invoke();

            Transitioner = null;
        }
        protected IEnumerator TransitionUnscaled_IE(float From, float To, Action On_End)
        {
            float Elapsed_Time = Mathf.Lerp(0, Transition_Time, Mathf.InverseLerp(From, To, Progress));
            while ((Elapsed_Time += Time.unscaledDeltaTime) < Transition_Time)
            {
                Progress = Mathf.Lerp(From, To, Elapsed_Time / Transition_Time);
                Execute();
                yield return null;
            }
            Progress = To;

            Execute();

            On_End?.Invoke();

            Transitioner = null;
        }
        protected IEnumerator TransitionUnscaled_IE(float From, float To,float TransitionTime, Action On_End)
        {
            float Elapsed_Time = Mathf.Lerp(0, TransitionTime, Mathf.InverseLerp(From, To, Progress));
            while ((Elapsed_Time += Time.unscaledDeltaTime) < TransitionTime)
            {
                Progress = Mathf.Lerp(From, To, Elapsed_Time / TransitionTime);
                Execute();
                yield return null;
            }
            Progress = To;
            Execute();

            On_End?.Invoke();

            Transitioner = null;
        }

    }
}
