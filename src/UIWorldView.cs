/*
 * Window with a help button and a back button. The back button's single listener is swapped as the
 * user moves between world selection, world, pathway and panorama. Each On method removes the
 * listener expected for the current screen before adding the next one. When the calls come in the
 * expected order, the back button dispatches one of three local signals.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class UIWorldView : View
{
    //canvas
    public Canvas _windowCanvas;

    //button
    public Button _backButton;
    public Button _helpButton;

    //signal
    internal Signal localOpenHelpSignal = new Signal();
    internal Signal localBackToWorldSignal = new Signal();
    internal Signal localBackToPathwaySignal = new Signal();
    internal Signal localBackToWorldSelectionSignal = new Signal();

    internal void init()
    {
        _helpButton.onClick.AddListener(OpenHelp);
        _backButton.onClick.AddListener(BackToWorldSelection);
        // The window starts hidden, and Open must be called to show it.
        Close();
    }

    public void OnEnterPathway()
    {
        _backButton.onClick.RemoveListener(BackToWorldSelection);
        _backButton.onClick.AddListener(BackToWorld);
    }

    public void OnExitPathway()
    {
        _backButton.onClick.RemoveListener(BackToWorld);
        _backButton.onClick.AddListener(BackToWorldSelection);
    }

    /// <summary>
    /// This expects to be entered from a pathway, where BackToWorld is the listener being replaced.
    /// </summary>
    public void OnEnterPanorama()
    {
        _backButton.onClick.RemoveListener(BackToWorld);
        _backButton.onClick.AddListener(BackToPathway);
        // Entering a panorama is where the help button is made visible.
        _helpButton.gameObject.SetActive(true);
    }

    public void OnExitPanorama()
    {
        _backButton.onClick.RemoveListener(BackToPathway);
        _backButton.onClick.AddListener(BackToWorld);
    }

    public void Open()
    {
        _windowCanvas.enabled = true;
    }

    public void Close()
    {
        _windowCanvas.enabled = false;
    }

    //button delegate
    private void BackToPathway()
    {
        localBackToPathwaySignal.Dispatch();
    }

    private void BackToWorld()
    {
        localBackToWorldSignal.Dispatch();
    }

    private void BackToWorldSelection()
    {
        localBackToWorldSelectionSignal.Dispatch();
    }

    private void OpenHelp()
    {
        localOpenHelpSignal.Dispatch();
    }
}
