/*
 * Relays info signals to the info view. The open signal shows the panel. Each of the three update
 * signals passes its data object to the matching UpdateData overload, which replaces the title and
 * description. Opening and updating are separate signals, so content can change while the panel is
 * hidden and be shown later.
 */
using UnityEngine;
using strange.extensions.mediation.impl;


public class UIInfoMediator : Mediator
{
    public UIInfoMediator()
    {

    }


    [Inject]
    public UIInfoView view { get; set; }

    [Inject]
    public OpenUIInfoSignal onOpenUIInfo { get; set; }

    [Inject]
    public UpdateUIInfoProjectSignal onUpdateUIInfoProject { get; set; }

    [Inject]
    public UpdateUIInfoPathwaySignal onUpdateUIInfoPathway { get; set; }

    [Inject]
    public UpdateUIInfoFactSignal onUpdateUIInfoFact { get; set; }


    public override void OnRegister()
    {
        view.init();

        onOpenUIInfo.AddListener(OnOpenUIInfoHandler);

        onUpdateUIInfoProject.AddListener(OnUpdateUIInfoProjectHandler);
        onUpdateUIInfoPathway.AddListener(OnUpdateUIInfoPathwayHandler);
        onUpdateUIInfoFact.AddListener(OnUpdateUIInfoFactHandler);
    }


    public override void OnRemove()
    {
        onOpenUIInfo.RemoveListener(OnOpenUIInfoHandler);

        onUpdateUIInfoProject.RemoveListener(OnUpdateUIInfoProjectHandler);
        onUpdateUIInfoPathway.RemoveListener(OnUpdateUIInfoPathwayHandler);
        onUpdateUIInfoFact.RemoveListener(OnUpdateUIInfoFactHandler);
    }


    private void OnOpenUIInfoHandler()
    {
        view.Open();
    }


    private void OnUpdateUIInfoProjectHandler(ProjectData prData)
    {
        view.UpdateData(prData);
    }


    private void OnUpdateUIInfoPathwayHandler(PathwayData pwData)
    {
        view.UpdateData(pwData);
    }

    /// <summary>
    /// Fun facts get a fixed title in the view, so only the fact text comes from the data.
    /// </summary>
    private void OnUpdateUIInfoFactHandler(FunFactData fact)
    {
        view.UpdateData(fact);
    }
}
