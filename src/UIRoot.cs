/*
 * Scene entry point that builds the UI context in Awake and passes itself as the context view.
 */
using strange.extensions.context.impl;


public class UIRoot : ContextView
{
#region declarations
#endregion

    public UIRoot()
    {

    }

    private void Awake()
    {
        context = new UIContext(this);
    }

}
