/*
 * Unity component that creates the main context when it awakes.
 */
using strange.extensions.context.impl;
using UnityEngine;


public class MainRoot : ContextView {

    private void Awake() {
        this.context = new MainContext(this);
    }
}
