/*
 * Serializable wrapper that JsonUtility fills from the Pathways JSON. Model turns a PATHWAYS value
 * into a position in this list to look up a pathway or its facts.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class PathwayCollection 
{
    public List<PathwayData> Pathways;

    public PathwayCollection()
    {
        this.Pathways = new List<PathwayData>();
    }

    public PathwayData GetPathwayByIndex(int index)
    {
        // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        return this.Pathways[index];
    }

    public List<FunFactData> GetPathwayKeyFactsByIndex(int index)
    {
        // Returns the stored list itself, so changes made by the caller show up in the pathway.
        return this.Pathways[index].KeyFacts;
    }

    public void DebugData()
    {
        Debug.LogFormat("Pathways Loaded: {0}", this.Pathways.Count);
        for(int i = 0; i < this.Pathways.Count; i++)
        {
            Pathways[i].DebugData();
        }
    }
}
