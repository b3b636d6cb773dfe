/*
 * Shows a tappable pathway marker for the drone and, once it is tapped, enables a separate camera
 * holder while its pathway is entered. IsSelected links the calls: OnTapDrone sets it,
 * OnEnterPathway reads it, and OnExitPathway clears it and hides the holder again.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class DroneView : View
{
    public Color _colorVisited;
    public Color _colorNotVisited;

    internal Signal<PATHWAYS, Transform> localTapDroneSignal = new Signal<PATHWAYS, Transform>();

    public PATHWAYS PathwayID = PATHWAYS.Drone;

    public GameObject _pathway;

    public GameObject _cameraHolder;
    public GameObject _camera;

    private bool IsSelected = false;

    private Canvas _pathwayCanvas;
    private Button _pathwayButton;

    private LookAtTarget _pathwayLAT;

    public void Init()
    {
        _pathwayCanvas = _pathway.GetComponent<Canvas>();
        _pathwayButton = _pathway.GetComponentInChildren<Button>();

        _pathwayLAT = _pathway.GetComponent<LookAtTarget>();

        _pathwayButton.onClick.AddListener(OnTapDrone);

        // The marker starts visible and facing its target, and the drone camera stays hidden until
        // a tap followed by a pathway entry.
        _pathwayCanvas.enabled = true;

        _pathwayLAT.enabled = true;

        _cameraHolder.SetActive(false);
    }

    public void OnEnterPathway()
    {
        _pathwayCanvas.enabled = false;

        _pathwayLAT.enabled = false;

        // The camera is shown only for a tapped drone with the Drone ID, so entering a pathway
        // after tapping another marker leaves it hidden.
        if (IsSelected && PathwayID == PATHWAYS.Drone)
        {
            _cameraHolder.SetActive(true);
        }
    }

    public void OnExitPathway()
    {
        _pathwayCanvas.enabled = true;
   
        _pathwayLAT.enabled = true;

        if (IsSelected)
        {
            IsSelected = false;
            _cameraHolder.SetActive(false);
        }
    }

    private void OnTapDrone()
    {
        IsSelected = true;

        _pathwayButton.image.color = _colorVisited;

        localTapDroneSignal.Dispatch(PathwayID, _pathway.transform);
    }
}
