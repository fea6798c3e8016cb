/*
 * Draws the test-choice screen on every GUI pass. Its toggles write straight into pubvar's shared
 * toggleTxt and RanktoggleTxt, which JmpNxtTstScn and GenItems read later. OK needs at least one
 * test and one rank switched on. It then clears the scores and answers of any earlier run and
 * loads the lowest chosen test; otherwise it shows a message. The PK button appears only when
 * PKAuth is set and is not "0".
 */
using UnityEngine;

/// <summary>
/// The select-tests screen: a toggle per test and per rank, OK to start the first chosen test,
/// the PK round where the licence allows it, and leave.
/// </summary>
public class selecttestSceneCode : MonoBehaviour {
	pubvar xxx=new pubvar();

	public GUISkin testGUIskin;

	private GUIStyle guiStyle = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();

	void Start () {
		pubvar.myScreenW=Screen.width;
		// AdjScale overwrites myScreenW with the width in units of Screen.height / baseH, which
		// are the units every Rect below uses.
		xxx.AdjScale();
		pubvar.myMsg=pubvar.StrTable[31];
	}

	void OnApplicationQuit() {
		Application.CancelQuit();
	}

	void OnGUI() {
		GUI.skin = testGUIskin;
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);

		guiStyle.fontSize=36;
		guiStyle.richText=true;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect(0,0,pubvar.myScreenW,50),pubvar.myMsg, guiStyle);

		for(int i=1;i<=6;i++){
			pubvar.toggleTxt[i]=GUI.Toggle(new Rect(20,10+60*i,pubvar.myScreenW*2/3,60),pubvar.toggleTxt[i],pubvar.testTitles[i],testGUIskin.customStyles[0]);
		}
		for(int i=1;i<=pubvar.NumRanks;i++){
			pubvar.RanktoggleTxt[i]=GUI.Toggle(new Rect(20+(i-1)*pubvar.myScreenW/4,440,pubvar.myScreenW/4-10,60),pubvar.RanktoggleTxt[i],pubvar.RanktestTitles[i],testGUIskin.customStyles[0]);
		}

		// This is the skin's own button style, not a copy, so the size and alignment set here
		// apply to every button drawn with that skin.
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize=32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		if(!string.IsNullOrEmpty(pubvar.PKAuth) && pubvar.PKAuth!="0" && GUI.Button(new Rect(pubvar.myScreenW*2/3+20,70,pubvar.myScreenW/3-40,120),pubvar.testTitles[0],guiStyle2)){
			Application.LoadLevel("PKScene");
		}

		if(GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2,640,pubvar.myScreenW/3,120),pubvar.StrTable[32],guiStyle2)){
			int first=0;
			// Counting down leaves first at the lowest chosen test, so tests 2 and 5 switched on
			// give 2.
			for(int i=6;i>=1;i--){
				if(pubvar.toggleTxt[i]) first=i;
			}
			bool anyRank=false;
			for(int i=1;i<=pubvar.NumRanks;i++){
				anyRank=anyRank || pubvar.RanktoggleTxt[i];
			}
			if(first==0 || !anyRank){
				pubvar.myMsg=pubvar.StrTable[62];
			}else{
				System.Array.Clear(pubvar.oxs, 0, pubvar.oxs.Length);
				System.Array.Clear(pubvar.mypick.youranswer, 0, pubvar.mypick.youranswer.Length);
				System.Array.Clear(pubvar.mypick.rightwrong, 0, pubvar.mypick.rightwrong.Length);
				pubvar.ScoreAlreadySent=false;
				Application.LoadLevel("t"+first+"Scene");
			}
		}

		if(GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2+(pubvar.myScreenW/3+5),640,pubvar.myScreenW/3,120),pubvar.StrTable[33],guiStyle2)){
			Application.LoadLevel("CopyrightScene");
		}
	}
}
