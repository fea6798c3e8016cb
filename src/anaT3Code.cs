using System.Collections;
using UnityEngine;

/// <summary>
/// Review screen for test 3: shows an English target word with four text options, plays its
/// pronunciation, and steps through this test's slice of the shared pick arrays.
/// </summary>
public class anaT3Code : MonoBehaviour {

  public GUISkin testGUIskin;
  private bool allO;

  public Texture2D specIcon;
  public Texture2D p2Texture;
  public Texture2D t3Icon;
  public Texture2D btn2Texture;
  public string stringOfKeyin = "";
  public Texture2D btnTexture;

  private pubvar xxx = new pubvar();
  private int testnum = 3;
  /// <summary>
  /// Offset of this test's items in the shared per-item arrays; item n of this test lives at index
  /// n + xitembase. Example: mypicknum 5 gives 2*4 = 8, so item 1 reads index 9.
  /// </summary>
  private int xitembase = 2* (pubvar.mypicknum-1) ;
  private GUIStyle guiStyle = new GUIStyle(); //create a new variable
  private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
  private GUIStyle guiStyle3 = new GUIStyle(); //create a new variable
  private GUIStyle guiStyle4 = new GUIStyle(); //create a new variable

  private string  soundFile;
  private string btnTxt;
  private bool toggleErrOnly = true;

  // Use this for initialization
  void Start ()
  {
    
    pubvar.myScreenW =  Screen.width;
    xxx.AdjScale();
		
    // Scans for the first item not marked right; if the loop runs past numWdLearn without a break,
    // i ends at numWdLearn+1 and every item counts as right.
    pubvar.xitem = 1;
    pubvar.xEnd = false;
    int i = 1;
    for(;i<= pubvar.numWdLearn;i++)
    { 
      if(!pubvar.mypick.rightwrong[i+xitembase]) 
      { 
        pubvar.xitem =  i;
        break;
      }
    }
    if(i == pubvar.numWdLearn+1) { allO = true;   }

    //     ---*** if all items are right set toggle status to false ***--
    if (allO) 
    { toggleErrOnly = false ; 
        pubvar.xitem = 1; }
		else
		{ toggleErrOnly = true ;  // default no error only
		}
		X3test();
  } 
  
 
  void OnApplicationQuit()
  {
    Application.CancelQuit(); //Should prevent quiting :-/
  }
	// Update is called once per frame
	void Update ()
  {
  }

  void Awake()
  {

  }
  
  void OnGUI() {
    // Absolute index of the current item in the shared arrays; recomputed every OnGUI pass because
    // xitem changes on Prev/Next.
    int myitem = pubvar.xitem+xitembase ;

    // Scaling must come before any GUI call so every fixed rectangle below is drawn in the scaled
    // layout.
    GUIUtility.ScaleAroundPivot (pubvar.scale, pubvar.pivotPoint);
    GUI.skin = testGUIskin;

    // Title
    guiStyle.fontSize = 36;
    guiStyle.alignment = TextAnchor.MiddleCenter;
    GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[3],guiStyle);

    // Item count 
    guiStyle.fontSize = 32;
    pubvar.TheXitem(0,530,guiStyle);

    // Error only
    guiStyle4 = GUI.skin.toggle;
    guiStyle4.fontSize = 32;
    toggleErrOnly = GUI.Toggle(new Rect(pubvar.myScreenW/2+40, 520 , 70 ,70 ), toggleErrOnly , pubvar.StrTable[46] ,testGUIskin.customStyles[0]); // ERROR ONLY
   
    // Play voice 
    guiStyle2 = GUI.skin.button;
    guiStyle2.fontSize = 32;
    guiStyle2.alignment = TextAnchor.MiddleCenter;

    Event e = Event.current;
		// F10 plays the same sound as the button; the check runs on every OnGUI event, so only the
		// KeyDown event triggers it.
		if( GUI.Button(new Rect(pubvar.myScreenW/2+5, 675, pubvar.myScreenW/2-5, 75),btnTexture, guiStyle2 ) ||
    (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10) )
         		
    {   soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[myitem]] ;
         StartCoroutine(PlaySingleSound(soundFile)); 
    }
    guiStyle.fontSize = 56;
    guiStyle.normal.textColor = Color.red;
    // Target word
    GUI.Label (new Rect(30, 40, pubvar.myScreenW-25, 130), pubvar.xtarget,guiStyle);
    guiStyle.normal.textColor = pubvar.mycolor6;
    // options
    guiStyle3 = GUI.skin.button;
    guiStyle3.fontSize = 36;
    guiStyle3.alignment = TextAnchor.MiddleLeft;
		guiStyle3.wordWrap = false;
    guiStyle.fontSize = 36;
    GUI.Label (new Rect(0, 0+188  , 20, 75), "1" ,guiStyle);
    GUI.Label (new Rect(25, 0+170  , pubvar.myScreenW-25, 75), pubvar.xoopt1 ,guiStyle3);
    GUI.Label (new Rect(0, 80+188 , 20, 75), "2",guiStyle);
    GUI.Label (new Rect(25, 80+170 , pubvar.myScreenW-25, 75), pubvar.xoopt2 ,guiStyle3) ;
    GUI.Label (new Rect(0, 160+188, 20, 75), "3",guiStyle);
    GUI.Label (new Rect(25, 160+170, pubvar.myScreenW-25, 75), pubvar.xoopt3,guiStyle3);
    GUI.Label (new Rect(0, 240+188, 20, 75), "4" ,guiStyle);
    GUI.Label (new Rect(25, 240+170, pubvar.myScreenW-25, 75), pubvar.xoopt4,guiStyle3);

    // right  or wrong display
    pubvar.rightAndwrong(0, 490, testnum,myitem,guiStyle);

    // Prev next exit buttons placements
    guiStyle2 = GUI.skin.button;
    guiStyle2.fontSize = 32;
    guiStyle2.alignment = TextAnchor.MiddleCenter;
    // The Prev button is drawn only when xitem > 1, so the "Cant back" text is never shown by this
    // button.
    btnTxt =  pubvar.xitem > 1? pubvar.StrTable[52]:pubvar.StrTable[53]; // "Prev item":"Cant back"
    if (pubvar.xitem > 1 &&  GUI.Button(new Rect(5,595, pubvar.myScreenW/2-5 , 75), btnTxt,guiStyle2))
    { xxx.moveNxtPre(-1,toggleErrOnly,xitembase);

      if( pubvar.xitem > 1) 
      { pubvar.xitem-- ;
        X3test()  ;
      }
    }
    btnTxt = pubvar.xitem < pubvar.numWdLearn ? pubvar.StrTable[54]:pubvar.StrTable[55]; // "Next item":"Test completed"
    // Next appears once the following slot has an answer, or on the last item where it reads "Test
    // completed".
    if (pubvar.mypick.youranswer[myitem+1] !=null || pubvar.xitem== pubvar.numWdLearn )
    {	// SHOW NEXT BUTTON, since its answered ...if completed next button will return to menu.
      if (GUI.Button(new Rect(pubvar.myScreenW/2+5,595, pubvar.myScreenW/2-5, 75), btnTxt, guiStyle2))
    { xxx.moveNxtPre(1,toggleErrOnly,xitembase);
 
      // On the last item no index is advanced, so pressing Next there only calls moveNxtPre.
      if( pubvar.xitem < pubvar.numWdLearn ) { pubvar.xitem++ ; X3test() ;}
    }
    }
    // Exit button
    if (GUI.Button(new Rect(5, 675, pubvar.myScreenW/2-5, 75),pubvar.StrTable[0], guiStyle2))
    {
      // Leaving loads the test menu scene; all quiz state stays in pubvar statics.
      Application.LoadLevel ("anasel"); 
    }
  }

  /// <summary>
  /// Loads target word, four options and pronunciation for the current item into the shared pubvar
  /// fields that OnGUI draws.
  /// </summary>
  void X3test()
  { int i=pubvar.xitem+xitembase;
    // load word ZI
    pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[i]] ;
 
    pubvar.xoopt1 = pubvar.mypick.myopt1[i] ; 
    pubvar.xoopt2 = pubvar.mypick.myopt2[i] ; 
    pubvar.xoopt3 = pubvar.mypick.myopt3[i] ; 
    pubvar.xoopt4 = pubvar.mypick.myopt4[i] ; 

    // Start auto play
    soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[i]] ;
    StartCoroutine(PlaySingleSound(soundFile));
  }

  /// <summary>
  /// Each call adds a fresh AudioSource, so overlapping plays sound together; each source is
  /// destroyed once its clip length has elapsed.
  /// </summary>
  IEnumerator PlaySingleSound(string ysoundFile) {
    AudioSource yaudio = gameObject.AddComponent<AudioSource>();
    // Clip is read from Resources/voices by file name; the cast and clip.length assume the file
    // exists.
    yaudio.clip = (AudioClip)Resources.Load("voices/"+ysoundFile);
    yaudio.Play();
    yield return new WaitForSeconds(yaudio.clip.length);
    Destroy(yaudio);
  }
}
