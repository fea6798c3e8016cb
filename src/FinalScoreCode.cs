/*
 * Builds and shows the final score report after a test run, then uploads the scores. Awake reads
 * the shared pubvar tallies in oxs (row 0 scores, row 2 times, column 0 totals), writes the totals
 * back into column 0, composes the rich-text report and starts SaveScoreToDB. OnGUI only draws
 * that text, the upload status and the navigation buttons. A failed upload clears sendStatus,
 * which reveals a retry button, and a success sets pubvar.ScoreAlreadySent so later visits skip
 * the upload.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class FinalScoreCode : MonoBehaviour {
	pubvar  xxx=new pubvar();

	private bool sendStatus;
	public	string finalstr;
	private	bool pass1;
	private int pass5;	

	public Texture2D	specIcon;
	public Texture2D	p2Texture;
	public GUISkin testGUIskin;
	public string stringOfKeyin;		

	HHFtimer myTimer=new HHFtimer();
	
	private GUIStyle guiStyle = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	private string myMsg2=string.Empty;

	
	void Start () {
		xxx.AdjScale();
		// sendStatus starts true, so the retry button stays hidden until an upload fails.
		sendStatus=true;
	}
	
	void OnApplicationQuit() {
		Application.CancelQuit();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Awake(){
		pass1=false;
		pass5=0;
		finalstr=pubvar.myServerDate+" "+pubvar.myServerTime+" "+pubvar.StrTable[121]+"  "+pubvar.myTitle+pubvar.StrTable[57]+"\n";

		if(pubvar.xmode==2){
			finalstr=finalstr+pubvar.StrTable[4]+pubvar.atxt2+"\n";
			finalstr=finalstr+pubvar.StrTable[3]+pubvar.atxt1+"\n";

		}
		// Ranks are listed from index 1 up to and including NumRanks.
		for(int i=1;i<=pubvar.NumRanks;i++){
			if(pubvar.RanktoggleTxt[i]){
				finalstr=finalstr+"["+pubvar.RanktestTitles[i]+"]";
			}
		}
		finalstr=finalstr+"\n";

		// Column 0 is reset before summing, so revisiting this scene does not add the section
		// totals twice.
		pubvar.oxs[0,0]=0;		pubvar.oxs[2,0]=0;
		for(int i=1;i<=6;i++){
			if(pubvar.toggleTxt[i]){
			// A section counts as finished when rows 0 and 1 together equal mypicknum-1. For
			// example, with mypicknum 101, a score of 70 plus 30 gives 100 and the section is
			// scored.
			if( (pubvar.oxs[0,i]+pubvar.oxs[1,i]) ==(pubvar.mypicknum-1)){
				finalstr=finalstr+pubvar.StrTable[58]+i+pubvar.StrTable[59]+"<color=blue>"+pubvar.oxs[0,i]+"</color>"+pubvar.StrTable[166]+pubvar.StrTable[60]+myTimer.timeStr(pubvar.oxs[2,i])+" ";
 				// Section 1 passes at 40 or more and only sets pass1. Sections 2 to 6 pass at 70
 				// and are counted in pass5, so pass5 reaches 5 only when all five pass.
 				if(i==1){
					 pass1 =(pubvar.oxs[0,1]>=40);	
					finalstr=finalstr+((pubvar.oxs[0,1]>=40)? pubvar.StrTable[160]:pubvar.StrTable[161]);
				}else{
					finalstr=finalstr+((pubvar.oxs[0,i]>=70)? pubvar.StrTable[160]:pubvar.StrTable[161]);
					pass5=pass5+((pubvar.oxs[0,i]>=70)?1:0);
				}
				// The product is divided as a float and rounded, e.g. 73*1082/100 gives 790.
				finalstr=finalstr+pubvar.StrTable[70]+Mathf.RoundToInt((float)(pubvar.oxs[0,i]*pubvar.TotalNumVoc)/100);
				pubvar.oxs[0,0]+=pubvar.oxs[0,i];		pubvar.oxs[2,0]+=pubvar.oxs[2,i];
			} 
			else {
 				// An unfinished section is reported with its time. Its score rows are zeroed, so
 				// they are neither summed nor uploaded, but its time still counts toward the
 				// total.
 				finalstr=finalstr+pubvar.StrTable[58]+i+pubvar.StrTable[61]+myTimer.timeStr(pubvar.oxs[2,i]); 
  				pubvar.oxs[0,i]=0;			pubvar.oxs[1,i]=0;
 				pubvar.oxs[2,0]+=pubvar.oxs[2,i];
					}
			}
			else{ finalstr=finalstr+pubvar.StrTable[58]+i+pubvar.StrTable[62]; }
		}
		
		// Both summaries need all five later sections passed; the one with StrTable[163] also
		// needs section 1 passed.
		if(pass1 && pass5==5){
			finalstr+="\n"+pubvar.StrTable[162]+pubvar.StrTable[163]+pubvar.StrTable[164]+pubvar.StrTable[165]+"\n";
		}
		if(!pass1 && pass5==5){
			finalstr+="\n"+pubvar.StrTable[162]+pubvar.StrTable[164]+pubvar.StrTable[165]+"\n";
		}
		finalstr=finalstr+"\n"+pubvar.StrTable[63]+"<color=blue>"+pubvar.oxs[0,0]+"</color>"+pubvar.StrTable[167];
		finalstr=finalstr+pubvar.StrTable[64]+myTimer.timeStr(pubvar.oxs[2,0]);
		pubvar.cal_grphData();

		// Nothing is uploaded when the total score is zero or an earlier upload already succeeded.
		if(pubvar.oxs[0,0]!=0 && !pubvar.ScoreAlreadySent){ 
			StartCoroutine(SaveScoreToDB());
		} 
	}
	
	void OnGUI() { 
		GUI.skin = testGUIskin;
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);  
		
		guiStyle2.fontSize=24;
		guiStyle.fontSize=36;	
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect(0,0,pubvar.myScreenW,60), pubvar.StrTable[65],guiStyle);
		
		guiStyle.fontSize=32;
		guiStyle.richText=true;
		guiStyle.wordWrap = true;
		GUI.Label (new Rect(0,55 ,pubvar.myScreenW,475), finalstr,guiStyle);
 		guiStyle.wordWrap = false;
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize=32;
		guiStyle.fontSize=28;
		guiStyle.wordWrap = true;
		guiStyle.normal.textColor = Color.red;
		GUI.Label (new Rect(0,530,pubvar.myScreenW,80),myMsg2, guiStyle);
		guiStyle.normal.textColor=pubvar.mycolor6;
		

		
		if(pubvar.anaFlag && GUI.Button(new Rect((pubvar.myScreenW -(2*pubvar.myScreenW/3+5))/2,620,(pubvar.myScreenW/3),120),pubvar.StrTable[66], guiStyle2)){
			Application.LoadLevel("anasel");
		} 
		
		// The retry button appears only after a failed upload, and is hidden while its upload runs.
		if(!sendStatus && GUI.Button(new Rect(412,625,200,50), pubvar.StrTable[159], guiStyle2)){
			sendStatus=true;
			myMsg2=string.Empty;
			StartCoroutine(SaveScoreToDB());
		}		
		
		if(GUI.Button(new Rect(5,630,pubvar.myScreenW/6-5,100), pubvar.StrTable[172], guiStyle2)){
			Application.LoadLevel("bargraphScene");
		}

		if(GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/6+5),630,pubvar.myScreenW/6,100), pubvar.StrTable[0], guiStyle2)){
			// Clears every score, count and time column, totals included, so the next test starts
			// from zero.
			for(int i=0;i<=6;i++){				pubvar.oxs[0,i]=0;			pubvar.oxs[1,i]=0;			pubvar.oxs[2,i]=0;			}
				Application.LoadLevel("selecttestScene");
		}
		guiStyle.wordWrap = false;
		
	}
	 
	IEnumerator SaveScoreToDB()
	{
		WWWForm form = new WWWForm();

		form.AddField("permit_ID", pubvar.myPermit_ID);
		form.AddField("auth_ID", "0");
		form.AddField("xgrade", pubvar.myGrade);
		form.AddField("s1", pubvar.oxs[0,1]);
		form.AddField("s2", pubvar.oxs[0,2]);
		form.AddField("s3", pubvar.oxs[0,3]);
		form.AddField("s4", pubvar.oxs[0,4]);
		form.AddField("s5", pubvar.oxs[0,5]);
		form.AddField("s6", pubvar.oxs[0,6]);
		form.AddField("s7", 0);
		form.AddField("s8", 0);

		form.AddField("sTotal", pubvar.oxs[0,0]);	
		form.AddField("xSpent", myTimer.timeStr(pubvar.oxs[2,0]));
		// The xCert, xinvigi and xfive fields carry atxt1, atxt2 and atxt3 only in mode 2, and are
		// sent empty otherwise.
		if(pubvar.xmode==2){
			form.AddField("xCert", pubvar.atxt1);
			form.AddField("xinvigi", pubvar.atxt2);
			form.AddField("xfive", pubvar.atxt3);
			}else{
			form.AddField("xCert", String.Empty);
			form.AddField("xinvigi", String.Empty);
			form.AddField("xfive", String.Empty);
		}

		WWW www = new WWW(pubvar.SaveScoreURL, form);

		// wait until the download is done
		yield return www;
		string xpath;

		// A failure is a transport error, an empty reply or a reply that starts with '-'; in mode 2 any
		// case also saves a screenshot.
		if(!string.IsNullOrEmpty(www.error)){
			sendStatus = false;
			if(pubvar.xmode==2){
					// The screenshot name joins title, server date, user name and the time's
					// character pairs at 0, 3 and 6; a time laid out as 09:15:30 contributes
					// 091530.
					xpath=pubvar.myTitle+pubvar.myServerDate+pubvar.myUserName
					+pubvar.myServerTime.Substring(0, 2)
					+pubvar.myServerTime.Substring(3, 2)
					+pubvar.myServerTime.Substring(6, 2)+".PNG";
				 Application.CaptureScreenshot(xxx.pathForDocumentsFile(xpath)); 
			 }
			// On a transport error the failure text is appended to whatever myMsg2 held, whereas a
			// received reply first resets it to StrTable[67].
			myMsg2+=pubvar.StrTable[68]; 
		} else {
		 string tmp = www.text;
		myMsg2=pubvar.StrTable[67];
		 if(tmp.Length==0 || tmp[0]=='-'){ sendStatus = false;
			if(pubvar.xmode==2){
				xpath=pubvar.myTitle+pubvar.myServerDate+pubvar.myUserName
				+pubvar.myServerTime.Substring(0, 2)
				+pubvar.myServerTime.Substring(3, 2)
				+pubvar.myServerTime.Substring(6, 2)+".PNG";
				Application.CaptureScreenshot(xxx.pathForDocumentsFile(xpath)); }
			myMsg2+=pubvar.StrTable[68];
		 } else{ sendStatus = true; 
			pubvar.ScoreAlreadySent=true;	myMsg2+=pubvar.StrTable[69];
		 }
		}
	} 
}
