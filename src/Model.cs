/*
 * Holds the app-wide selection state (world, AB world, pathway and AR flag) and the world and
 * pathway collections parsed from JSON text resources. InitData must run before any getter,
 * because it resets the selections and loads both collections. Each getter casts the selected enum
 * to an int and uses it as a list index, so the enum order must match the order of the entries in
 * the JSON. For example, the third PATHWAYS member reads Pathways[2].
 */
using System.Collections.Generic;
using UnityEngine;

public class Model : IModel
{
    private const string WORLDS_FILE_NAME = "Worlds";
    private const string PATHWAYS_FILE_NAME = "Pathways";

    private WORLDS _selectedWorld;
    private AB_WORLDS _currentABWorld;
    private PATHWAYS _selectedPathway;

    private bool _isAREnabled;

    public WORLDS SelectedWorld
    {
        get { return _selectedWorld; }
        set { _selectedWorld = value; }
    }

    public AB_WORLDS CurrentABWorld
    {
      get { return _currentABWorld; }
      set { _currentABWorld = value; }
    }

    public PATHWAYS SelectedPathway
    {
        get { return _selectedPathway; }
        set { _selectedPathway = value; }
    }

    public bool IsAREnabled
    {
        get { return _isAREnabled; }
        set { _isAREnabled = value; }
    }

    // Extracted Collections
    public WorldCollection Worlds;
    public ProjectCollection Projects;
    public PathwayCollection Pathways;

    public void InitData()
    {
        // Set Default Values
        _selectedWorld = WORLDS.NumberOfItems;
        _currentABWorld = AB_WORLDS.NumberOfItems;
        _selectedPathway = PATHWAYS.NumberOfItems;

        Worlds = new WorldCollection();
        // Parses the Worlds text asset from a Resources folder, and the result replaces the empty
        // collection built on the line above.
        Worlds = LoadWorldCollection(WORLDS_FILE_NAME);

        Pathways = new PathwayCollection();
        Pathways = LoadPathwayCollection(PATHWAYS_FILE_NAME);

        _isAREnabled = false;
    }

    public void DebugData()
    {
        Debug.Log("Debugging Data from Model <IModel>");
        Debug.LogFormat("Selected World: {0}", _selectedWorld.ToString());
        Debug.LogFormat("Selected Pathway: {0}", _selectedPathway.ToString());
        Worlds.DebugData();
        Pathways.DebugData();
    }

    public string GetSelectedWorldDescription()
    {
      int index = (int) _selectedWorld;
        return Worlds.GetWorldDescriptionByIndex(index);
    }

    public PathwayData GetSelectedPathwayData()
    {
      int index = (int) _selectedPathway;
        // Selecting the enum member at position 1 returns the second pathway in the loaded list.
        return Pathways.GetPathwayByIndex(index);
    }

    public string GetSelectedPathwayPanoramaName()
    {
      int index = (int)_selectedPathway;
  
        return Pathways.GetPathwayByIndex(index).PanoramaName;
    }

    public List<FunFactData> GetSelectedPathwayFunFacts()
    {
      int index = (int)_selectedPathway;
      return Pathways.GetPathwayKeyFactsByIndex(index);
    }

    #region Collection Loaders

    private WorldCollection LoadWorldCollection(string fileName)
    {
        // Resources.Load returns null when no asset has this name, so reading .text then fails.
        TextAsset worldsFile = Resources.Load<TextAsset>(fileName);
        return JsonUtility.FromJson<WorldCollection>(worldsFile.text);
    }

    private PathwayCollection LoadPathwayCollection(string fileName)
    {
        TextAsset pathwaysFile = Resources.Load<TextAsset>(fileName);
        return JsonUtility.FromJson<PathwayCollection>(pathwaysFile.text);
    }
    #endregion

}
