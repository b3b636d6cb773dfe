/*
 * Scene entry point that creates a WorldContext for this object on Awake.
 */
using strange.extensions.context.impl;
using UnityEngine;

public class WorldRoot : ContextView
{
    private void Awake()
    {
        context = new WorldContext(this);
    }
}
