using System.Collections.Generic;

/// <summary>
/// App state shared by all contexts: the current selections and the loaded world and pathway data.
/// </summary>
public interface IModel
{
    WORLDS SelectedWorld { get; set; }
    AB_WORLDS CurrentABWorld { get; set; }
    PATHWAYS SelectedPathway { get; set; }
    bool IsAREnabled { get; set; }

    void InitData();
    void DebugData();
    string GetSelectedWorldDescription();
    PathwayData GetSelectedPathwayData();
    string GetSelectedPathwayPanoramaName();
    List<FunFactData> GetSelectedPathwayFunFacts();
}
