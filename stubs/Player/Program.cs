// The host's part of the Unity stand-in: the scene table and the start at MainScene.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        LoadScenes();
        Player.Run("MainScene");
    }

    /// <summary>What each scene's GameObject holds, as the Unity project's scenes would.</summary>
    public static void LoadScenes()
    {
        Player.Scenes["MainScene"] = g => g.AddComponent<mainscenecode1>();
        Player.Scenes["RegScene"] = g => g.AddComponent<RegScene>();
        Player.Scenes["CopyrightScene"] = g => g.AddComponent<CopyrightScene>();
        Player.Scenes["FinalScoreScene"] = g => g.AddComponent<FinalScoreCode>();
        Player.Scenes["anasel"] = g => g.AddComponent<AnaSelCode>();
        Player.Scenes["anaT1"] = g => g.AddComponent<anaT1Code>();
        Player.Scenes["anaT2"] = g => g.AddComponent<anaT2Code>();
        Player.Scenes["anaT3"] = g => g.AddComponent<anaT3Code>();
        Player.Scenes["anaT4"] = g => g.AddComponent<anaT4Code>();
        Player.Scenes["anaT5"] = g => g.AddComponent<anaT5Code>();
        Player.Scenes["anaT6"] = g => g.AddComponent<anaT6Code>();
        Player.Scenes["selecttestScene"] = g => g.AddComponent<selecttestSceneCode>();
        Player.Scenes["t1Scene"] = g => { g.AddComponent<t1SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["t2Scene"] = g => { g.AddComponent<t2SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["t3Scene"] = g => { g.AddComponent<t3SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["t4Scene"] = g => { g.AddComponent<t4SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["t5Scene"] = g => { g.AddComponent<t5SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["t6Scene"] = g => { g.AddComponent<t6SceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["PKScene"] = g => { g.AddComponent<PKSceneCode>(); g.AddComponent<HHFtimer>(); };
        Player.Scenes["bargraphScene"] = g =>
        {
            g.AddComponent<CanvasScaler>();
            g.AddComponent<canvasCode>();
            bargraph6 chart = g.AddComponent<bargraph6>();
            // The chart's prefab is a new empty GameObject holding only a WMG_Axis_Graph, rather
            // than an asset set up in the editor.
            chart.graphPrefab = new GameObject();
            chart.graphPrefab.AddComponent<WMG_Axis_Graph>();
        };
    }
}
