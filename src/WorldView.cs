/*
 * Shows or hides a world's environment and tree objects when the panorama is left or entered. Init
 * must run first so the objects are found by name.
 */
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WorldView : View
{
    public WORLDS ID;

    private GameObject _environment;
    private GameObject _trees;

    internal void Init()
    {
        Debug.LogFormat("WorldView.Init");

        FindChildren();
    }

    private void FindChildren()
    {
        Debug.LogFormat("WorldView.FindChildren");

        // GetComponentsInChildren without arguments skips inactive objects, so a child that is
        // already inactive at Init is not found and stays null.
        List<Transform> children = GetComponentsInChildren<Transform>().ToList();

        Transform environment = children.Find(x => x.name.Equals("World Environment"));
        // A missing child leaves the field null, and the show and hide methods then skip it.
        _environment = environment != null ? environment.gameObject : null;
        Transform trees = children.Find(x => x.name.Equals("World Trees"));
        _trees = trees != null ? trees.gameObject : null;
    }

    public void OnExitPanorama()
    {
        Debug.LogFormat("WorldView.OnExitPanorama");

        if (_environment != null)
        {
            Debug.LogFormat("Showing Environment...");

            _environment.SetActive(true);
        }

        if (_trees != null)
        {
            _trees.SetActive(true);
        }
    }

    public void OnEnterPanorama()
    {
        Debug.LogFormat("WorldView.OnEnterPanorama");

        if (_environment != null)
        {
            Debug.LogFormat("Hidding Environment...");

            _environment.SetActive(false);
        }

        if (_trees != null)
        {
            _trees.SetActive(false);
        }
    }
}
