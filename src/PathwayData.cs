/*
 * One pathway record as read from JSON: its PATHWAYS id, display name, description, panorama
 * resource name and key facts. DebugData logs every field, then each fact in turn.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class PathwayData 
{
    public PATHWAYS ID;
    public string Name;
    public string Description;
    /// <summary>
    /// TapPanoramaCommand appends this to "Panoramas/" to load the skybox material, so it must name
    /// a Material under that Resources path.
    /// </summary>
    public string PanoramaName;
    public List<FunFactData> KeyFacts;

    public PathwayData()
    {
        this.ID = PATHWAYS.Environmental;
        this.Name = "Name";
        this.Description = "Description";
        this.PanoramaName = "Panorama Name";
        this.KeyFacts = new List<FunFactData>();
    }

    public PathwayData(PATHWAYS id, string name, string description, string panoramaName, List<FunFactData> keyFacts) 
    {
        this.ID = id;
        this.Name = name;
        this.Description = description;
        this.PanoramaName = panoramaName;
        // Stores the caller's list by reference and does not copy it.
        this.KeyFacts = keyFacts;
    }

    public void DebugData()
    {
        Debug.Log("Pathwa Data");
        Debug.LogFormat("ID: {0}", this.ID);
        Debug.LogFormat("Name: {0}", this.Name);
        Debug.LogFormat("Description: {0}", this.Description);
        Debug.LogFormat("Panorama Name: {0}", this.PanoramaName);
        // Reading the count throws if KeyFacts is null, for example when the five-argument
        // constructor was given a null list.
        Debug.LogFormat("Key Facts: {0}", this.KeyFacts.Count);

        for(int i = 0; i < this.KeyFacts.Count; i++)
        {
            KeyFacts[i].DebugData();
        }
    }
}
