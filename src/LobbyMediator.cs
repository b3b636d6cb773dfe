/*
 * Mediator for LobbyView that calls the view's init once registered.
 */
using strange.extensions.mediation.impl;

public class LobbyMediator : Mediator
{
	[Inject]
	public LobbyView view{ get; set; }

	public override void OnRegister ()
	{
		view.init ();
	}

    public override void OnRemove()
    {
    }
}
