/*
 * Runs a timed quiz round in the immediate-mode GUI and keeps its progress in pubvar statics.
 * Start clears the counters and, if GenItems produces an item, starts XPKtest, which records that
 * item in mypick and plays its audio, prompts and countdown on a fixed timeline. The O and X
 * buttons restart the 18-second timer and call modifyoxs. modifyoxs stops the running timeline and
 * its sounds, then either starts XPKtest for a new item or sets xEnd. Update turns the remaining
 * time into prompt text that OnGUI draws.
 */
using UnityEngine;
using System.Collections;

public class PKSceneCode : MonoBehaviour
{
   public Texture2D specIcon;
   public Texture2D p2Texture;
   public Texture2D t1Icon;
   public GUISkin testGUIskin;
   public Texture2D btn2Texture;
   public Texture2D btnTexture;

   /// <summary>
   /// This pubvar instance is used for its instance methods, while the round's data is read through
   /// pubvar's static members.
   /// </summary>
   pubvar xxx = new pubvar();
   private string stopBtnTxt;

   /// <summary>
   /// Used here only to format seconds with timeStr.
   /// </summary>
   HHFtimer myTimer = new HHFtimer();
   string promptTxt;

   /// <summary>
   /// The oxs column cleared in Start, and the value stored in mypick.tx for each item.
   /// </summary>
   int testnum=1;

   /// <summary>
   /// Counts consecutive O presses; an X press sets it back to 0.
   /// </summary>
   int ContNum;

   GUIStyle guiStyle = new GUIStyle();
   GUIStyle guiStyle2 = new GUIStyle();


   void Start()
   {
       pubvar.myScreenW = Screen.width;
       xxx.AdjScale();
       pubvar.xitem = 0;
       pubvar.oxs[0, testnum] = 0;
       pubvar.oxs[1, testnum] = 0;
       pubvar.oxs[2, testnum] = 0;
       pubvar.xEnd = false;

       // When no item is produced, no timeline starts, and the target and answer text keep their
       // earlier values.
       if (xxx.GenItems(true))
       {
          StartCoroutine(XPKtest());
       }

       pubvar.timeRemaining = 18f;
       pubvar.MyMsgBox = true;
   }

   void OnApplicationQuit()
   {
       Application.CancelQuit();
   }


   void Update()
   {
       // From 11 seconds down the prompt shows a countdown, e.g. 7.4 gives StrTable[149] +
       // "00:07"; below 0.01 the end text overwrites it.
       if( pubvar.timeRemaining>0 && pubvar.timeRemaining <= 11f )
       {
	       promptTxt = pubvar.StrTable[149] + myTimer.timeStr(pubvar.timeRemaining);
       }
       if(pubvar.timeRemaining<0.01 )
       {
	       promptTxt = pubvar.StrTable[150];
       }
   }

   void Awake ()
   {
   }

    //GUI Part
   void OnGUI()
   {
       GUIUtility.ScaleAroundPivot (pubvar.scale,pubvar.pivotPoint);

       GUI.skin = testGUIskin;

       guiStyle.alignment = TextAnchor.MiddleCenter;
       guiStyle.fontSize = 64;
       GUI.Label(new Rect(0  , 0, pubvar.myScreenW, 64), "["+pubvar.StrTable[151] + pubvar.xoopt1.Length + "]", guiStyle);

       guiStyle.fontSize = 32;

       if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 640, pubvar.myScreenW/2-5, 120), btnTexture))
       {
	  StartCoroutine(PlaySingleSound(0));
       }


       guiStyle.wordWrap = true;
       guiStyle.normal.textColor = Color.red;
       guiStyle.fontSize = 64;
       GUI.Label(new Rect(0,64, pubvar.myScreenW, 380), pubvar.xtarget, guiStyle);
       guiStyle.wordWrap = false;

       if (GUI.Button(new Rect(pubvar.myScreenW-130, 5, 120, 60), btn2Texture,testGUIskin.customStyles[6]))
       {
	  xxx.ResetAllmyWin(0);
       }

       guiStyle.fontSize = 48;
       guiStyle.normal.textColor = pubvar.mycolor6;
       GUI.Label(new Rect(0, 450, pubvar.myScreenW/2, 50), promptTxt, guiStyle);

       // GUI.skin.textField returns the skin's own style object, so these font and alignment
       // changes alter the skin's text field style itself.
       guiStyle2 = GUI.skin.textField;
       guiStyle2.fontSize = 60;
       guiStyle2.alignment = TextAnchor.MiddleLeft;


       Event e = Event.current;
       if (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)
       {
	       StartCoroutine(PlaySingleSound(0));
       }

        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;
        guiStyle2.alignment = TextAnchor.MiddleCenter;


       // O counts the streak, restarts the 18-second timer and advances unless the round has
       // ended.
       if (GUI.Button(new Rect(pubvar.myScreenW/2+5,510,pubvar.myScreenW/4-5,120), "O"+pubvar.StrTable[54], guiStyle2))
       {
	      promptTxt = "";
	      ContNum = ContNum + 1;
	      pubvar.timeRemaining = 18f;
	      if(!pubvar.xEnd)
	      {
	        modifyoxs();
	      }
       }

       // X does the same as O, except that the streak resets to 0.
       if (GUI.Button(new Rect(3*pubvar.myScreenW/4+5,510,pubvar.myScreenW/4-5,120), "X"+pubvar.StrTable[54], guiStyle2))
       {
	      promptTxt  = string.Empty;
	      ContNum = 0;
	      pubvar.timeRemaining = 18f;
	      if(!pubvar.xEnd)
	      {
	         modifyoxs();
	      }
       }


       // Reveal switches the big label from xtarget to the answer text in xoopt1.
       if (GUI.Button(new Rect(5,510,pubvar.myScreenW/2-5,120), pubvar.StrTable[144], guiStyle2))
       {
	      promptTxt =pubvar.StrTable[145];
	      pubvar.xtarget=pubvar.xoopt1;
       }

       GUI.Label(new Rect(pubvar.myScreenW/2,450,pubvar.myScreenW/2,50), pubvar.StrTable[146] + "<color=red>"+pubvar.xitem+"</color>" + pubvar.StrTable[40] + pubvar.StrTable[147] + "<color=blue>" + ContNum + "</color>" + pubvar.StrTable[148], guiStyle);

       if(!pubvar.xEnd)
       {
          // stopBtnTxt is set only while the test runs, so the label keeps its last value after xEnd.
          stopBtnTxt = pubvar.StrTable[41];
       }

       xxx.myDrawWin();

       if (GUI.Button(new Rect(5, 640, pubvar.myScreenW/2-5, 120), stopBtnTxt,guiStyle2))
       {   
            Application.LoadLevel("selecttestScene");
       }

   }



   /// <summary>
   /// Timeline: word audio at 0 s and 2 s, answer prompt at 5 s, countdown sound at 7 s, and stop
   /// sound and end text at 19 s.
   /// </summary>
   IEnumerator XPKtest()
   {
       pubvar.xtarget=pubvar.mydic.chnword[pubvar.myoptions[0]];
       pubvar.xoopt1 =pubvar.mydic.engword[pubvar.myoptions[0]];
       // The item is logged at slot xitem; myoptions[0] is the word index into mydic, and
       // myoptions[1] is stored alongside it.
       pubvar.mypick.tx[pubvar.xitem] = testnum;
       pubvar.mypick.pwid[pubvar.xitem] = pubvar.myoptions[0];
       pubvar.mypick.myopt1num[pubvar.xitem] = pubvar.myoptions[1];
       pubvar.mypick.myopt1[pubvar.xitem]=pubvar.xoopt1;

       xxx.myCloseWin();
       StartCoroutine(PlaySingleSound(0));

       yield return new WaitForSeconds(2);

       StartCoroutine(PlaySingleSound(0));

       yield return new WaitForSeconds(3);

       StartCoroutine(PlayOtherSound("plsAnswer"));
       promptTxt = pubvar.StrTable[149];

       yield return new WaitForSeconds(2);
       StartCoroutine(PlayOtherSound("countdownclock"));

       yield return new WaitForSeconds(12);   // wait for answering

       StartCoroutine(PlayOtherSound("StopAnswering"));  
       promptTxt = pubvar.StrTable[150];
   }


   /// <summary>
   /// GenItems returning false means no items remain. xEnd then stops further generation.
   /// The last item's timeline and sounds are stopped first, so they cannot run into the next one.
   /// </summary>
   void modifyoxs()
   {
	// Stopping the coroutines also stops pending PlaySingleSound calls before they reach their own
	// Destroy, so the AudioSource components are removed here directly.
	StopAllCoroutines();
	foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
	if (xxx.GenItems(true))
	{
	   StartCoroutine(XPKtest());
	}
	else
	{
	   pubvar.xEnd = true;
	}
   }


   IEnumerator PlaySingleSound(int whx)
   {
       // A fresh AudioSource per call lets overlapping clips play together; each one is removed
       // once its clip length has passed.
       AudioSource yaudio = gameObject.AddComponent<AudioSource>();

       // whx picks an entry of myoptions, so 0 plays the current word's file from
       // Resources/voices.
       string  soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
       yaudio.clip = (AudioClip)Resources.Load("voices/" + soundFile);
       yaudio.Play();

       yield return new WaitForSeconds(yaudio.clip.length);

       Destroy(yaudio);

   }


   IEnumerator PlayOtherSound(string fnx)
   {
       AudioSource yaudio = gameObject.AddComponent<AudioSource>();

       yaudio.clip = (AudioClip)Resources.Load(fnx);
       yaudio.Play();

       yield return new WaitForSeconds(yaudio.clip.length);

       Destroy(yaudio);
   }


}
