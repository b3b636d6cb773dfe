using strange.extensions.command.impl;
using System.Collections;

using UnityEngine;

public class TapPanoramaCommand : Command
{
    #region Injections

    [Inject]
    public IRoutineRunner routineRunner { get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }
    
    [Inject]
    public EnterPanoramaSignal enterPanorama { get; set; }

    #endregion

    private string localPanoPath;
    private Material localPanoMaterial;

    public TapPanoramaCommand() 
    {
      
    }

    public override void Execute()
    {
        // The panorama name is read when the command runs, so the pathway must already be
        // selected; a Resources path is relative to a Resources folder and has no extension.
        localPanoPath = "Panoramas/" + model.GetSelectedPathwayPanoramaName();

        routineRunner.StartCoroutine(TapPanoramaRoutine());
    }

    private IEnumerator TapPanoramaRoutine()
    {
        // Fade To Black
        fadeInBlack.Dispatch();

        // The one-second wait gives the fade to black time to cover the screen before the skybox
        // changes.
        yield return new WaitForSeconds(1f); // TEMP yield not to jump in to Scene before Fade-In

        // Set Skybox Material to currently selected pano
        enterPanorama.Dispatch();
      // The material is loaded only after the enter signal, while the screen is still black.
      localPanoMaterial = Resources.Load<Material>(localPanoPath);
      RenderSettings.skybox = localPanoMaterial;

        // Fading back out only after a short pause keeps the skybox swap hidden.
        yield return new WaitForSeconds(0.2f); // TEMP yield until load complete

        // Fade-out black background
        fadeOutBlack.Dispatch();
    }
}
