/*
 * Scene entry point: on Awake it creates the lobby context.
 */
using strange.extensions.context.impl;
using UnityEngine;

public class LobbyRoot : ContextView
{
    void Awake()
    {
        context = new LobbyContext(this);
    }
}
