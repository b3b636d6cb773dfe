/*
 * World button view: Init hooks the click, and each click sends this view's world ID on a local
 * signal to its mediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using strange.extensions.signal.impl;

public class TapWorldView : View
{
    public Button _buttonWorld;
    public WORLDS _worldID;

    internal Signal<WORLDS> localTapWorldSignal = new Signal<WORLDS>();

    public void Init()
    {
        _buttonWorld.onClick.AddListener(OnTapWorld);
    }

    public void OnTapWorld()
    {
        localTapWorldSignal.Dispatch(_worldID);
    }
}
