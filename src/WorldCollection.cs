/*
 * Serializable list of world records that Model fills from the Worlds JSON. Lookups go by list
 * position, which Model takes from the WORLDS enum value.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class WorldCollection 
{
    public List<WorldData> Worlds;

  public WorldCollection()
    {
        this.Worlds = new List<WorldData>();
    }

    public WorldData GetWorldByIndex(int index)
    {
        return this.Worlds[index];
    }

    public string GetWorldDescriptionByIndex(int index)
    {
        // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
        return this.Worlds[index].Description;
    }

    public void DebugData()
    {
        Debug.LogFormat("Worlds Loaded: {0}", this.Worlds.Count);
        for(int i = 0; i < this.Worlds.Count; i++)
        {
            Worlds[i].DebugData();
        }
    }
}
