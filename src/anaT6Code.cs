using System.Collections;
using UnityEngine;

/// <summary>
/// Review screen for test 6: shows an English target word, and the four options are sound buttons
/// that each play an audio file.
/// </summary>
public class anaT6Code : MonoBehaviour {

  public GUISkin testGUIskin;
  private bool allO;

  public Texture2D specIcon;
  public Texture2D p2Texture;
  public Texture2D t3Icon;
  public Texture2D btn2Texture;
  public string stringOfKeyin = "";
  public Texture2D btnTexture;

  private string soundFile;
  private string btnTxt;
  private pubvar xxx = new pubvar();
  private int testnum = 6;
  /// <summary>
  /// This test's offset in the shared arrays: item n is at n + 5*(mypicknum-1). Example: mypicknum
  /// 2 gives base 5, so item 1 reads index 6.
  /// </summary>
  private int xitembase = 5* (pubvar.mypicknum-1) ;
  private GUIStyle guiStyle = new GUIStyle(); //create a new variable
  private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
  private bool toggleErrOnly = true;

  // Use this for initialization
  void Start ()
  {
    
    pubvar.myScreenW =  Screen.width;
    xxx.AdjScale();
		
    // Finds the first item not marked right; reaching numWdLearn+1 means every item is right.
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
    { toggleErrOnly = false ; pubvar.xitem = 1; }
		else
		{ toggleErrOnly = true ;  // default no error only
		}
		X6test();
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
    // Absolute index of the current item, recomputed each pass.
    int myitem = pubvar.xitem+xitembase ;

    GUIUtility.ScaleAroundPivot (pubvar.scale, pubvar.pivotPoint);
    GUI.skin = testGUIskin;

    // Title
    guiStyle.fontSize = 36;
    guiStyle.alignment = TextAnchor.MiddleCenter;
    GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[6],guiStyle);

    // Item count 
    guiStyle.fontSize = 32;
    pubvar.TheXitem(0,530,guiStyle);

    // Error only
    toggleErrOnly = GUI.Toggle(new Rect(pubvar.myScreenW/2+40, 520 , 70 ,70 ), toggleErrOnly , pubvar.StrTable[46] ,testGUIskin.customStyles[0]); // ERROR ONLY
   
   
    guiStyle2 = GUI.skin.button;
    guiStyle2.fontSize = 32;
    guiStyle2.alignment = TextAnchor.MiddleCenter;

    // Target word ... this display in English
    guiStyle.fontSize = 56;
    guiStyle.normal.textColor = Color.red;
    GUI.Label (new Rect(30, 40, pubvar.myScreenW-25, 130), pubvar.xtarget,guiStyle);
    guiStyle.normal.textColor = pubvar.mycolor6;
    // options
    guiStyle.fontSize = 36;
    GUI.Label (new Rect(0, 0+188  , 20, 75), "1" ,guiStyle);
    if( GUI.Button(new Rect(25, 0+170  , pubvar.myScreenW-25, 75), btnTexture))
    { soundFile = pubvar.xoopt1;
      StartCoroutine(PlaySingleSound(soundFile));  
    }
    GUI.Label (new Rect(0, 80+188 , 20, 75), "2",guiStyle);
    if( GUI.Button(new Rect(25, 80+170 , pubvar.myScreenW-25, 75), btnTexture))
    { soundFile = pubvar.xoopt2;
      StartCoroutine(PlaySingleSound(soundFile));  
    }
    GUI.Label (new Rect(0, 160+188, 20, 75), "3",guiStyle);
    if( GUI.Button(new Rect(25, 160+170, pubvar.myScreenW-25, 75), btnTexture))
    { soundFile = pubvar.xoopt3;
      StartCoroutine(PlaySingleSound(soundFile));  
    }
    GUI.Label (new Rect(0, 240+188, 20, 75), "4" ,guiStyle);
    if( GUI.Button(new Rect(25, 240+170, pubvar.myScreenW-25, 75), btnTexture))
    { soundFile = pubvar.xoopt4;
      StartCoroutine(PlaySingleSound(soundFile));  
    }

    // right  or wrong display
    pubvar.rightAndwrong(0, 490, testnum,myitem,guiStyle);

    // Prev next exit buttons placements
    guiStyle2 = GUI.skin.button;
    guiStyle2.fontSize = 32;
    guiStyle2.alignment = TextAnchor.MiddleCenter;
    btnTxt =  pubvar.xitem > 1? pubvar.StrTable[52]:pubvar.StrTable[53]; // "Prev item":"Cant back"
    // Prev is drawn only past item 1; moveNxtPre may change xitem before the check.
    if (pubvar.xitem > 1 &&  GUI.Button(new Rect(5,595, pubvar.myScreenW/2-5 , 75), btnTxt,guiStyle2))
    { xxx.moveNxtPre(-1,toggleErrOnly,xitembase);

      if( pubvar.xitem > 1) 
      { pubvar.xitem-- ;
        X6test()  ;
      }
    }
    btnTxt = pubvar.xitem < pubvar.numWdLearn ? pubvar.StrTable[54]:pubvar.StrTable[55]; // "Next item":"Test completed"
    // Next appears once the next slot holds an answer, or on the last item.
    if (pubvar.mypick.youranswer[myitem+1] !=null || pubvar.xitem== pubvar.numWdLearn)
    {	// SHOW NEXT BUTTON, since its answered ...if completed next button will return to menu.
      if (GUI.Button(new Rect(pubvar.myScreenW/2+5,595, pubvar.myScreenW/2-5, 75), btnTxt, guiStyle2))
    { xxx.moveNxtPre(1,toggleErrOnly,xitembase);
 
      if( pubvar.xitem < pubvar.numWdLearn ) { pubvar.xitem++ ; X6test()  ;}
    }
    }
    // Exit button
    if (GUI.Button(new Rect(5, 675, pubvar.myScreenW/2-5, 75),pubvar.StrTable[0], guiStyle2))
    {
      Application.LoadLevel ("anasel");  // exit to test menu
    }
  }

  /// <summary>
  /// Loads the English target and the four option sound names; nothing is auto-played.
  /// </summary>
  void X6test()
  { int i=pubvar.xitem+xitembase;
    // load word
    pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[i]] ;
    pubvar.xoopt1 = pubvar.mypick.myopt1[i] ; 
    pubvar.xoopt2 = pubvar.mypick.myopt2[i] ; 
    pubvar.xoopt3 = pubvar.mypick.myopt3[i] ; 
    pubvar.xoopt4 = pubvar.mypick.myopt4[i] ; 
  }

 /// <summary>
 /// One AudioSource per call, destroyed after the clip length; the clip must exist under
 /// Resources/voices.
 /// </summary>
 IEnumerator PlaySingleSound(string ysoundFile) {
    AudioSource yaudio = gameObject.AddComponent<AudioSource>();
    yaudio.clip = (AudioClip)Resources.Load("voices/"+ysoundFile);
    yaudio.Play();
    yield return new WaitForSeconds(yaudio.clip.length);
    Destroy(yaudio);
  }
}
