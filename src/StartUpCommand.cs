/*
 * Boots the app. The coroutine initialises the model data, then initialises the asset bundle
 * manager and waits for its manifest request. It then loads the UI scene additively, opens world
 * selection and the splash, and closes the splash after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using strange.extensions.command.impl;

public class StartUpCommand : Command
{
    [Inject]
	public IRoutineRunner routineRunner{ get; set; }
	
	[Inject]
	public IModel model{ get; set; }
		
	[Inject]
	public OpenUISplashSignal openUISplashSignal { get; set; }

    [Inject]
    public CloseUISplashSignal closeUISplashSignal { get; set; }

    [Inject]
    public OpenUIWorldSelectionSignal OpenUIWorldSelection { get; set; }

    private float delay = 3f;

    public override void Execute()
	{
        Debug.Log (">>> StartUp Command");
        routineRunner.StartCoroutine (MainStartSetup ());
    }

    private IEnumerator MainStartSetup()
	{
		model.InitData ();

        // Waiting here means the manifest request has finished before the UI scene loads.
        yield return routineRunner.StartCoroutine (Initialize());

        // The open signals below are sent only once this load completes, so the UI scene's objects
        // already exist.
        yield return SceneManager.LoadSceneAsync("UI", LoadSceneMode.Additive);

        OpenUIWorldSelection.Dispatch();

        openUISplashSignal.Dispatch();

        yield return new WaitForSeconds(delay);
        closeUISplashSignal.Dispatch();


        yield return null;
	}

	protected IEnumerator Initialize ()
	{
		Debug.Log ("--- StartUpCommand.Initialize" );

		AssetBundles.AssetBundleManager.SetSourceAssetBundleURL("https://bundles.example/assetbundles/");

		AssetBundles.AssetBundleLoadManifestOperation request = AssetBundles.AssetBundleManager.Initialize();
		// With a null request, startup goes on without waiting for a manifest.
		if (request != null)
		{
            yield return routineRunner.StartCoroutine(request);
            Debug.Log("ABM Initialised!");
        }
    }
}
