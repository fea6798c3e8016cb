// Stand-in for the Graph Maker chart asset: the members bargraph6 sets and calls. In its own OnGUI
// it draws the title, the y-axis title and one label a series: "name value" and a bar of '#', one
// for every 5 of value.
using System.Collections.Generic;

public class WMG_Axis_Graph : UnityEngine.MonoBehaviour
{
    public enum graphTypes { bar_side }
    public enum orientationTypes { horizontal }
    public enum labelTypes { ticks }

    public UnityEngine.Vector2 graphTitleOffset;
    public UnityEngine.Vector2 xAxisTitleOffset;
    public float autoAnimationsDuration;
    public string graphTitleString = "";
    public string yAxisTitleString = "";
    public graphTypes graphType;
    public orientationTypes orientationType;
    public labelTypes xLabelType;
    public float barWidth;
    public float axisWidth;
    public float yAxisMaxValue, yAxisMinValue, xAxisMaxValue, xAxisMinValue;
    public bool SetXLabelsUsingMaxMin;
    public int yAxisNumTicks, xAxisNumTicks;
    public bool hideYTicks, hideYLabels;
    public WMG_Legend legend = new WMG_Legend();
    readonly List<WMG_Series> series = new List<WMG_Series>();

    public void changeSpriteParent(UnityEngine.GameObject child, UnityEngine.GameObject parent)
    {
        child.transform.SetParent(parent.transform, false);
    }

    /// <summary>
    /// Empty in this stub, so the object stays where it is; Graph Maker's changeSpritePositionTo
    /// moves the object to the given position.
    /// </summary>
    public void changeSpritePositionTo(UnityEngine.GameObject obj, UnityEngine.Vector3 position) { }

    public WMG_Series addSeries()
    {
        WMG_Series s = new WMG_Series();
        series.Add(s);
        return s;
    }

    public void deleteSeries()
    {
        if (series.Count > 0) series.RemoveAt(series.Count - 1);
    }

    void OnGUI()
    {
        UnityEngine.Rect line = new UnityEngine.Rect(0, 0, 0, 0);
        UnityEngine.GUI.Label(line, graphTitleString);
        UnityEngine.GUI.Label(line, yAxisTitleString);
        foreach (WMG_Series s in series)
            foreach (UnityEngine.Vector2 p in s.pointValues)
                UnityEngine.GUI.Label(line, s.seriesName + " " + p.y + " " + new string('#', (int)(p.y / 5)));
    }
}

public class WMG_Series
{
    public float lineScale;
    public UnityEngine.Color pointColor;
    public string seriesName = "";
    public List<UnityEngine.Vector2> pointValues = new List<UnityEngine.Vector2>();
}

public class WMG_Legend
{
    public enum legendTypes { Bottom }

    public legendTypes legendType;
    public float legendEntryWidth, legendEntryHeight, offsetY, legendEntrySpacing;
    public int numRowsOrColumns;
    public bool hideLegend;
}
