/*
 * Handles a world tap. It records the world in the model as a WORLDS value and also cast to
 * AB_WORLDS, then starts a coroutine through the routine runner. The coroutine fades to black,
 * waits one second, closes world selection and dispatches the world load.
 */
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;

public class TapWorldCommand : Command
{

    #region Injections

    [Inject]
    public IRoutineRunner routineRunner { get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public LoadWorldSignal loadWorld { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public CloseUIWorldSelectionSignal closeUISelectWorld { get; set; }

    [Inject]
    public AddDebugLineSignal AddDebugLine { get; set; }

    #endregion

    private WORLDS localWorld = WORLDS.NumberOfItems;

    /// <summary>
    /// Takes the tapped tile's WORLDS value and logs it.
    /// </summary>
    public TapWorldCommand(WORLDS worldTile) 
    {
        Debug.Log(">>> Tap World Command");
        localWorld = worldTile;
        Debug.LogFormat("Tapped World:  {0}", localWorld);
    }

    public override void Execute()
    {
      Debug.LogFormat("TapWorldCommand.Execute");
      model.SelectedWorld = localWorld;
      // A plain numeric cast picks the AB_WORLDS member with the same underlying value, so both
      // enums must list the worlds in the same order.
      model.CurrentABWorld = (AB_WORLDS)localWorld;

        routineRunner.StartCoroutine(TapWorldRoutine());
    }

    private IEnumerator TapWorldRoutine()
    {
      Debug.LogFormat("TapWorldCommand.TapWorldRoutine");
      // Fade To Black
      fadeInBlack.Dispatch();

        // Gives the fade one second before the selection UI closes and the world load starts.
        yield return new WaitForSeconds(1f);

        // Close World Selection UI
        closeUISelectWorld.Dispatch();

        // Load Scene
        loadWorld.Dispatch();
    }
}
