/*
 * Strange IoC context for the lobby: besides the base MVCS bindings, it gives each LobbyView a
 * LobbyMediator.
 */
using UnityEngine;
using strange.extensions.context.impl;

public class LobbyContext : MVCSContext
{
	public LobbyContext(MonoBehaviour contextView) : base(contextView)
	{

	}

	protected override void mapBindings ()
	{
		base.mapBindings ();

		mediationBinder.Bind<LobbyView>().To<LobbyMediator>();

		if (Context.firstContext == this)
		{
        }

	}
}
