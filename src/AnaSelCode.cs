/*
 * Shows the analysis menu: a title, one button for each of six test sections whose toggleTxt flag
 * is set, and a return button. Start resets the shared selection state in pubvar before the first
 * OnGUI pass. A click stores the chosen section number in pubvar.anaSelectItem before loading that
 * section's scene, so the loaded scene can read which section was picked.
 */
using UnityEngine;


public class AnaSelCode : MonoBehaviour {
	pubvar  xxx=new pubvar();
	
	public Texture2D	specIcon;
	public Texture2D	p2Texture;
	
	public Texture2D	t1Icon;
	public Texture2D	t2Icon;
	public Texture2D	t3Icon;
	
	public GUISkin testGUIskin;

	 
	/// <summary>
	/// Slots 1 to 6 mirror the six sections; slot 0 is never written and stays empty.
	/// </summary>
	string[] myTxt=new string[7]{"","","","","","",""};
	
	private GUIStyle guiStyle = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	
	void Start () {
		pubvar.myScreenW=Screen.width;
		xxx.AdjScale();
		pubvar.anaSelectItem=0;
		pubvar.MyYNdiag=false;
		
		// Each enabled section gets its title, and a disabled one gets the StrTable[169] text
		// instead.
		for(int i=1;i<=6;i++){
			if(pubvar.toggleTxt[i]){
				myTxt[i]= pubvar.testTitles[i];
				}else{
				myTxt[i]= pubvar.StrTable[169];
			}
		}
	}
	
	void OnApplicationQuit() {
		// Cancels every quit request raised while this scene runs.
		Application.CancelQuit();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Awake(){ 
	}
	void OnGUI(){
		GUI.skin = testGUIskin;
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint); 
 
		guiStyle.fontSize=36;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect(0,0,pubvar.myScreenW,50),pubvar.StrTable[44], guiStyle);


		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize=32;
		guiStyle2.alignment = TextAnchor.MiddleLeft;
		// Buttons step down 100 units from y=55 with height 95, leaving a 5-unit gap; for example,
		// section 3 sits at y=255. A disabled section leaves its slot blank rather than closing up
		// the column.
		if(pubvar.toggleTxt[1] && GUI.Button (new Rect(pubvar.myScreenW/4,55,pubvar.myScreenW/2,95),pubvar.testTitles[1],guiStyle2)){ 
				pubvar.anaSelectItem=1;
				Application.LoadLevel("anaT1");			
		}
		if(pubvar.toggleTxt[2] && GUI.Button (new Rect(pubvar.myScreenW/4,155,pubvar.myScreenW/2,95),pubvar.testTitles[2] ,guiStyle2 )){
				pubvar.anaSelectItem=2;
				Application.LoadLevel("anaT2");			
		}
		if(pubvar.toggleTxt[3] && GUI.Button (new Rect(pubvar.myScreenW/4,255,pubvar.myScreenW/2,95),pubvar.testTitles[3],guiStyle2)){ 
				pubvar.anaSelectItem=3;
				Application.LoadLevel("anaT3");			
		}
		if(pubvar.toggleTxt[4] && GUI.Button (new Rect(pubvar.myScreenW/4,355,pubvar.myScreenW/2,95),pubvar.testTitles[4] ,guiStyle2 )){
				pubvar.anaSelectItem=4;
				Application.LoadLevel("anaT4");
		}
		if(pubvar.toggleTxt[5] && GUI.Button (new Rect(pubvar.myScreenW/4,455,pubvar.myScreenW/2,95),pubvar.testTitles[5],guiStyle2)){ 
				pubvar.anaSelectItem=5;
				Application.LoadLevel("anaT5");			
		} 
		if(pubvar.toggleTxt[6] && GUI.Button (new Rect(pubvar.myScreenW/4,555,pubvar.myScreenW/2,95),pubvar.testTitles[6] ,guiStyle2 )){
				pubvar.anaSelectItem=6;
				Application.LoadLevel("anaT6");
		}
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		if(GUI.Button (new Rect(pubvar.myScreenW/4,655,pubvar.myScreenW/2,95),pubvar.StrTable[0],guiStyle2)){ 
				Application.LoadLevel("FinalScoreScene");
		}
	} 
	
}
