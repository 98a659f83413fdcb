using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Toggle for animations.
/// </summary>
public class JToggle : JamAnimationBase.JAnimation_Base
{
    /// <summary>
    /// When false, a new Show or Hide is ignored while a transition is still running instead of
    /// stopping it.
    /// </summary>
    public bool Allow_Cancelation = true;
    public UnityEvent On_Hide;
    public UnityEvent On_Show;
    public bool Is_Open;

    #region Basic
    /// <summary>
    /// On_PreShow fires even if the transition is then refused by CheckCurrentCondition, while
    /// Is_Open is set to true either way.
    /// </summary>
    public override void Show()
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Default Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(0, 1, On_Show.Invoke));
        //Status
        Is_Open = true;
    }
    /// <summary>
    /// The passed action replaces On_Show for this transition only; On_PreShow still fires.
    /// </summary>
    public void Show(Action _OnTemmpShow)
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Temporal Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(0, 1, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    /// <summary>
    /// Skips On_PreShow and On_Show; the action may be null, and then nothing is called at the end.
    /// </summary>
    public void ShowNoCallbacks(Action _OnTemmpShow)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(0, 1, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    public void ShowNoCallbacks()
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(Transition_IE(0, 1, null));
        //Status
        Is_Open = true;
    }


    /// <summary>
    /// On_PreHide fires before the transition is attempted, so it runs even when an uncancellable
    /// transition blocks this call.
    /// </summary>
    public override void Hide()
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Default Callbacks
        //On_Hide can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(1, 0, On_Hide.Invoke));
        //Status
        Is_Open = false;
    }
    public void Hide(Action _OnTempHide)
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideNoCallbacks(Action _OnTempHide)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideNoCallbacks()
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, null));
        //Status
        Is_Open = false;
    }

    #endregion

    #region Timed

    public void Show(float _Time)
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Default Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(0, 1, _Time, On_Show.Invoke));
        //Status
        Is_Open = true;
    }
    public void Show(float _Time, Action _OnTemmpShow)
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Temporal Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(0, 1, _Time, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    public void ShowNoCallbacks(float _Time, Action _OnTemmpShow)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(0, 1, _Time, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    public void ShowNoCallbacks(float _Time)
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(Transition_IE(0, 1, _Time, null));
        //Status
        Is_Open = true;
    }

    public void Hide(float _Time)
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Default Callbacks
        //On_Hide can be muted by calling the NoCallbacks variant
        ExecuteTransition(Transition_IE(1, 0, _Time, On_Hide.Invoke));
        //Status
        Is_Open = false;
    }
    public void Hide(float _Time, Action _OnTempHide)
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, _Time, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideNoCallbacks(float _Time, Action _OnTempHide)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, _Time, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideNoCallbacks(float _Time)
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(Transition_IE(1, 0, _Time, null));
        //Status
        Is_Open = false;
    }

    #endregion

    #region Unscaled
    /// <summary>
    /// Uses the unscaled transition, so it keeps running when the time scale is zero.
    /// </summary>
    public void ShowUnscaled()
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Default Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(TransitionUnscale_IE(0, 1, On_Show.Invoke));
        //Status
        Is_Open = true;
    }
    public void ShowUnscaled(Action _OnTemmpShow)
    {
        //Invoke the Pre Callbacks Events
        On_PreShow.Invoke();
        //Transitions with Temporal Callbacks
        //On_Show can be muted by calling the NoCallbacks variant
        ExecuteTransition(TransitionUnscale_IE(0, 1, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    public void ShowUnscaledNoCallbacks(Action _OnTemmpShow)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(TransitionUnscale_IE(0, 1, _OnTemmpShow));
        //Status
        Is_Open = true;
    }
    public void ShowUnscaledNoCallbacks()
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(TransitionUnscale_IE(0, 1, null));
        //Status
        Is_Open = true;
    }


    public void HideUnscaled()
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Default Callbacks
        //On_Hide can be muted by calling the NoCallbacks variant
        ExecuteTransition(TransitionUnscale_IE(1, 0, On_Hide.Invoke));
        //Status
        Is_Open = false;
    }
    public void HideUnscaled(Action _OnTempHide)
    {
        //Invoke the Pre Callbacks Events
        On_PreHide.Invoke();
        //Transitions with Temporal Callbacks
        ExecuteTransition(TransitionUnscale_IE(1, 0, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideUnscaledNoCallbacks(Action _OnTempHide)
    {
        //Transitions with Temporal Callbacks
        ExecuteTransition(TransitionUnscale_IE(1, 0, _OnTempHide));
        //Status
        Is_Open = false;
    }
    public void HideUnscaledNoCallbacks()
    {
        //Transitions with NO Temporal Callbacks
        ExecuteTransition(TransitionUnscale_IE(1, 0, null));
        //Status
        Is_Open = false;
    }

    #endregion

    #region QuickMethods

    /// <summary>
    /// Sets the end state at once without a transition or callbacks; a running transition is not
    /// stopped and may overwrite Progress.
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
        // Same as QuickHide but for the shown end; callbacks are not invoked.
        Progress = 1;

        Execute();

        Is_Open = true;
    }

    public void Toggle()
    {
        // Decides from Is_Open, not Progress, so a refused or half-run transition can leave the
        // two out of step.
        if (Is_Open)
            Hide();
        else
            Show();
    }
    #endregion

    #region GoTo
    /// <summary>
    /// FlexModule, action to go to the required progress of animation
    /// </summary>
    /// <param name="_Target"></param>
    public void GoTo(float _Target)
    {
        //We need to know if both are at most extreme ends
        //If progress is at 0 and _target is more than 0, it means we entered a transition and we wanna invoke on PRE SHOW
        if (Progress <= 0 && _Target > 0)
            On_PreShow?.Invoke();
        // A target of 0 or less goes through Hide, which fires On_PreHide itself.
        else if (Progress >= 1 && _Target < 1 && _Target > 0)
            On_PreHide?.Invoke();



        //Here lies the action to go towards, Target exist in the value fall of extremes.
        if (_Target <= 0)
            Hide();
        else
        if (_Target >= 1)
        {
            //Execute Transition, if On it means that we need to invoke ON_SHOW Manually
            ExecuteTransition(Transition_IE(Progress, 1, On_Show.Invoke));
            // Is_Open is set after the transition is requested, whether or not it was started.
            Is_Open = true;
        }
        else
        {
            // Always true on this branch, since targets at or below 0 were handled above.
            Is_Open = _Target > 0;

            // A mid-range target reaches neither end, so no end callback is passed; for example
            // Progress 0.2 to target 0.6 animates with no On_Show.
            ExecuteTransition(Transition_IE(Progress, _Target, null));
        }
    }

    /// <summary>
    /// FlexModule, action to go to the required progress of animation
    /// </summary>
    /// <param name="_Target"></param>
    public void GoToNoCallbacks(float _Target)
    {

        //Here lies the action to go towards, Target exist in the value fall of extremes.
        if (_Target <= 0)
            HideNoCallbacks();
        else
        if (_Target >= 1)
        {
            // Unlike GoTo, nothing fires on reaching 1.
            ExecuteTransition(Transition_IE(Progress, 1, null));
            Is_Open = true;
        }
        else
        {
            Is_Open = _Target > 0;

            ExecuteTransition(Transition_IE(Progress, _Target, null));
        }

    }

    /// <summary>
    /// FlexModule, action to go to the required progress of animation
    /// With CallBack for OnStop
    /// </summary>
    /// <param name="_Target"></param>
    public void GoTo(float _Target, Action OnGo)
    {
        //Here lies the action to go towards, Target exist in the value fall of extremes. We execute a transition to the end interval progress value.
        if (_Target <= 0)
        {
            // The single OnGo callback runs whichever end or middle point is reached, and no pre
            // events fire.
            ExecuteTransition(Transition_IE(Progress, 0, OnGo));
            Is_Open = false;
        }
        else
        if (_Target >= 1)
        {
            ExecuteTransition(Transition_IE(Progress, 1, OnGo));
            Is_Open = true;
        }
        else
        {
            Is_Open = _Target > 0;

            ExecuteTransition(Transition_IE(Progress, _Target, OnGo));
        }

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

    #region CoreDirect

    /// <summary>
    /// Sets direectly the value of the toggle.
    /// </summary>
    public void Execute(float _NewProgress)
    {
        //Reaching an extreme end invokes the matching Hide or Show event
        if (_NewProgress <= 0 && Progress > 0)
            On_Hide.Invoke();
        else
        if (_NewProgress >= 1 && Progress < 1)
            On_Show.Invoke();

        // The end events fire before clamping and before the visuals update, so listeners still
        // see the old Progress.
        Progress = Mathf.Clamp01(_NewProgress);

        Execute();
    }
    public void ExecuteNoCallbacks(float _NewProgress)
    {
        // Clamped, so 1.5 becomes 1 and -0.2 becomes 0.
        Progress = Mathf.Clamp01(_NewProgress);

        Execute();
    }
    #endregion

    #region TransitionCore
    /// <summary>
    /// Returns whether a new transition may start, and stops the running one when cancellation is
    /// allowed or forced; returns false on an inactive object because coroutines cannot start
    /// there.
    /// </summary>
    protected bool CheckCurrentCondition(bool ForceKill = false)
    {
        //If this game is not active forget it
        if (!this.gameObject.activeInHierarchy) return false;
        //If transitioner is null most likely nothing executed just showed normally
        if (Transitioner == null) return true;

        //We have to ask, does this panel support custom triggering
        if (Allow_Cancelation | ForceKill)
        {
            //Try to disconnect transition:
            StopCoroutine(Transitioner);
            // Cleared so the next check treats the toggle as idle.
            Transitioner = null;

            return true;
        }

        //If not, just click spam in the opened entry!!
        return false;
    }
    /// <summary>
    /// Stops a running transition regardless of Allow_Cancelation.
    /// </summary>
    public void ForceCondition()
    {
        //Try to disconnect transition:
        if (Transitioner != null) { StopCoroutine(Transitioner); Transitioner = null; }
    }
    void ExecuteTransition(IEnumerator Lambda)
    {
        // A null enumerator would give no coroutine, so the running one is left alone.
        if (Lambda == null) return;
        if (CheckCurrentCondition())
        {
            Transitioner = Lambda;
            // The same reference is stored so StopCoroutine can later stop this exact coroutine.
            StartCoroutine(Transitioner);
        }
    }
    #endregion
}
