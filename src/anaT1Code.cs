/*
 * Reviews the answers to test 1 one item at a time. Start jumps to the first item not marked right
 * in mypick.rightwrong and turns the error-only toggle on. When every item is right, it starts at
 * item 1 with the toggle off. OnGUI draws the item, its result and the toggle, plays the word's
 * audio, and steps backward or forward through moveNxtPre; X1test reloads the shown text whenever
 * xitem changes.
 */
using UnityEngine;
using System.Collections;

public class anaT1Code : MonoBehaviour
{
   public GUISkin testGUIskin;
   public Texture2D specIcon;
   public Texture2D p2Texture;
   public Texture2D t1Icon;
   public Texture2D btn2Texture;
   public string stringOfKeyin;
   public Texture2D btnTexture;
   string soundFile;
   string btnTxt;
   pubvar xxx = new pubvar();
   int testnum=1;
   /// <summary>
   /// Test 1 comes first, so its items are read from indices 1 to numWdLearn.
   /// </summary>
   int xitembase = 0;

   GUIStyle guiStyle = new GUIStyle();
   GUIStyle guiStyle2 = new GUIStyle();

   GUIStyle guiStyle4 = new GUIStyle();

   bool allO;
   bool toggleErrOnly = true;
   void Start()
   {
       pubvar.myScreenW = Screen.width;
       xxx.AdjScale();
       
       pubvar.xitem=1;
       pubvar.xEnd = false;

       int i;
       // With numWdLearn 10 and item 3 the first not marked right, xitem becomes 3; if none is
       // found, the loop ends with i at 11 and allO is set.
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
       X1test();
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
   // The absolute slot in the mypick arrays for the item on screen.
   int myitem = pubvar.xitem + xitembase;

       GUIUtility.ScaleAroundPivot (pubvar.scale,pubvar.pivotPoint);

       GUI.skin = testGUIskin;

       guiStyle.fontSize = 36;
       guiStyle.alignment = TextAnchor.MiddleCenter;
       GUI.Label(new Rect(0  , 0, pubvar.myScreenW, 40), pubvar.testTitles[1], guiStyle);

       guiStyle.fontSize = 32;
       pubvar.TheXitem(0,440,guiStyle);

       guiStyle4 = GUI.skin.toggle;
       guiStyle4.fontSize   = 32;
       guiStyle4.alignment = TextAnchor.MiddleLeft;
       // The toggle's value is passed to moveNxtPre on each step.
       toggleErrOnly = GUI.Toggle( new Rect(pubvar.myScreenW/2+40, 410, 70, 70), toggleErrOnly, pubvar.StrTable[46],testGUIskin.customStyles[0]);

       guiStyle2 = GUI.skin.button;
       guiStyle2.fontSize   = 32;
       guiStyle2.alignment = TextAnchor.MiddleCenter;

       if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 630, pubvar.myScreenW/2-5, 120), btnTexture, guiStyle2))
       {
	  // The item's word index in pwid selects the audio file name in mydic.fn.
	  soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[myitem]];
	  StartCoroutine(PlaySingleSound(soundFile));
       }
	    
       guiStyle.normal.textColor = Color.red; 
       guiStyle.alignment = TextAnchor.MiddleCenter;
       guiStyle.wordWrap = true;
       guiStyle.fontSize = pubvar.dynamicfontsize( pubvar.xtarget);
       GUI.Label(new Rect(30,40, pubvar.myScreenW-25, 300), pubvar.xtarget, guiStyle);
       guiStyle.normal.textColor = pubvar.mycolor6;

       pubvar.rightAndwrong(0,280,testnum,myitem,guiStyle);


       guiStyle2 = GUI.skin.button;
       guiStyle2.alignment = TextAnchor.MiddleCenter;


       btnTxt = (pubvar.xitem >1) ?  pubvar.StrTable[52]  : pubvar.StrTable[53];
       if(pubvar.xitem >1)
       {
	  if (GUI.Button(new Rect(5,500,pubvar.myScreenW/2-5,120), btnTxt,guiStyle2))
          {
	      // moveNxtPre receives the direction, filter and base first; the local step below runs
	      // only while xitem is above 1, so that step alone cannot take xitem under 1.
	      xxx.moveNxtPre(-1,toggleErrOnly,xitembase);
	      if(pubvar.xitem >1) 
	      {
                  pubvar.xitem = pubvar.xitem -1;
                  X1test();
	      }
	  }
       }


       btnTxt = (pubvar.xitem < pubvar.numWdLearn) ?  pubvar.StrTable[54] : pubvar.StrTable[55];
       // Next appears only when the following slot has an answer or on the last item; on the last
       // item it reads StrTable[55] and pressing it does not advance.
       if( (pubvar.mypick.youranswer[myitem+1] != null)|| pubvar.xitem == pubvar.numWdLearn)
       {
	  if (GUI.Button(new Rect(pubvar.myScreenW/2+5,500,pubvar.myScreenW/2-5,120), btnTxt,guiStyle2))
          {
	      xxx.moveNxtPre(1,toggleErrOnly, xitembase);
	      if(pubvar.xitem < pubvar.numWdLearn) 
	      {
                   pubvar.xitem = pubvar.xitem + 1;
                   X1test();
	      }
	  }
       }

       if (GUI.Button(new Rect(5, 630, pubvar.myScreenW/2-5, 120), pubvar.StrTable[0],guiStyle2))
       {   
            Application.LoadLevel("anasel");
       }
   }




   /// <summary>
   /// Sets the shown word from chnword and the answer text from engword for the item's word index.
   /// </summary>
   void X1test()
   {
      int myitem = pubvar.xitem+xitembase;
       pubvar.xtarget=pubvar.mydic.chnword[pubvar.mypick.pwid[myitem]];
       pubvar.xoopt1 =pubvar.mydic.engword[pubvar.mypick.pwid[myitem]];
   }


   IEnumerator PlaySingleSound( string ysoundFile)
   {
       AudioSource yaudio = gameObject.AddComponent<AudioSource>();

       yaudio.clip = (AudioClip)Resources.Load("voices/" + ysoundFile);
       yaudio.Play();

       yield return new WaitForSeconds(yaudio.clip.length);

       Destroy(yaudio);

   }


}
