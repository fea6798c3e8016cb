/*
 * Runs one listening quiz in which four word sounds are played and the player picks the number of
 * the one matching a shown word. Start resets this test's counters and asks the shared helper
 * xxx.GenItems for an item. X6test then shows the word, records the item and plays the four clips
 * while highlighting each play button. OnGUI takes answers from buttons or keys 1 to 4 and passes
 * them to modifyoxs, which scores them and loads the next item or ends the test. Most state lives
 * in static pubvar fields that other scenes also use.
 */
using UnityEngine;
using System.Collections;

// DOTween
using DG.Tweening;

public class t6SceneCode : MonoBehaviour {
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t3Icon;
	public Texture2D btn2Texture;
	public GUISkin testGUIskin;
	public string stringOfKeyin;
	public Texture2D btnTexture;
	pubvar xxx = new pubvar ();
	HHFtimer myTimer = new HHFtimer ();
	/// <summary>
	/// Selects this test's column in pubvar.oxs and its entry in pubvar.timeLimit.
	/// </summary>
	int testnum=6;
	GUIStyle guiStyle = new GUIStyle ();
	GUIStyle guiStyle2 = new GUIStyle ();
	/// <summary>
	/// Test 6's records follow the blocks of tests 1 to 5. This is evaluated when the
	/// component is created, before Start runs.
	/// </summary>
	int xitembase = 5 * (pubvar.mypicknum - 1);
	/// <summary>
	/// xtmp is the normal play-button background and ytmp the highlight; Play4Sound swaps them and
	/// rePaintBtn puts xtmp back on all four.
	/// </summary>
	public Texture2D xtmp;
	public Texture2D ytmp;

	void Start ()
	{
		pubvar.myScreenW = Screen.width;
		xxx.AdjScale ();
		pubvar.xitem = 0;
		// Row 0 counts right answers and row 1 wrong ones; modifyoxs increments them.
		pubvar.oxs [0, testnum] = 0;
		pubvar.oxs [1, testnum] = 0;
		pubvar.oxs [2, testnum] = 0;
		pubvar.xEnd = false;
		// xtmp must be captured before rePaintBtn runs, because rePaintBtn writes xtmp into skin
		// styles 2 to 5.
		xtmp = testGUIskin.customStyles [2].normal.background;
		ytmp = pubvar.aa6;
		rePaintBtn ();


		// When GenItems returns false no item is shown, but the time limit and message box are
		// still set.
		if (xxx.GenItems (false)) {
			X6test ();
		}
		pubvar.timeRemaining = pubvar.timeLimit [testnum];
		pubvar.MyMsgBox = true;
	}
	
	void OnApplicationQuit ()
	{
		Application.CancelQuit ();
	}

	void Update(){
		// xEnd makes EndofTestX run once, whether the timer or the last answer ends the test.
		if(!pubvar.xEnd && myTimer.TestXOver() ){
			pubvar.xEnd = true;
			xxx.EndofTestX (testnum);
		}
	}

	void Awake ()
	{
	}
	
	void OnGUI ()
	{
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
	
		guiStyle2.fontSize = 36;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect (0, 0, pubvar.myScreenW, 40), pubvar.testTitles[6], guiStyle);
		guiStyle.normal.textColor = Color.red;
		guiStyle.fontSize = 56;		
		GUI.Label(new Rect (0, 40, pubvar.myScreenW, 130), pubvar.xtarget, guiStyle);

		Event e = Event.current;
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
		if (GUI.Button (new Rect ((pubvar.myScreenW-130 ), 5, 120, 85), btn2Texture , testGUIskin.customStyles [6])) {
			xxx.ResetAllmyWin(0);
		} 
		// Splits the width into two columns. For example, a width of 835 gives 400, so a play
		// button spans 25 to 425 and its answer button starts at 430.
		int extraw = (pubvar.myScreenW - 35) /2;
		GUI.Label(new Rect (0, 170, 20, 85), "1", guiStyle);
		if (GUI.Button (new Rect (25, 170, extraw, 85), btnTexture , testGUIskin.customStyles [2])) {
			StartCoroutine (PlaySingleSound (1));
		}				
		// The key test matches KeyDown events, so a held key can answer again on repeat events;
		// answers are ignored once xEnd is set.
		if (GUI.Button (new Rect (30+ extraw,170,extraw,85), "1", guiStyle2)  || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 || e.keyCode == KeyCode.Keypad1))){
			if (!pubvar.xEnd) {	modifyoxs(testnum,1,pubvar.xoopt1);}
		}
		
		GUI.Label(new Rect (0, 260, 20, 85), "2", guiStyle);
		if (GUI.Button (new Rect (25, 260, extraw, 85), btnTexture , testGUIskin.customStyles [3])) {
			StartCoroutine (PlaySingleSound (2));
		}

		if (GUI.Button (new Rect (30 + extraw,260,extraw,85), "2", guiStyle2) || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 || e.keyCode == KeyCode.Keypad2))){
			if (!pubvar.xEnd) { modifyoxs(testnum,2,pubvar.xoopt2);}
		}	
		
		GUI.Label(new Rect (0, 350, 20, 85), "3", guiStyle);
		if (GUI.Button (new Rect (25, 350, extraw, 85), btnTexture , testGUIskin.customStyles [4])) {
			StartCoroutine (PlaySingleSound (3));
		}
		if (GUI.Button (new Rect (30 + extraw,350,extraw,85), "3", guiStyle2) || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 || e.keyCode == KeyCode.Keypad3))){
			if (!pubvar.xEnd) {modifyoxs(testnum,3,pubvar.xoopt3);}
		}

		GUI.Label(new Rect (0, 440, 20, 85), "4", guiStyle);
		if (GUI.Button (new Rect (25, 440, extraw, 85), btnTexture , testGUIskin.customStyles [5])) {
			StartCoroutine (PlaySingleSound (4));
		}
		if (GUI.Button (new Rect (30 + extraw ,440,extraw,85), "4", guiStyle2) || (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha4 || e.keyCode == KeyCode.Keypad4))){
			if (!pubvar.xEnd) {	modifyoxs(testnum,4,pubvar.xoopt4);}
		}

		xxx.showRightWrong(0,530,testnum,guiStyle);


		// From here guiStyle2 refers to the skin's button style itself, so font and alignment
		// settings on later OnGUI calls change that style.
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;


		if (GUI.Button (new Rect (5, 660, (pubvar.myScreenW - 5), 85), xxx.CngBtnTxt (testnum), guiStyle2)) {
			rePaintBtn ();
			// While the test runs, this button first opens a yes/no dialog.
			if (!pubvar.xEnd && !pubvar.MyYNdiag) {pubvar.MyYNdiag = true;}
			xxx.JmpNxtTstScn (testnum,guiStyle2);	
		}
		
		if (!pubvar.xEnd && pubvar.MyYNdiag) {
			pubvar.myMsg = pubvar.StrTable [155];
			xxx.myDrawYNWin ();
		}

		// MyYesBtn is read but not set here; when true, the scene moves to the next test.
		if (pubvar.MyYesBtn) {
			xxx.JmpNxtTstScn (testnum,guiStyle2);
		}
	}

	/// <summary>
	/// myoptions[0] indexes the target word and myoptions[1] to [4] the four sound options. The
	/// item's row is xitem + xitembase, for example 2 + 10 = 12 when mypicknum is 3.
	/// </summary>
	void X6test ()
	{
		pubvar.xtarget = pubvar.mydic.engword [pubvar.myoptions [0]];

		pubvar.xoopt1 = pubvar.mydic.fn [pubvar.myoptions [1]];
		pubvar.xoopt2 = pubvar.mydic.fn [pubvar.myoptions [2]];
		pubvar.xoopt3 = pubvar.mydic.fn [pubvar.myoptions [3]];
		pubvar.xoopt4 = pubvar.mydic.fn [pubvar.myoptions [4]];

		int xitemx = pubvar.xitem + xitembase;

		pubvar.mypick.tx [ xitemx] = pubvar.myoptions [5];
		pubvar.mypick.pwid [xitemx] = pubvar.myoptions [0];
		pubvar.mypick.myopt1num [xitemx] = pubvar.myoptions [1];
		pubvar.mypick.myopt1 [xitemx] = pubvar.xoopt1;
		pubvar.mypick.myopt2num [xitemx] = pubvar.myoptions [2];
		pubvar.mypick.myopt2 [xitemx] = pubvar.xoopt2;
		pubvar.mypick.myopt3num [xitemx] = pubvar.myoptions [3];
		pubvar.mypick.myopt3 [xitemx] = pubvar.xoopt3;
		pubvar.mypick.myopt4num [xitemx] = pubvar.myoptions [4];
		pubvar.mypick.myopt4 [xitemx] = pubvar.xoopt4;
		xxx.myCloseWin();
		StartCoroutine (Play4Sound ());
	}
	
	
	void modifyoxs (int tt, int x1, string y1)
	{
		int xitemx = pubvar.xitem + xitembase;

		// Stopping coroutines skips their own Destroy calls, so all audio sources are removed
		// here. rePaintBtn then clears any highlight left by Play4Sound.
		StopAllCoroutines ();
		foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
		rePaintBtn ();

		// An answer is right when the chosen option's index equals the target's index.
		if (pubvar.myoptions [0] == pubvar.myoptions [x1]) {
			pubvar.oxs [0, tt] = pubvar.oxs [0, tt] + 1;
			pubvar.mypick.rightwrong [xitemx] = true;
		} else {
			pubvar.oxs [1, tt] = pubvar.oxs [1, tt] + 1;
			pubvar.mypick.rightwrong [xitemx] = false;
		}

		pubvar.mypick.youranswer [xitemx] = x1.ToString ();

		if (xxx.GenItems (false)) {
			X6test ();
		} else {
			pubvar.xEnd = true;
			xxx.EndofTestX (tt);
		}
	}

	/// <summary>
	/// Reuses one audio source for all four clips, waiting for each clip's length before moving the
	/// highlight to the next button.
	/// </summary>
	IEnumerator Play4Sound ()
	{

		AudioSource yaudio = gameObject.AddComponent<AudioSource>();//宣告聲音

		for (int whx = 1; whx <= 4; whx++) {
			string soundFile = pubvar.mydic.fn [pubvar.myoptions [whx]];	
			yaudio.clip = (AudioClip) Resources.Load ("voices/" + soundFile);
			yaudio.Play ();
			switch (whx) {
			case 1:
				testGUIskin.customStyles [2].normal.background = ytmp;
				break;
			case 2:
				testGUIskin.customStyles [2].normal.background = xtmp;
				testGUIskin.customStyles [3].normal.background = ytmp;
				break;
			case 3:
				testGUIskin.customStyles [3].normal.background = xtmp;
				testGUIskin.customStyles [4].normal.background = ytmp;
				break;
			case 4:
				testGUIskin.customStyles [4].normal.background = xtmp;
				testGUIskin.customStyles [5].normal.background = ytmp;
				break;
			}
			yield return new WaitForSeconds(yaudio.clip.length);
		}
			// Clears the highlight from the fourth button after its clip ends.
			testGUIskin.customStyles [5].normal.background = xtmp;		
			Destroy (yaudio);
	}

	/// <summary>
	/// Each click adds a new audio source, so clips from repeated clicks can overlap.
	/// </summary>
	IEnumerator PlaySingleSound (int whx)
	{

		AudioSource yaudio = gameObject.AddComponent<AudioSource>();

		string soundFile = pubvar.mydic.fn [pubvar.myoptions [whx]];	
		yaudio.clip = (AudioClip) Resources.Load ("voices/" + soundFile);
		yaudio.Play ();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy (yaudio);
	}

	/// <summary>
	/// Styles 2 to 5 belong to the four play buttons.
	/// </summary>
	void rePaintBtn(){
		for (int j = 2; j <=5; j ++) {
			testGUIskin.customStyles [j].normal.background = xtmp;
		}
	}
}
