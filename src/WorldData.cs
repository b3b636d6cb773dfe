/*
 * One world record: an integer id, a name and a description. The parameterless constructor gives
 * placeholder text, and DebugData logs all three fields.
 */
using System;

using UnityEngine;

[Serializable]
public class WorldData {
    public int ID;
    public string Name;
    public string Description;

    public WorldData()
    {
        this.ID = 0;
        this.Name = "Name";
        this.Description = "Description";
    }

    public WorldData(int id, string name, string description) 
    {
        this.ID = id;
        this.Name = name;
        this.Description = description;
    }

    public void DebugData()
    {
        Debug.Log("World Data");
        Debug.LogFormat("ID: {0}", this.ID);
        Debug.LogFormat("Name: {0}", this.Name);
        Debug.LogFormat("Description: {0}", this.Description);
    }
}
