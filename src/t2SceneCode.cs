/*
 * Runs a four-choice test over shared static `pubvar` state: the `engword` entry for myoptions[0]
 * is shown, and buttons or keys 1–4 offer the `chnword` entries for myoptions[1..4]. Start zeroes
 * this test's `oxs` counters and loads the first item through GenItems and X2test, which also
 * copies the item into `pubvar.mypick`. Each choice goes through modifyoxs, which scores and
 * records it and then loads the next item or ends the test. Update ends the test when
 * myTimer.TestXOver returns true, and `xEnd` keeps the ending from running twice.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class t2SceneCode : MonoBehaviour
{
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t2Icon;
	public Texture2D btn2Texture;
	
	public GUISkin testGUIskin;
	
	public string stringOfKeyin;
	public Texture2D btnTexture;
	
	pubvar xxx = new pubvar();
	HHFtimer myTimer = new HHFtimer();
	int testnum = 2;
	/// <summary>
	/// Offset of this test's slots in the `mypick` arrays, read from `pubvar.mypicknum` when the
	/// component is created; with `mypicknum` 11, item 0 lands in slot 10.
	/// </summary>
	int xitembase = 1*(pubvar.mypicknum-1);
	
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
			X2test();
		}
		
		pubvar.timeRemaining = pubvar.timeLimit[testnum];
		pubvar.MyMsgBox = true;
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
	GUIStyle guiStyle3 = new GUIStyle(); 
	void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		
		GUI.skin = testGUIskin;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		
		guiStyle.fontSize = 36;
		guiStyle.wordWrap = true;
		GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[2], guiStyle);
		guiStyle.fontSize = 32;
		
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		Event e = Event.current;
		if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 660, pubvar.myScreenW/2-5, 85), btnTexture, guiStyle2)
			|| (e.type == EventType.KeyDown && e.keyCode == KeyCode.F2))
		{
			StartCoroutine(PlaySingleSound(0));	
		}	
		
		guiStyle.normal.textColor = Color.red;
		guiStyle.fontSize = 48;
		
		GUI.Label(new Rect(0, 90, pubvar.myScreenW, 48), pubvar.xtarget, guiStyle);
		
				
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
		// Each of these buttons passes its row to ResetAllmyWin: 0 for the top bar, and 1–4 for
		// the buttons beside the four choice rows.
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 5, 120, 85), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(0);
		}
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 170, 120, 85), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(1);
		}
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 260, 120, 85), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(2);
		}
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 350, 120, 85), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(3);
		}
		if (GUI.Button(new Rect(pubvar.myScreenW - 130, 440, 120, 85), btn2Texture, testGUIskin.customStyles[6]))
		{
			xxx.ResetAllmyWin(4);
		}
		
		guiStyle3 = GUI.skin.button;
		guiStyle3.fontSize = 36;
		guiStyle3.alignment = TextAnchor.MiddleLeft;
		
		GUI.Label(new Rect(0, 170, 20, 85), "1", guiStyle);
		// A click or the matching top-row or keypad digit selects the choice; once `xEnd` is set,
		// the choice is ignored.
		if ((GUI.Button(new Rect(25, 170, pubvar.myScreenW-180, 85), pubvar.xoopt1, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 || e.keyCode == KeyCode.Keypad1)))
		{
			if (!pubvar.xEnd)  modifyoxs(testnum, 1, pubvar.xoopt1);
		}
		
		GUI.Label(new Rect(0, 260, 20, 85), "2", guiStyle);
		if ((GUI.Button(new Rect(25, 260, pubvar.myScreenW-180, 85), pubvar.xoopt2, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 || e.keyCode == KeyCode.Keypad2)))
		{
			if (!pubvar.xEnd)  modifyoxs(testnum, 2, pubvar.xoopt2);
		}
		
		GUI.Label(new Rect(0, 350, 20, 85), "3", guiStyle);
		if ((GUI.Button(new Rect(25, 350, pubvar.myScreenW-180, 85), pubvar.xoopt3, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 || e.keyCode == KeyCode.Keypad3)))
		{
			if (!pubvar.xEnd)  modifyoxs(testnum, 3, pubvar.xoopt3);
		}
		
		GUI.Label(new Rect(0, 440, 20, 85), "4", guiStyle);
		if ((GUI.Button(new Rect(25, 440, pubvar.myScreenW-180, 85), pubvar.xoopt4, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha4 || e.keyCode == KeyCode.Keypad4)))
		{
			if (!pubvar.xEnd)  modifyoxs(testnum, 4, pubvar.xoopt4);
		}
		
		xxx.showRightWrong(0, 530, testnum, guiStyle);
			
		
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		// The first press while the test runs opens the yes/no dialog; JmpNxtTstScn is called on
		// every press.
		if (GUI.Button(new Rect(5, 660, pubvar.myScreenW/2-5, 85), xxx.CngBtnTxt(testnum), guiStyle2))
		{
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
	
	void X2test()
	{
		pubvar.xtarget = pubvar.mydic.engword[pubvar.myoptions[0]];
		pubvar.xoopt1 = pubvar.mydic.chnword[pubvar.myoptions[1]];
		pubvar.xoopt2 = pubvar.mydic.chnword[pubvar.myoptions[2]];
		pubvar.xoopt3 = pubvar.mydic.chnword[pubvar.myoptions[3]];
		pubvar.xoopt4 = pubvar.mydic.chnword[pubvar.myoptions[4]];
		
		int i = pubvar.xitem + xitembase;
		
		// `tx` takes myoptions[5] here, unlike the first scene, which stores its test number.
		pubvar.mypick.tx[i] = pubvar.myoptions[5];
	
		pubvar.mypick.pwid[i] = pubvar.myoptions[0];
		
		pubvar.mypick.myopt1num[i] = pubvar.myoptions[1];
		pubvar.mypick.myopt1[i] = pubvar.xoopt1;
		
		pubvar.mypick.myopt2num[i] = pubvar.myoptions[2];
		pubvar.mypick.myopt2[i] = pubvar.xoopt2;
		
		pubvar.mypick.myopt3num[i] = pubvar.myoptions[3];
		pubvar.mypick.myopt3[i] = pubvar.xoopt3;
		
		pubvar.mypick.myopt4num[i] = pubvar.myoptions[4];
		pubvar.mypick.myopt4[i] = pubvar.xoopt4;
	}
	
	void modifyoxs(int tt, int x1, string y1)
	{
		int i = pubvar.xitem + xitembase;
		
		// Stops any voice still playing for the old item; the stopped coroutine never reaches its
		// Destroy, so the sources are removed here.
		StopAllCoroutines();
		foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
		
		// A choice is right when it carries the same index as the target; with myoptions {12, 40,
		// 12, 7, 33}, choice 2 scores right and choice 1 scores wrong.
		if (pubvar.myoptions[0] == pubvar.myoptions[x1])
		{
			pubvar.oxs[0, tt]++;
			pubvar.mypick.rightwrong[i] = true;
		}
		else
		{
			pubvar.oxs[1, tt]++;
			pubvar.mypick.rightwrong[i] = false;
		}
		
		
		// The stored answer is the choice number as text, such as "2", rather than the option's
		// words.
		pubvar.mypick.youranswer[i] = x1.ToString();
		
		
		// A false result from GenItems marks the test ended and calls EndofTestX with this test's
		// number.
		if(xxx.GenItems(false))
		{
			X2test();
		}
		else
		{
			pubvar.xEnd = true;
			xxx.EndofTestX(tt);
		}
	}
	
	/// <summary>
	/// Adds a fresh AudioSource, plays the Resources clip `voices/` plus the `fn` entry for
	/// myoptions[whx], and removes the source after the clip's length.
	/// </summary>
	IEnumerator PlaySingleSound(int whx)
	{
		AudioSource yaudio = gameObject.AddComponent<AudioSource>();
			
		string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
			yaudio.clip=Resources.Load("voices/" + soundFile)as AudioClip;
			yaudio.Play();
		
		yield return new WaitForSeconds(yaudio.clip.length);
		 
		Destroy (yaudio);
	}
}
