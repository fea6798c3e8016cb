/*
 * Runs a four-choice test in the same shape as the second scene: the `engword` entry for
 * myoptions[0] is shown, with the `chnword` entries for myoptions[1..4] as choices picked by
 * button or digit key. Here X3test also calls myCloseWin and plays the item's voice clip as soon
 * as each item is loaded, including the first one from Start. Answers are scored and stored in
 * `pubvar.mypick` by modifyoxs, which then loads the next item or ends the test. Update ends the
 * test when myTimer.TestXOver returns true, and `xEnd` keeps the ending from running twice.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class t3SceneCode : MonoBehaviour
{
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t3Icon;
	public Texture2D btn2Texture;
	
	public GUISkin testGUIskin;
	
	public string stringOfKeyin;
	public Texture2D btnTexture;
	
	pubvar xxx = new pubvar();
	HHFtimer myTimer = new HHFtimer();
	int testnum = 3;
	/// <summary>
	/// Slots for this test start two blocks into the `mypick` arrays; with `mypicknum` 11, the
	/// first item goes to slot 20.
	/// </summary>
	int xitembase = 2*(pubvar.mypicknum-1);
	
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
			X3test();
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
		GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[3], guiStyle);
		guiStyle.fontSize = 32;
		
		Event e = Event.current;
		if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 660, pubvar.myScreenW/2-5, 85), btnTexture)
			|| (e.type == EventType.KeyDown && e.keyCode == KeyCode.F2))
		{			
			StartCoroutine(PlaySingleSound(0));
		}

		// In this scene only the four choice rows get ResetAllmyWin buttons, which pass rows 1–4.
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
		
		guiStyle.fontSize = 36;
		
		guiStyle3 = GUI.skin.button;
		guiStyle3.fontSize = 36;
		guiStyle3.alignment = TextAnchor.MiddleLeft;
		
		GUI.Label(new Rect(0, 170, 20, 85), "1", guiStyle);
		// Clicking a row or pressing its top-row or keypad digit picks it; nothing is scored once
		// `xEnd` is set.
		if ((GUI.Button(new Rect(25, 170, pubvar.myScreenW-180, 85), pubvar.xoopt1, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 || e.keyCode == KeyCode.Keypad1)))
		{
			if (!pubvar.xEnd) modifyoxs(testnum, 1, pubvar.xoopt1);
		}	
				
		GUI.Label(new Rect(0, 260, 20, 85), "2", guiStyle);
		if ((GUI.Button(new Rect(25, 260, pubvar.myScreenW-180, 85), pubvar.xoopt2, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 || e.keyCode == KeyCode.Keypad2)))
		{
			if (!pubvar.xEnd) modifyoxs(testnum, 2, pubvar.xoopt2);
		}
				
		GUI.Label(new Rect(0, 350, 20, 85), "3", guiStyle);
		if ((GUI.Button(new Rect(25, 350, pubvar.myScreenW-180, 85), pubvar.xoopt3, guiStyle3))
		   || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 || e.keyCode == KeyCode.Keypad3)))
		{
			if (!pubvar.xEnd) modifyoxs(testnum, 3, pubvar.xoopt3);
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
		
		// The first press during the test opens the yes/no dialog with StrTable[155]; JmpNxtTstScn
		// runs on every press, and again once MyYesBtn is set.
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
	
	void X3test()
	{
		pubvar.xtarget = pubvar.mydic.engword[pubvar.myoptions[0]];
		pubvar.xoopt1 = pubvar.mydic.chnword[pubvar.myoptions[1]];
		pubvar.xoopt2 = pubvar.mydic.chnword[pubvar.myoptions[2]];
		pubvar.xoopt3 = pubvar.mydic.chnword[pubvar.myoptions[3]];
		pubvar.xoopt4 = pubvar.mydic.chnword[pubvar.myoptions[4]];
		
		// Slot in `mypick`: with `mypicknum` 11, item 3 is written at 3 + 20 = 23.
		int i = pubvar.xitem + xitembase;
		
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
		
		xxx.myCloseWin();
		
		// Plays the new item's clip at once; modifyoxs stops it if an answer arrives first.
		StartCoroutine(PlaySingleSound(0));
	}
	
	void modifyoxs(int tt, int x1, string y1)
	{
		int i = pubvar.xitem + xitembase;
		
		// Clearing coroutines and sources before GenItems keeps the previous clip from overlapping
		// the one X3test starts for the next item.
		StopAllCoroutines();
		foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
		
		// Compares option indexes, not text: with myoptions {5, 9, 3, 5, 8}, choice 3 is right
		// because myoptions[3] equals myoptions[0].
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
	
		// Stores the choice number as text, such as "3".
		pubvar.mypick.youranswer[i] = x1.ToString();
		
		
		if(xxx.GenItems(false))
		{
			X3test();
		}
		else
		{
			pubvar.xEnd = true;
			xxx.EndofTestX(tt);
		}
	}
	
	IEnumerator PlaySingleSound(int whx)
	{
		AudioSource yaudio = gameObject.AddComponent<AudioSource>();
			
		string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
			yaudio.clip=Resources.Load("voices/" + soundFile)as AudioClip;
			yaudio.Play();
		
		// Waits the clip's length, then removes the source this call added.
		yield return new WaitForSeconds(yaudio.clip.length);
		 
		Destroy (yaudio);
	}
}
