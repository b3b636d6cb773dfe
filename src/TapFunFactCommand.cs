/*
 * Shows one fun fact for the selected pathway. The index comes from the constructor, and the
 * coroutine fetches the model's fun facts for the selected pathway. It sends the fact at that
 * index to the info UI through the update signal, then opens the info UI.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.UI;
using System.Collections.Generic;

public class TapFunFactCommand : Command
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
    public EnterPathwaySignal enterPathway { get; set; }

    [Inject]
    public OpenUIInfoSignal openUIInfo { get; set; }

    [Inject]
    public UpdateUIInfoFactSignal updateUIInfoFact { get; set; }

    private List<FunFactData> localFunFacts = new List<FunFactData> ();

    int localFactIndex;

    public TapFunFactCommand(int factIndex)
    {
        localFactIndex = factIndex;
    }

    public override void Execute()
	{
        routineRunner.StartCoroutine(TapPathwayRoutine());
    }

    private IEnumerator TapPathwayRoutine()
    {
        localFunFacts = model.GetSelectedPathwayFunFacts();
        // The index is not checked, so it must lie within the list; an out-of-range value throws
        // and the info UI stays closed.
        updateUIInfoFact.Dispatch(localFunFacts[localFactIndex]);

        openUIInfo.Dispatch();

        yield return null;
    }
}
