/*
 * World selection menu built from the children of a container, one button per world in child
 * order. A tap dispatches the world on a local signal and records it as visited. The visited
 * markers are shown only when the menu is next opened.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;


public class UIWorldSelectionView : View
{
#region declarations
    public CanvasGroup _canvasGroup;

    public Transform _buttonsContainer;
    public int _buttonsCount;
    public List<Button> _buttons = new List<Button>();

    public List<bool> _visitedStatus = new List<bool>();
    public List<GameObject> _visitedPanels = new List<GameObject>();

    internal Signal<WORLDS> localTapWorldSignal = new Signal<WORLDS>();
#endregion


    internal void init()
    {
        LoadButtons();
        Hide();
    }


    public void Open()
    {
        MarkAsVisited();

        Show();
    }


    public void Close()
    {
        Hide();
    }


    private void LoadButtons()
    {
        _buttonsCount = _buttonsContainer.childCount;

        for (int i = 0; i < _buttonsCount; i++)
        {
            // The loop index is copied so each click handler keeps its own value; capturing i
            // would give every button the final count.
            var localIndex = i;
            _buttons.Add(_buttonsContainer.GetChild(i).GetComponent<Button>());
            _buttons[i].onClick.AddListener(() => { OnTapWorld(localIndex); });
            _visitedStatus.Add(false);
            // Each button's first child is used as its visited marker, so every button needs at
            // least one child.
            _visitedPanels.Add(_buttonsContainer.GetChild(i).GetChild(0).gameObject);
        }
    }


    private void OnTapWorld(int worldIndex)
    {
        // The child index is cast to WORLDS, so child order must follow the enum; for example, the
        // third child sends (WORLDS)2.
        localTapWorldSignal.Dispatch((WORLDS)worldIndex);

        _visitedStatus[worldIndex] = true;
    }


    private void MarkAsVisited()
    {
        for (int i = 0; i < _buttonsCount; i++)
        {
            if (_visitedStatus[i])
            {
                // Markers are only switched on here and never off, so a visited world stays
                // marked.
                _visitedPanels[i].SetActive(true);
            }
        }
    }



    private void Show()
    {
        _canvasGroup.alpha = 1f;
        _canvasGroup.interactable = true;
        _canvasGroup.blocksRaycasts = true;
    }


    private void Hide()
    {
        _canvasGroup.alpha = 0f;
        _canvasGroup.interactable = false;
        _canvasGroup.blocksRaycasts = false;
    }

}
