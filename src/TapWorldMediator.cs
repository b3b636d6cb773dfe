/*
 * Bridges TapWorldView and the app: on register it wires the view's button and forwards each
 * reported world to the global TapWorld signal.
 */
using strange.extensions.mediation.impl;

public class TapWorldMediator : Mediator
{
    [Inject]
    public TapWorldView view { get; set; }

    [Inject]
    public TapWorldSignal tapWorld { get; set; }

    public override void OnRegister()
    {
        view.Init();
        view.localTapWorldSignal.AddListener(TapWorld);
    }

    public override void OnRemove()
    {
        view.localTapWorldSignal.RemoveListener(TapWorld);
    }

    void TapWorld(WORLDS world)
    {
        tapWorld.Dispatch(world);
    }
}
