/*
 * Connects the loading screen to its signals. Open and close toggle the view. Debug lines are
 * logged to the Unity console and appended to the on-screen text. The timer signals start and stop
 * the view's elapsed-time counter. Listeners are added after view.init and removed one for one in
 * OnRemove.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class UILoadingMediator : Mediator
{
    public UILoadingMediator()
    {

    }


    [Inject]
    public UILoadingView view { get; set; }

    [Inject]
    public OpenUILoadingSignal onOpenUILoading { get; set; }

    [Inject]
    public CloseUILoadingSignal onCloseUILoading { get; set; }

    [Inject]
    public AddDebugLineSignal AddDebugLine { get; set; }

    [Inject]
    public StartTimerSignal StartTimer { get; set; }

    [Inject]
    public StopTimerSignal StopTimer { get; set; }

    public override void OnRegister()
    {
        view.init();

        onOpenUILoading.AddListener(OnOpenLoadingHandler);
        onCloseUILoading.AddListener(OnCloseLoadingHandler);
        AddDebugLine.AddListener(AddDebugLineHandler);
        StartTimer.AddListener(StartTimerHandler);
        StopTimer.AddListener(StopTimerHandler);
    }


    public override void OnRemove()
    {
        onOpenUILoading.RemoveListener(OnOpenLoadingHandler);
        onCloseUILoading.RemoveListener(OnCloseLoadingHandler);
        AddDebugLine.RemoveListener(AddDebugLineHandler);
        StartTimer.RemoveListener(StartTimerHandler);
        StopTimer.RemoveListener(StopTimerHandler);
    }


    private void OnOpenLoadingHandler()
    {
        view.Open();
    }


    private void OnCloseLoadingHandler()
    {
        view.Close();
    }

    private void AddDebugLineHandler(string newLine)
    {
        // The line is logged here and again by the view, so each dispatch writes two console
        // entries.
        Debug.LogFormat("UILoadingMediator.AddDebugLineHandler: {0}", newLine);
        view.AddDebugLine(newLine);
    }

    private void StartTimerHandler()
    {
        view.StartTimer();
    }

    private void StopTimerHandler()
    {
        view.StopTimer();
    }
}
