using UnityEngine;
using System.Collections;


public class CopyrightScene : MonoBehaviour {
	pubvar xxx=new pubvar();
	
	public Texture2D	gladTexture;
	public Texture2D	specIcon;
	public Texture2D	p2Texture;
	
	public Texture2D	QRpub;
	public Texture2D	QRWeChat;
	public Texture2D	QRLine;
	
	public GUISkin testGUIskin;
	
	private GUIStyle guiStyle = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	
	private int ttflag;
	
	void Start () { 
		xxx.AdjScale();
		
		pubvar.myMsg=pubvar.myTitle+pubvar.StrTable[57]+"\nwww.publisher-site.example\nLINE: demo_line_id\n微信:demo_wechat_id\n\n\nCopyright © 1998~"+pubvar.VerStr.Substring(4,4)+ "\nAll rights reserved.\n"+pubvar.myCmpNm+"\n"+pubvar.VerStr;
		ttflag=1;
	}
	
	void OnApplicationQuit() {
		// Quitting is blocked only while logged in, so a logged-out user can close the app.
		if(pubvar.LoginSuccessFlag==1){
			Application.CancelQuit();
		}
	}
	
	// Update is called once per frame
	void Update () {
	} 
	
	void Awake(){ 
	}
	
	void OnGUI() { 
		GUI.skin = testGUIskin;
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint); 
		
		GUI.DrawTexture(new Rect(pubvar.myScreenW/2,150 ,200+20,200+20),QRpub,ScaleMode.ScaleToFit);
		GUI.DrawTexture(new Rect(pubvar.myScreenW/2+220,150 ,200+20,200+20),QRWeChat,ScaleMode.ScaleToFit);
		GUI.DrawTexture(new Rect(pubvar.myScreenW/2+220,370 ,200+20,200+20),QRLine,ScaleMode.ScaleToFit);
		
		guiStyle.fontSize=100;	
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect(0,0,Screen.width,120),pubvar.myBrandNm, guiStyle);
		
		guiStyle.fontSize=28;	
		guiStyle.alignment = TextAnchor.MiddleLeft;

 		GUI.Label (new Rect(30,130,pubvar.myScreenW,500),pubvar.myMsg, guiStyle);
		
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize=32;

		// Two buttons W/3 wide with a 5-unit gap are centred as a pair. For W=1200 the pair spans
		// 805 units and starts about 197 from the left, and the second button sits 405 to the
		// right of the first.
		if(ttflag==1 && GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2,640,pubvar.myScreenW/3,120),pubvar.StrTable[0], guiStyle2)){
			pubvar.myMsg=string.Empty ;
			if(pubvar.LoginSuccessFlag==1){
				Application.LoadLevel("selecttestScene");
				}else{
				Application.LoadLevel("MainScene");	
			}
		}
		
		
		if(ttflag==1 && GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2+(pubvar.myScreenW/3+5),640,pubvar.myScreenW/3,120),pubvar.StrTable[33], guiStyle2)){
			if(pubvar.LoginSuccessFlag==1){
				ttflag=0;
				pubvar.WantToLogut = true;
				// The count is lowered only while positive, so it never goes below zero here.
				if(pubvar.numOnLine>0){
					pubvar.numOnLine=pubvar.numOnLine-1;  
				}
				StartCoroutine(xxx.LoginOnline(pubvar.numOnLine.ToString()));
				
				StartCoroutine(myWait());

				if(pubvar.WantToLogut==false){
					pubvar.myMsg=pubvar.StrTable[138];
				} else {
					pubvar.LoginSuccessFlag=0;
					pubvar.myMsg=pubvar.StrTable[17];
				}

			} else {
				Application.Quit();
 			}
		}
	}
	
	IEnumerator myWait() {		
		yield return new WaitForSeconds(5);
		ttflag=1; 
	} 
	 
}
