/*
 * Drives the world-space UI of one pathway: a pathway button, a panorama button and one button per
 * fun fact, each on its own Canvas with a LookAtTarget, which are switched on and off together.
 * Init caches these components and must run before any other method. Taps tint the button with the
 * visited colour and dispatch a local signal. IsSelected is set only by tapping the pathway and
 * cleared only on exiting it, and it decides whether the Enter and Exit methods ever show the
 * panorama and facts.
 */
using strange.extensions.signal.impl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PathwayView : strange.extensions.mediation.impl.View
{
    internal Signal localTapPanoramaSignal = new Signal();
    internal Signal<int> localTapFunFactSignal = new Signal<int>();
    internal Signal<PATHWAYS, Transform> localTapPathwaySignal = new Signal<PATHWAYS, Transform>();

    public PATHWAYS PathwayID;

    public Color _colorVisited;
    public Color _colorNotVisited;

    public GameObject _pathway;
    public GameObject _pathwayTarget;
    public GameObject _panorama;
    public Transform _factsContainer;

    #region Privates

    private Canvas _pathwayCanvas;
    private Button _pathwayButton;
    private LookAtTarget _pathwayLAT;

    private Canvas _panoramaCanvas;
    private Button _panoramaButton;
    private LookAtTarget _panoramaLAT;

    private List<Button> _factButtons = new List<Button>();
    private List<Canvas> _factCanvases = new List<Canvas>();
    private List<LookAtTarget> _factLATs = new List<LookAtTarget>();

    private Transform _targetTransform;

    private bool IsSelected; // function of this bool is to prevent other sigs from enabling the canvases (which is only controlled by the taps and by the global sigs protron/deuteron)
    /// <summary>
    /// Number of children under _factsContainer, counted once in LoadFactComponents; the three fact
    /// lists hold this many entries, in child order.
    /// </summary>
    private int _factCount;
    #endregion

    #region Methods
    public void Init()
    {
        // Canvas and LookAtTarget are read from the object itself, while the Button may sit on it
        // or on any child, and the first one found is used.
        _pathwayCanvas = _pathway.GetComponent<Canvas>();
        _pathwayButton = _pathway.GetComponentInChildren<Button>();
        _pathwayLAT = _pathway.GetComponent<LookAtTarget>();
        _pathwayButton.onClick.AddListener(OnTapPathway);

        _panoramaCanvas = _panorama.GetComponent<Canvas>();
        _panoramaButton = _panorama.GetComponentInChildren<Button>();
        _panoramaLAT = _panorama.GetComponent<LookAtTarget>();
        _panoramaButton.onClick.AddListener(OnTapPanorama);

        _targetTransform = _pathwayTarget.transform;

        LoadFactComponents();

        // Start state: only the pathway button is visible, and the panorama and every fact stay
        // hidden until this pathway is tapped and entered.
        _pathwayCanvas.enabled = true;
        _pathwayLAT.enabled = true;
        _panoramaCanvas.enabled = false;
        _panoramaLAT.enabled = false;

        for (int i = 0; i < _factCount; i++)
        {
            _factCanvases[i].enabled = false;
            _factLATs[i].enabled = false;
        }
    }

    public void OnExitPathway()
    {
        _pathwayCanvas.enabled = true;
        _pathwayLAT.enabled = true;

        // The panorama and fact canvases are hidden only if this pathway was the selected one.
        // Dropping the selection means a later entry without a new tap shows nothing.
        if (IsSelected)
        {
            IsSelected = false;
            _panoramaCanvas.enabled = false;
            _panoramaLAT.enabled = false;

            for (int i = 0; i < _factCanvases.Count; i++)
            {
                _factCanvases[i].enabled = false;
            }
        }

    }

    public void OnEnterPathway()
    {
        _pathwayCanvas.enabled = false;
        _pathwayLAT.enabled = false;

        // Example: after OnTapPathway on a pathway with 3 facts, entering hides the pathway button
        // and turns on the panorama plus all 3 fact canvases and LookAtTargets. Without the tap,
        // only the pathway button is hidden.
        if (IsSelected)
        {
            _panoramaCanvas.enabled = true;
            _panoramaLAT.enabled = true;

            for (int i = 0; i < _factCount; i++)
            {
                _factCanvases[i].enabled = true;
                _factLATs[i].enabled = true;
            }
        }
    }

    public void OnExitPanorama()
    {
        if (IsSelected)
        {
            _panoramaCanvas.enabled = true;
            _panoramaLAT.enabled = true;

            for (int i = 0; i < _factCount; i++)
            {
                _factCanvases[i].enabled = true;
                _factLATs[i].enabled = true;
            }
        }
    }

    public void OnEnterPanorama()
    {
        if (IsSelected)
        {
            _panoramaCanvas.enabled = false;
            _panoramaLAT.enabled = false;

            for (int i = 0; i < _factCount; i++)
            {
                _factCanvases[i].enabled = false;
                _factLATs[i].enabled = false;
            }
        }
    }

    private void LoadFactComponents()
    {
        // Each child of _factsContainer counts as one fact and is expected to carry a Canvas, a
        // LookAtTarget and a Button on itself or below.
        _factCount = _factsContainer.childCount;

        for (int i = 0; i < _factCount; i++)
        {
            // The copy gives each listener its own index. A for-loop variable is shared across
            // iterations, so capturing i would pass _factCount to every handler.
            int localIndex = i;
            _factButtons.Add(_factsContainer.GetChild(i).GetComponentInChildren<Button>());
            _factCanvases.Add(_factsContainer.GetChild(i).GetComponent<Canvas>());
            _factLATs.Add(_factsContainer.GetChild(i).GetComponent<LookAtTarget>());

            _factButtons[i].onClick.AddListener(() => OnTapFunFact(localIndex));
        }

    }

    #endregion

    #region Button Handlers
    private void OnTapPathway()
    {
        IsSelected = true;
        _pathwayButton.image.color = _colorVisited;

        localTapPathwaySignal.Dispatch(PathwayID, _targetTransform);
    }

    private void OnTapPanorama()
    {
        _panoramaButton.image.color = _colorVisited;

        localTapPanoramaSignal.Dispatch();
    }

    private void OnTapFunFact(int factIndex)
    {
        _factButtons[factIndex].image.color = _colorVisited;

        localTapFunFactSignal.Dispatch(factIndex);
    }

    #endregion
}
