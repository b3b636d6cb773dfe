/*
 * Serializable list of project records, with lookups by position for a project or its key facts,
 * and a DebugData that logs the count and then each project.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class ProjectCollection 
{
    public List<ProjectData> Projects;

    public ProjectCollection()
    {
        this.Projects = new List<ProjectData>();
    }

    public ProjectData GetProjectByIndex(int index)
    {
        // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
        return this.Projects[index];
    }

    public List<FunFactData> GetProjectKeyFactsByIndex(int index)
    {
        return this.Projects[index].KeyFacts;
    }

    public void DebugData()
    {
        Debug.LogFormat("Projects Loaded: {0}", this.Projects.Count);
        for(int i = 0; i < this.Projects.Count; i++)
        {
            Projects[i].DebugData();
        }
    }
}
