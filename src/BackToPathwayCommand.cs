/*
 * Leaves a panorama behind a black fade. The coroutine fades to black and waits one second so the
 * fade covers the change. It then dispatches the exit-panorama signal and swaps the skybox to the
 * default panorama material from Resources. After 0.2 seconds it dispatches the fade-out signal.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.SceneManagement;

public class BackToPathwayCommand : Command
{
    const string DEFAULT_PANORAMA = "Panoramas/Default";

    [Inject]
	public IRoutineRunner routineRunner{ get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }

    [Inject]
    public ExitPanoramaSignal exitPanorama { get; set; }

    Material localPanoMaterial;

    public override void Execute()
	{
        routineRunner.StartCoroutine(BackToPathwayRoutine());
    }

    private IEnumerator BackToPathwayRoutine()
    {
        fadeInBlack.Dispatch();

        yield return new WaitForSeconds(1.0f);
		
		exitPanorama.Dispatch();

        // If nothing exists at this Resources path, Load returns null and the skybox is set to
        // null.
        localPanoMaterial = Resources.Load<Material>(DEFAULT_PANORAMA);
        RenderSettings.skybox = localPanoMaterial;

        yield return new WaitForSeconds(0.2f);



        fadeOutBlack.Dispatch();

    }
}
