/*
 * Builds a looping progress animation on JAnimationBase.JAnimation_Base, using its Progress,
 * Transition_Time, Transitioner and show/hide events. A coroutine ramps Progress from 0 to 1 over
 * Transition_Time and calls Execute each frame. It fires On_LoopEnd at the end of each cycle and
 * repeats while Animating is true or for a given count. ExecuteTransition starts a coroutine only
 * when Transitioner is null, so one runs at a time, and Hide or the quick setters kill the running
 * one. Execute and Link have empty bodies here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


public class JLoop:JamAnimationBase.JAnimation_Base
{
    public UnityEvent On_LoopEnd;
    public UnityEvent On_End;

    public bool Animating;


    public void Start()
    {
        // When Animating is ticked in the inspector, looping begins on Start.
        if (Animating) { StartLoop(); }
    }


    public void GoTo(float _NewProgres, UnityEvent On_End=null)
    {
        // The delegate invokes the On_End argument, which shadows the field of the same name. A
        // null argument makes the callback a no-op.
        ExecuteTransition(Transition_IE(Progress, _NewProgres, delegate { On_End?.Invoke(); }));
    }


    public void Show(int Count)
    {
       
        On_PreShow.Invoke();
        Animating = true;
        // This is ignored while another transition runs, although Animating is still set to true.
        ExecuteTransition(Highlight_Count(Count));

    }

    public override void Show()
    {

        On_PreShow.Invoke();
        Animating = true;
        ExecuteTransition(Highlight_Loop());

    }

    public void StartLoop()
    { 
        On_PreShow.Invoke();
        Animating = true;
        ExecuteTransition(Highlight_Loop());

    }

    public void StopLoop()
    {
        On_PreHide.Invoke();
        // Only Animating is cleared here. The coroutine finishes its current ramp and fires
        // On_LoopEnd once more before it clears Transitioner.
        Animating = false;
    }



    public override void Hide()
    {
        // Stops a running transition at once and leaves Progress where it was. If none is running,
        // Animating is left as it is.
        CheckCurrentCondition(true);

    }

    public void QuickHide()
    {
        // Snaps to 0, applies it, then stops any running transition.
        Progress = 0f;
        Execute();
        CheckCurrentCondition(true);
        Animating = false;
    }


    public void QuickShow()
    {
        Progress = 1f;
        Execute();
        CheckCurrentCondition(true);
        Animating = false;
    }

    public override void Link()
    {
      
    }


    protected override void Execute()
    {
       
    }

    public void Execute(float _NewProgress)
    {
        // Values outside the range are clamped, so 1.4 is applied as 1.
        Progress = Mathf.Clamp01(_NewProgress);
        Execute();
    }



    public virtual void SetOff()
    {
        
    }

    public virtual void SetOn()
    {

    }



    /// <summary>
    /// Returns true when no transition runs. With ForceKill it also stops a running one and returns
    /// true; otherwise a running transition gives false.
    /// </summary>
    protected bool CheckCurrentCondition(bool ForceKill = false)
    {
        if (Transitioner == null)
        {
            return true;
        }

        if (ForceKill)
        {
            Animating = false;
            StopCoroutine(Transitioner);
            Transitioner = null;
            return true;
        }
        return false;

    }
    /// <summary>
    /// Unlike CheckCurrentCondition(true), this leaves Animating unchanged.
    /// </summary>
    public void ForceKill()
    {
        if (Transitioner != null)
        {
            StopCoroutine(Transitioner);
            Transitioner = null;
        }
    }

    void ExecuteTransition(IEnumerator Lambda)
    {
        if (Lambda == null)
        {
            return;
        }

        // Coroutines can't start on an inactive GameObject, so the request is dropped.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        if (CheckCurrentCondition())
        {

            Transitioner = Lambda;
            StartCoroutine(Transitioner);
        }

    }


    IEnumerator Highlight_Loop()
    {
        float Elapsed_Time = 0f;

        while (Animating)
        {
            // Time is added before the comparison, so the frame that reaches Transition_Time ends
            // the cycle without applying it. For example, with Transition_Time 1 and 0.3 s frames,
            // Progress goes 0.3, 0.6 and 0.9, then the cycle ends.
            while ((Elapsed_Time += Time.deltaTime) < Transition_Time)
            {
                Progress = Mathf.Lerp(0, 1, (Elapsed_Time / Transition_Time));
                Execute();
                yield return null;
            }
            On_LoopEnd.Invoke();
            Elapsed_Time = 0f;
           
        }

        // Clearing Transitioner lets the next ExecuteTransition start.
        Transitioner = null;

    }


    IEnumerator Highlight_Count(int _Count)
    {
        float Elapsed_Time = 0f;

        
     // A count of 0 or less finishes at once and fires no On_LoopEnd.
     for(int i = 0; i < _Count; i++)
            {
                while ((Elapsed_Time += Time.deltaTime) < Transition_Time)
                {
                    Progress = Mathf.Lerp(0, 1,(Elapsed_Time / Transition_Time));
                    Execute();
                    yield return null;
                }
                On_LoopEnd.Invoke();
                Elapsed_Time = 0f;

          
            }
        Transitioner = null;


    }



}
