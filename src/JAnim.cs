using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Core for animation settings.
/// </summary>
public class JAnim : JamAnimationBase.JAnimation_Base
{//Allow or not transition cancelation
    /// <summary>
    /// When false, a running transition blocks new ones instead of being cut off.
    /// </summary>
    public bool Allow_Cancelation = true;
    //Internal animation events and state
    public UnityEvent[] On_Hide;
    /// <summary>
    /// Arrays of events, one per state, unlike JToggle's single events.
    /// </summary>
    public UnityEvent[] On_Show;
    public int CurrentState;
    public int State_Count;

    //Is it open?
    public bool Is_Open;

    // Animation Variables ##################################

    #region Basic
    public virtual void Next()
    {

    }
    public virtual void Previous()
    {

    }
    public virtual void GoTo(int ID)
    {

    }
    #endregion

    #region Basic
    public override void Show()
    {

    }
    public void Show(Action _OnTemmpShow)
    {

    }

    public void ShowNoCallbacks(Action _OnTemmpShow)
    {

    }
    public void ShowNoCallbacks()
    {

    }

    #endregion

    #region Basic
    public override void Hide()
    {

    }
    public void Hide(Action _OnTempHide)
    {

    }

    public void HideNoCallbacks(Action _OnTempHide)
    {

    }
    public void HideNoCallbacks()
    {

    }

    #endregion

    #region QuickMethods

    /// <summary>
    /// Jumps straight to the hidden end with no transition or events; a running transition is not
    /// stopped.
    /// </summary>
    public void QuickHide()
    {
        //Set the animation to 0
        Progress = 0;
        //Execute animation change
        Execute();
        //Status
        Is_Open = false;
    }

    public void QuickShow()
    {
        Progress = 1;

        Execute();

        Is_Open = true;
    }

    public void Toggle()
    {
        // Driven by Is_Open only, which the Show and Hide bodies here never change.
        if (Is_Open)
            Hide();
        else
            Show();
    }
    #endregion

    #region Systems

    //Get Current Components

    public override void Link()
    {

    }

    protected override void Execute()
    {

    }

    public virtual void SetOff()
    {

    }

    public virtual void SetOn()
    {

    }

    #endregion

    /// <summary>
    /// Sets direectly the value of the toggle.
    /// </summary>
    public void ExecuteNoCallbacks(float _NewProgress)
    {
        // Clamped to 0..1 before the visuals are applied; no events fire.
        Progress = Mathf.Clamp01(_NewProgress);
        Execute();
    }

    #region TransitionCore
    /// <summary>
    /// Same rules as JToggle: inactive objects refuse, and an idle or cancellable toggle accepts
    /// after stopping the current coroutine.
    /// </summary>
    protected bool CheckCurrentCondition(bool ForceKill = false)
    {
        //If this game is not active forget it
        if (!gameObject.activeInHierarchy) return false;
        //If transitioner is null most likely nothing executed just showed normally
        if (Transitioner == null) return true;

        //We have to ask, does this panel support custom triggering
        if (Allow_Cancelation | ForceKill)
        {
            //Try to disconnect transition:
            StopCoroutine(Transitioner);
            Transitioner = null;

            return true;
        }

        //If not, just click spam in the opened entry!!
        return false;
    }
    void ForceCondition()
    {
        //Try to disconnect transition:
        if (Transitioner != null) { StopCoroutine(Transitioner); Transitioner = null; }
    }
    void ExecuteTransition(System.Collections.IEnumerator Lambda)
    {
        if (Lambda == null) return;
        // The coroutine is only started when the check allows it; otherwise the enumerator is
        // dropped.
        if (CheckCurrentCondition())
        {
            Transitioner = Lambda;
            StartCoroutine(Transitioner);
        }
    }
    #endregion
}
