/*
 * Builds a horizontal side-by-side bar chart from the static pubvar data and draws a button that
 * loads the final score scene. Start instantiates the graph prefab under this object and scales it
 * to the screen height. It then starts setupGraph, which waits a frame before setting the titles
 * and axes and adding six single-bar series. setupGraph then starts setupLegend.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class bargraph6 : MonoBehaviour {
	public GameObject graphPrefab;
	public WMG_Axis_Graph graph;
	private WaitForSeconds waitTime;
	public GUISkin testGUIskin;

	// Use this for initialization
	void Start () {
		GameObject graphObj = (GameObject)Instantiate(graphPrefab);
		graphObj.transform.SetParent(this.transform, false);
		graph = graphObj.GetComponent<WMG_Axis_Graph>();
		graph.changeSpriteParent(graphObj, gameObject);
		graph.changeSpritePositionTo(graphObj, Vector3.zero);

		graph.graphTitleOffset = new Vector2(0, 25);
		graph.autoAnimationsDuration = 1;

		// The scale is relative to pubvar.baseH, then enlarged 2.3 times on both axes; for
		// example, with a screen height of 1080 and a baseH of 540 the scale is 2, giving a local
		// scale of 4.6.
		float scale = Screen.height / pubvar.baseH;
		float scaleX = scale * 2.3f;
		float scaleY = scale * 2.3f;
		graph.transform.localScale = new Vector3(scaleX, scaleY, 1);

		// This wait is created once and reused by setupLegend.
		waitTime = new WaitForSeconds(2);

		StartCoroutine(setupGraph());
	}

	void OnGUI() {
		GUI.skin = testGUIskin;

		// The button is one-eighth of myScreenW wide and 120 high, sits 5 pixels in from the right
		// edge, and its top is 130 above the bottom; with myScreenW 800 it is 100 wide at x 695.
		if (GUI.Button(new Rect((pubvar.myScreenW - (pubvar.myScreenW / 8 + 5)), Screen.height - 130, (pubvar.myScreenW / 8), 120), pubvar.StrTable[0])) {
			Application.LoadLevel("FinalScoreScene");
		}
	}

	IEnumerator setupGraph() {
		// The configuration below runs only after the end of the first frame.
		yield return new WaitForEndOfFrame();

		//Title
		graph.graphTitleString = pubvar.myTitle;
		graph.yAxisTitleString = pubvar.StrTable[170];
		graph.xAxisTitleOffset = new Vector2(165, -35);

		//Labels and Ticks
		graph.graphType = WMG_Axis_Graph.graphTypes.bar_side;
		graph.orientationType = WMG_Axis_Graph.orientationTypes.horizontal;
		graph.barWidth = 50;
		graph.axisWidth = 1;

		// The y range is fixed at 0 to 100, with its ticks and labels hidden, so bar lengths read
		// against that range.
		graph.yAxisMaxValue = 100;
		graph.yAxisMinValue = 0;
		graph.xAxisMaxValue = 4;
		graph.xAxisMinValue = 1;

		graph.xLabelType = WMG_Axis_Graph.labelTypes.ticks;
		graph.SetXLabelsUsingMaxMin = true;
		graph.yAxisNumTicks = 5;
		graph.xAxisNumTicks = 4;
		graph.hideYTicks = true;

		graph.hideYLabels = true;

		//Series
		graph.deleteSeries();
		graph.deleteSeries();
		addSeriesWithData();

		StartCoroutine(setupLegend());
	}

	IEnumerator setupLegend() {
		//Legend
		graph.legend.legendType = WMG_Legend.legendTypes.Bottom;
		graph.legend.legendEntryWidth = 65;
		graph.legend.legendEntryHeight = 14;
		graph.legend.offsetY = 60;
		graph.legend.legendEntrySpacing = 5;
		graph.legend.numRowsOrColumns = 2;
		graph.legend.hideLegend = false;

		yield return waitTime;
	}

    void addSeriesWithData() {
		//Each series gets its own data
		WMG_Series series = graph.addSeries();
		series.lineScale = 0.1f;
		series.pointColor = new Color(1,0,0,1);
		series.seriesName = pubvar.testTitles[1].Substring(0, 3);
		List<Vector2> pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[1]));
		series.pointValues = pointValues;

		series = graph.addSeries();
		series.pointColor = new Color(0,1,0,1);
		series.seriesName = pubvar.testTitles[2].Substring(0, 3);
		pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[2]));
		series.pointValues = pointValues;

		series = graph.addSeries();
		series.pointColor = new Color(0,0,1,1);
		series.seriesName = pubvar.testTitles[3].Substring(0, 3);
		pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[3]));
		series.pointValues = pointValues;

		series = graph.addSeries();
		series.pointColor = new Color(1,1,0,1);
		series.seriesName = pubvar.testTitles[4].Substring(0, 3);
		pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[4]));
		series.pointValues = pointValues;

		series = graph.addSeries();
		series.pointColor = new Color(1,0,1,1);
		series.seriesName = pubvar.testTitles[5].Substring(0, 3);
		pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[5]));
		series.pointValues = pointValues;

		series = graph.addSeries();
		series.pointColor = new Color(0,1,1,1);
		series.seriesName = pubvar.testTitles[6].Substring(0, 3);
		pointValues = new List<Vector2>();
		pointValues.Add(new Vector2(1, pubvar.grphScores[6]));
		series.pointValues = pointValues;
    }
}
