/*
 * Shows a help window whose page depends on where the user is. A mode field tracks world, pathway
 * or panorama and is changed by the Enter and Exit methods. Open enables the window canvas plus
 * just the page for that mode. Changing the mode updates nothing on screen by itself; it is read
 * only on the next Open or Close.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class UIHelpView : View
{
    private enum HELP_MENU
    {
        World,
        Pathway,
        Panorama
    };

    public Canvas _windowCanvas;
    public Canvas _worldCanvas;
    public Canvas _pathwayCanvas;
    public Canvas _panoramaCanvas;

    public Button _closeButton;

    private HELP_MENU _currentHelp;




    internal void init()
    {
        _currentHelp = HELP_MENU.World;
        _worldCanvas.enabled = false;
        _pathwayCanvas.enabled = false;
        _panoramaCanvas.enabled = false;

        // The close button calls Close directly, which hides the window without dispatching any
        // signal.
        _closeButton.onClick.AddListener(Close);

        Close();
    }



    public void Open()
    {
        _windowCanvas.enabled = true;
        _worldCanvas.enabled = false;
        _pathwayCanvas.enabled = false;
        _panoramaCanvas.enabled = false;
        switch (_currentHelp)
        {
            case HELP_MENU.World:
                _worldCanvas.enabled = true;
                break;
            case HELP_MENU.Pathway:
                _pathwayCanvas.enabled = true;
                break;
            case HELP_MENU.Panorama:
                _panoramaCanvas.enabled = true;
                break;
            default:
                // Reached only if the field holds a value outside the three named modes.
                Debug.LogFormat("Another Help State: {0}", _currentHelp);
                break;
        }
    }


    /// <summary>
    /// Close hides the window and the page for the current mode; Open hides every other page.
    /// </summary>
    public void Close()
    {
        _windowCanvas.enabled = false;
        switch (_currentHelp)
        {
            case HELP_MENU.World:
                _worldCanvas.enabled = false;
                break;
            case HELP_MENU.Pathway:
                _pathwayCanvas.enabled = false;
                break;
            case HELP_MENU.Panorama:
                _panoramaCanvas.enabled = false;
                break;
            default:
                Debug.LogFormat("Another Help State: {0}", _currentHelp);
                break;
        }

    }



    public void OnEnterPathway()
    {
        _currentHelp = HELP_MENU.Pathway;
    }


    public void OnExitPathway()
    {
        _currentHelp = HELP_MENU.World;
    }


    public void OnEnterPanorama()
    {
        _currentHelp = HELP_MENU.Panorama;
    }


    /// <summary>
    /// Leaving the panorama returns to pathway mode, while leaving a pathway returns to world mode.
    /// </summary>
    public void OnExitPanorama()
    {
        _currentHelp = HELP_MENU.Pathway;
    }


}
