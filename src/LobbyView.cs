/*
 * Lobby view whose init, called by its mediator, does nothing.
 */
using strange.extensions.mediation.impl;

public class LobbyView : View
{
	internal void init ()
	{
	}
}
