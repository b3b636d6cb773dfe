/*
 * Makes pool instances by cloning a prefab that is loaded from Resources on first use. Each clone
 * gets the given layer and a unique numbered name.
 */
using System;
using UnityEngine;
using strange.framework.api;

public class ResourceInstanceProvider : IInstanceProvider
{
    private GameObject prototype;
    private string resourceName;
    private int layer;
    private int id;

    public ResourceInstanceProvider(string name, int layer) 
    { 
        this.resourceName = name;
        this.layer = layer;
    }

    public T GetInstance<T>()
    {
        return (T)GetInstance(typeof(T));
    }

    public object GetInstance(Type key)
    {
        if (prototype == null)
        {
            prototype = Resources.Load<GameObject>(resourceName);
            prototype.transform.localScale = Vector3.one;
        }
        
        GameObject clone = GameObject.Instantiate<GameObject>(prototype);
        clone.layer = layer;
        // The first clone of Car_Blue is named Car_Blue_0 and the next Car_Blue_1, and
        // RepoolVehicleCommand relies on the resource name staying in it.
        clone.name = resourceName + "_" + id++;
        return clone;
    }
}
