/*
 * Runs a typed-answer test over shared static `pubvar` state: each item shows a `chnword` entry,
 * and the player types the matching `engword` entry. Start zeroes this test's `oxs` counters, then
 * loads the first item through GenItems and X1test. Each submission goes through modifyoxs, which
 * scores it, records it in `pubvar.mypick`, and then loads the next item or ends the test. Update
 * ends the test when myTimer.TestXOver returns true, and `xEnd` keeps that ending from running
 * twice.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;

public class t1SceneCode : MonoBehaviour
{
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t1Icon;
	public Texture2D btn2Texture;
	
	public GUISkin testGUIskin;
	
	public string stringOfKeyin;
	public Texture2D btnTexture;
	
	pubvar xxx = new pubvar();
	HHFtimer myTimer = new HHFtimer();
	int testnum = 1;
	
	// Use this for initialization
	void Start()
	{
		pubvar.myScreenW = Screen.width;
		xxx.AdjScale();
		
		pubvar.xitem = 0;
		pubvar.oxs[0,testnum]=0;
		pubvar.oxs[1,testnum]=0;
		pubvar.oxs[2,testnum]=0;
		pubvar.xEnd = false;
		
		if (xxx.GenItems(false))
		{
			X1test();
		}
		pubvar.timeRemaining = pubvar.timeLimit[testnum];
		pubvar.MyMsgBox = true;
		
		guiStyle4.normal.background = pubvar.aa1;
		guiStyle4.hover.background = pubvar.aa2;
		guiStyle4.active.background = pubvar.aa3;
		
	}
	
	void OnApplicationQuit()
	{		
		Application.CancelQuit();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!pubvar.xEnd && myTimer.TestXOver())
		{			
			pubvar.xEnd = true;
			xxx.EndofTestX(testnum);
		}
		
	}
	
	void Awake()
	{
	}
	
	GUIStyle guiStyle = new GUIStyle(); 
	GUIStyle guiStyle2 = new GUIStyle(); 
	GUIStyle guiStyle4 = new GUIStyle();
	
	void OnGUI()
	{		
		// Scaling comes first so every rectangle below is laid out in the space set by
		// `pubvar.scale` and `pubvar.pivotPoint`.
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		
		guiStyle.fontSize = 36;
		GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[1], guiStyle);
		guiStyle.fontSize = 32;
		
		Event e = Event.current;
		if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 640, pubvar.myScreenW/2-5, 120), btnTexture)
			|| (e.type == EventType.KeyDown && e.keyCode == KeyCode.F2))
		{
			StartCoroutine(PlaySingleSound(0));	
		}	
		
		guiStyle.wordWrap = true;
		guiStyle.normal.textColor = Color.red;
		guiStyle.fontSize = pubvar.dynamicfontsize(pubvar.xtarget);
		GUI.Label(new Rect(0, 90, pubvar.myScreenW, 200), pubvar.xtarget, guiStyle);
		guiStyle.wordWrap = false;
		
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 5, 120, 60), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(0);
		}
		
		guiStyle.fontSize = 32;
		guiStyle.normal.textColor = pubvar.mycolor6;
		
		// Shows typed length against answer length after StrTable[35]; typing "app" for "apple"
		// ends the label with "3/5)".
		GUI.Label(new Rect(0, 320, pubvar.myScreenW, 32), pubvar.StrTable[35] + stringOfKeyin.Length + "/" + pubvar.xoopt1.Length + ")", guiStyle);
		
		//TextField
		guiStyle4 = GUI.skin.textField;
		guiStyle4.fontSize = 50;
		guiStyle4.alignment = TextAnchor.MiddleLeft;
		guiStyle4.hover.textColor = pubvar.mycolor6;
		if (!pubvar.xEnd)
		{
			stringOfKeyin = GUI.TextField(new Rect(5, 370, pubvar.myScreenW - 5, 90), stringOfKeyin, 
				guiStyle4);
			
			if(Event.current.command || Event.current.control)
			{
				stringOfKeyin = String.Empty;
			}
		}
		
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		// Return is accepted without the button being clicked; the checks inside keep an empty
		// field or an ended test from being scored, and the field is cleared either way.
		if ((!pubvar.xEnd && GUI.Button(new Rect(pubvar.myScreenW/2+5, 510, pubvar.myScreenW/2-5, 120), pubvar.StrTable[36], guiStyle2))
		  || e.keyCode == KeyCode.Return)
		{
			if (stringOfKeyin != String.Empty && !pubvar.xEnd)
			{
				modifyoxs(testnum, 1, stringOfKeyin);
			}
			stringOfKeyin = String.Empty;
		}
		
		xxx.showRightWrong(5, 470, testnum, guiStyle);
			
		if (GUI.Button(new Rect(5, 640, pubvar.myScreenW/2-5, 120), xxx.CngBtnTxt(testnum), guiStyle2))
		{			
			// The first press while the test runs opens the yes/no dialog; JmpNxtTstScn is then
			// called on every press.
			if(!pubvar.xEnd && !pubvar.MyYNdiag)
			{
				pubvar.MyYNdiag = true;				
			}
			
			xxx.JmpNxtTstScn(testnum, guiStyle2);			
		}
		
		if (!pubvar.xEnd && pubvar.MyYNdiag)
		{
			pubvar.myMsg = pubvar.StrTable[155];
			
			xxx.myDrawYNWin();
		}
		
		if(pubvar.MyYesBtn)
		{
			xxx.JmpNxtTstScn(testnum, guiStyle2);
		}
	}
	
	void X1test()
	{
		pubvar.xtarget = pubvar.mydic.chnword[pubvar.myoptions[0]];
		pubvar.xoopt1 = pubvar.mydic.engword[pubvar.myoptions[0]];
		
		// Records go straight to slot `xitem`; the other test scenes add a per-test offset.
		pubvar.mypick.tx[pubvar.xitem] = testnum;
		
		pubvar.mypick.pwid[pubvar.xitem] = pubvar.myoptions[0];
		pubvar.mypick.myopt1num[pubvar.xitem] = pubvar.myoptions[1];
			
		pubvar.mypick.myopt1[pubvar.xitem] = pubvar.xoopt1;
		
		xxx.myCloseWin();
	}
	
	void modifyoxs(int tt, int x1, string y1)
	{
		// Stopping coroutines halts PlaySingleSound before its own Destroy, so every AudioSource
		// on the object is removed here to silence the old item's clip.
		StopAllCoroutines();
		foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
		// Exact, case-sensitive string match: typing "Apple" when the `engword` entry is "apple"
		// counts as wrong.
		if (pubvar.mydic.engword[pubvar.myoptions[0]] == y1)
		{
			pubvar.oxs[0, tt]++;
			
			pubvar.mypick.rightwrong[pubvar.xitem] = true;
		}
		else
		{
			pubvar.oxs[1, tt]++;
			
			pubvar.mypick.rightwrong[pubvar.xitem] = false;
		}
		
		pubvar.mypick.youranswer[pubvar.xitem] = y1;
		
		
		// When GenItems returns false, the test is marked ended and EndofTestX is called.
		if(xxx.GenItems(false))
		{
			X1test();
		}
		else
		{
			pubvar.xEnd = true;
			xxx.EndofTestX(tt);
			
		}
		
		
	}
	
	/// <summary>
	/// Each call adds its own AudioSource, plays `voices/` plus the `fn` entry for myoptions[whx]
	/// from Resources, waits the clip's length, and removes the source.
	/// </summary>
	IEnumerator PlaySingleSound(int whx)
	{
		//For type 1 test, use myoptions[0]
		AudioSource yaudio = gameObject.AddComponent<AudioSource>();
			
		string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
			yaudio.clip=Resources.Load("voices/" + soundFile)as AudioClip;
			yaudio.Play();
		
		yield return new WaitForSeconds(yaudio.clip.length);
		 
		Destroy (yaudio);
	}
}
