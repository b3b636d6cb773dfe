/*
 * One project record: an integer id, a name, a description and its key facts. The parameterless
 * constructor fills in placeholder text, and DebugData logs each field and then every fact.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class ProjectData 
{
    public int ID;
    public string Name;
    public string Description;
    public List<FunFactData> KeyFacts;

    public ProjectData()
    {
        this.ID = 0;
        this.Name = "Name";
        this.Description = "Description";
        this.KeyFacts = new List<FunFactData>();
    }

    public ProjectData(int id, string name, string description, List<FunFactData> keyFacts) 
    {
        this.ID = id;
        this.Name = name;
        this.Description = description;
        // Keeps the caller's list by reference, so later changes to that list show up here.
        this.KeyFacts = keyFacts;
    }

    public void DebugData()
    {
        Debug.Log("Project Data");
        Debug.LogFormat("ID: {0}", this.ID);
        Debug.LogFormat("Name: {0}", this.Name);
        Debug.LogFormat("Description: {0}", this.Description);
        // Throws if KeyFacts is null, which the four-argument constructor allows.
        Debug.LogFormat("Key Facts: {0}", this.KeyFacts.Count);

        for(int i = 0; i < this.KeyFacts.Count; i++)
        {
            KeyFacts[i].DebugData();
        }
    }
}
