/*
 * Reviews the answers to test 2, whose items sit after test 1's block in the shared mypick arrays.
 * Start picks the first item not marked right and turns the error-only toggle on, or starts at
 * item 1 with the toggle off when all are right. OnGUI shows the English word with the four stored
 * choices and the item's result, plays the audio from a button or F10, and steps through items
 * with moveNxtPre. X2test loads the texts for the current xitem.
 */
using UnityEngine;
using System.Collections;

public class anaT2Code : MonoBehaviour
{
   public GUISkin testGUIskin;
   public Texture2D specIcon;
   public Texture2D p2Texture;
   public Texture2D t2Icon;
   public Texture2D btn2Texture;
   public string stringOfKeyin;
   public Texture2D btnTexture;
   string soundFile;
   string btnTxt;
   bool toggleErrOnly;
   pubvar xxx = new pubvar();
   int testnum=2;

   /// <summary>
   /// Read from the static when this component is created: test 2's block follows test 1's
   /// mypicknum-1 items, so with mypicknum 101 the base is 100 and items start at 101.
   /// </summary>
   int xitembase = pubvar.mypicknum - 1;

   GUIStyle guiStyle = new GUIStyle();
   GUIStyle guiStyle2 = new GUIStyle();
   GUIStyle guiStyle3 = new GUIStyle();

   GUIStyle guiStyle4 = new GUIStyle();

   bool allO;

   void Start()
   {
       pubvar.myScreenW = Screen.width;
       xxx.AdjScale();

       pubvar.xitem = 1;
       pubvar.xEnd = false;
       int i;
       // This is the same search as in test 1 but offset by xitembase; with base 100 and
       // numWdLearn 10, it checks slots 101 to 110.
       for(i=1;i<=pubvar.numWdLearn;i++)
       {
	       if(!pubvar.mypick.rightwrong[i+xitembase])
	       {
	          pubvar.xitem = i;
		  break;
	       }
       }
       if(i ==pubvar.numWdLearn +1 )
       {
           allO = true;
       }

       if(allO)
       {
	   toggleErrOnly = false;
           pubvar.xitem = 1;
       }
       else
       {
	   toggleErrOnly = true;
       }
       // Must run before the first OnGUI, which reads xtarget and the four option strings.
       X2test();
   }

   void OnApplicationQuit()
   {
       Application.CancelQuit();
   }
   void Update()
   {

   }

    void Awake ()
    {
    }

    //GUI Part
   void OnGUI()
   {
       // Converts the relative item number to a mypick slot, e.g. xitem 3 with base 100 gives 103.
       int myitem = xitembase + pubvar.xitem;

       GUIUtility.ScaleAroundPivot (pubvar.scale,pubvar.pivotPoint);

       GUI.skin = testGUIskin;

       guiStyle.fontSize = 36;
       guiStyle.alignment = TextAnchor.MiddleCenter;
       GUI.Label(new Rect(0  , 0, pubvar.myScreenW, 40), pubvar.testTitles[2], guiStyle);

       guiStyle.fontSize = 32;
       pubvar.TheXitem(0,530,guiStyle);


       guiStyle4 = GUI.skin.toggle;
       guiStyle4.fontSize   = 32;
       guiStyle4.alignment = TextAnchor.MiddleLeft;
       toggleErrOnly = GUI.Toggle( new Rect(pubvar.myScreenW/2+40, 520, 70, 70), toggleErrOnly, pubvar.StrTable[46],testGUIskin.customStyles[0]);


       guiStyle2 = GUI.skin.button;
       guiStyle2.fontSize   = 32;
       guiStyle2.alignment = TextAnchor.MiddleCenter;

       Event e = Event.current;
       // The F10 check reads the current event, so a key press plays the audio the same way
       // clicking the button does.
       if (GUI.Button(new Rect(pubvar.myScreenW/2+5,675,pubvar.myScreenW/2-5,75), btnTexture, guiStyle2) || (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10))
       {
	      soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[myitem]];
	      StartCoroutine(PlaySingleSound(soundFile));
          }

        guiStyle.fontSize = 56;
        guiStyle.normal.textColor = Color.red; 
 
        GUI.Label(new Rect(30,40, pubvar.myScreenW-25, 120), pubvar.xtarget, guiStyle);
        guiStyle.normal.textColor = pubvar.mycolor6;
 
        guiStyle3 = GUI.skin.button;
        guiStyle3.fontSize   = 36;
        guiStyle3.alignment = TextAnchor.MiddleLeft;
        guiStyle3.wordWrap  = false;

        guiStyle.fontSize = 36;
        // Each number sits 18 pixels lower than its option label, e.g. "1" at y 188 beside the
        // label at y 170.
        GUI.Label(new Rect(0,155+33, 20, 75), "1", guiStyle);
        GUI.Label(new Rect(25,170, pubvar.myScreenW-25, 75), pubvar.xoopt1, guiStyle3);
        
        GUI.Label(new Rect(0, 235+33, 20, 75), "2", guiStyle);
        GUI.Label(new Rect(25, 250, pubvar.myScreenW-25, 75), pubvar.xoopt2, guiStyle3);
       

        GUI.Label(new Rect(0, 315+33, 20, 75), "3", guiStyle);
        GUI.Label(new Rect(25, 330, pubvar.myScreenW-25, 75), pubvar.xoopt3, guiStyle3);
         
        GUI.Label(new Rect(0, 395+33, 20, 75), "4", guiStyle);
        GUI.Label(new Rect(25, 410, pubvar.myScreenW-25, 75), pubvar.xoopt4, guiStyle3);

       pubvar.rightAndwrong(0,490,testnum,myitem,guiStyle);

       xxx.myDrawWin();

       guiStyle2 = GUI.skin.button;
       guiStyle2.fontSize   = 32;
       guiStyle2.alignment = TextAnchor.MiddleCenter;

       btnTxt = (pubvar.xitem >1) ?  pubvar.StrTable[52]  : pubvar.StrTable[53];
       if(pubvar.xitem >1)
       {
	  if (GUI.Button(new Rect(5,595,pubvar.myScreenW/2-5,75), btnTxt,guiStyle2))
          {
	      // The local step runs only while xitem is above 1, after moveNxtPre has been given the
	      // direction, filter and base.
	      xxx.moveNxtPre(-1,toggleErrOnly, xitembase);
	      if(pubvar.xitem >1) 
	      {
                  pubvar.xitem = pubvar.xitem -1;
                  X2test();
	      }
	  }
       }


       btnTxt = (pubvar.xitem < pubvar.numWdLearn) ?  pubvar.StrTable[54]  : pubvar.StrTable[55];
       // Next is offered only when slot myitem+1 already holds an answer or xitem is the last
       // item; on the last item it does not advance.
       if((pubvar.mypick.youranswer[myitem+1] != null)|| pubvar.xitem == pubvar.numWdLearn)
       {
	  if (GUI.Button(new Rect(pubvar.myScreenW/2+5,595,pubvar.myScreenW/2-5,75), btnTxt,guiStyle2))
          {
	      xxx.moveNxtPre(1,toggleErrOnly, xitembase);
	      if(pubvar.xitem < pubvar.numWdLearn) 
	      {
                  pubvar.xitem = pubvar.xitem +1;
                  X2test();
	      }
	  }
       }

       if (GUI.Button(new Rect(5, 675, pubvar.myScreenW/2-5, 75), pubvar.StrTable[0],guiStyle2))
       {   
            Application.LoadLevel("anasel");
       }
   }

   /// <summary>
   /// Unlike test 1, the prompt is the English word, and the four choice texts come from what was
   /// stored in mypick for this slot.
   /// </summary>
   void X2test()
   {
      int myitem = pubvar.xitem+xitembase;
      pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[myitem]];
      pubvar.xoopt1 = pubvar.mypick.myopt1[myitem];
      pubvar.xoopt2 = pubvar.mypick.myopt2[myitem];
      pubvar.xoopt3 = pubvar.mypick.myopt3[myitem];
      pubvar.xoopt4 = pubvar.mypick.myopt4[myitem];
   }

   /// <summary>
   /// Each play gets its own AudioSource, which is destroyed after the clip's length.
   /// </summary>
   IEnumerator PlaySingleSound( string ysoundFile)
   {
       AudioSource yaudio = gameObject.AddComponent<AudioSource>();

       yaudio.clip = (AudioClip)Resources.Load("voices/" + ysoundFile);
       yaudio.Play();

       yield return new WaitForSeconds(yaudio.clip.length);

       Destroy(yaudio);

   }



}
