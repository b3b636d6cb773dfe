/*
 * A command that runs a short fade: Execute starts a coroutine on the injected routine runner that
 * dispatches the fade-in-to-black signal, waits 1.5 seconds, then dispatches the fade-out signal.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.SceneManagement;

public class BackToInteractionModeCommand : Command
{
    [Inject]
	public IRoutineRunner routineRunner{ get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }

    [Inject]
    public OpenUILoadingSignal openUILoading { get; set; }

    [Inject]
    public CloseUILoadingSignal closeUILoading { get; set; }

    public override void Execute()
	{
        // Execute returns at once; the fade sequence carries on over later frames on the runner.
        routineRunner.StartCoroutine(BackToInteractionModeRoutine());
    }

    private IEnumerator BackToInteractionModeRoutine()
    {
        fadeInBlack.Dispatch();

        yield return new WaitForSeconds(1.5f);

        fadeOutBlack.Dispatch();
    }
}
