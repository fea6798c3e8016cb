/*
 * Runs a timed listening quiz: a chnword entry is shown in red and the four choices are
 * recordings, each row having a speaker button that plays its clip and an answer button or number
 * key that submits it. Start saves the normal button background before the first item; X5test
 * fills the item from pubvar.myoptions and starts Play4Sound, which plays the four clips in turn
 * and highlights the playing row by swapping skin backgrounds. modifyoxs scores a pick, records it
 * and moves on or ends the test, and rePaintBtn restores the backgrounds when playback is cut off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class t5SceneCode : MonoBehaviour
{
    public Texture2D specIcon;
    public Texture2D p2Texture;
    public Texture2D t3Icon;
    public Texture2D btn2Texture;
    private pubvar xxx=new pubvar();

    public GUISkin testGUIskin;
    public string stringOfKeyin;
    public Texture2D btnTexture;
    HHFtimer myTimer = new HHFtimer();
    /// <summary>
    /// Normal background of the four speaker styles, and ytmp below is the highlight shown while a
    /// row's clip plays.
    /// </summary>
    public Texture2D xtmp;
    public Texture2D ytmp;	
    private int testnum=5;
    /// <summary>
    /// Read once when the component is created; items of this test are recorded at xitem +
    /// xitembase.
    /// </summary>
    private int xitembase=4*(pubvar.mypicknum-1);
    GUIStyle guiStyle = new GUIStyle();     //create a new variable 
    GUIStyle guiStyle2 = new GUIStyle();     //create a new variable 
	
    void Start()
    {		
        pubvar.myScreenW= Screen.width;
        xxx.AdjScale();
        pubvar.xitem=0;		
        pubvar.oxs[0,testnum]=0;
        pubvar.oxs[1,testnum]=0;
        pubvar.oxs[2,testnum]=0;
        pubvar.xEnd=false;
        // Must be captured before X5test starts Play4Sound, which overwrites these skin
        // backgrounds.
        xtmp = testGUIskin.customStyles[2].normal.background;
        ytmp=pubvar.aa6;
        if (xxx.GenItems(false))
        {
            X5test();
        }
        pubvar.timeRemaining = pubvar.timeLimit[testnum];
        pubvar.MyMsgBox = true;
    }

    void OnApplicationQuit(){
        Application.CancelQuit();
    }	

    void Update()
    {		
        if(!pubvar.xEnd && myTimer.TestXOver()){
            pubvar.xEnd = true;
            xxx.EndofTestX(testnum);
        }
    }

    void Awake(){

    }

    void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
        GUI.skin = testGUIskin;
        // After the first pass guiStyle2 points at the skin's button style (set further down), so
        // these lines change that shared style to 36-point centered text for the answer buttons
        // before it is set to 32 for the bottom button.
        guiStyle2.fontSize = 36;
        guiStyle2.alignment = TextAnchor.MiddleCenter;

        guiStyle.fontSize = 36;
        guiStyle.alignment = TextAnchor.MiddleCenter;
        // The title uses the text color left from the previous pass, which is mycolor6 from the
        // second pass on.
        GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[5], guiStyle);
        guiStyle.normal.textColor = Color.red;
        guiStyle.fontSize = 48;
        GUI.Label(new Rect(0, 90, pubvar.myScreenW, 48), pubvar.xtarget, guiStyle);

        Event e = Event.current;

        guiStyle.normal.textColor = pubvar.mycolor6;
        guiStyle.fontSize = 36;

        if (GUI.Button(new Rect((pubvar.myScreenW-130), 5, 120, 85),btn2Texture,testGUIskin.customStyles[6])){
            xxx.ResetAllmyWin(0);
        }

        // Splits the width into a speaker column and an answer column; e.g. width 1080 gives 522,
        // speakers at x 25 and answers from x 552 to 1074.
        int extraw=(pubvar.myScreenW-35)/2;

        GUI.Label(new Rect(0, 170, 20, 85), "1", guiStyle);
        if (GUI.Button(new Rect(25, 170, (extraw), 85), btnTexture, testGUIskin.customStyles[2]))
        {
            StartCoroutine( PlaySingleSound(1));
        }

        if (GUI.Button(new Rect((30+extraw), 170, extraw, 85), "1",guiStyle2) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 || 
                                             e.keyCode == KeyCode.Keypad1)))
        {
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 1, pubvar.xoopt1);
            }
        }

        GUI.Label(new Rect(0, 260, 20, 85), "2", guiStyle);
        if (GUI.Button(new Rect(25, 260, extraw, 85), btnTexture,testGUIskin.customStyles[3]))
        {
            StartCoroutine( PlaySingleSound(2));
        }

        if (GUI.Button(new Rect((30+extraw), 260, extraw, 85), "2",guiStyle2) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 || 
                                             e.keyCode == KeyCode.Keypad2)))
        {
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 2, pubvar.xoopt2);
            }
        }


        GUI.Label(new Rect(0, 350, 20, 85), "3", guiStyle);
        if (GUI.Button(new Rect(25, 350, extraw, 85), btnTexture, testGUIskin.customStyles[4]))
        {
            StartCoroutine( PlaySingleSound(3));
        }

        if (GUI.Button(new Rect((30+extraw), 350, extraw, 85), "3",guiStyle2) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 || 
                                             e.keyCode == KeyCode.Keypad3)))
        {
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 3, pubvar.xoopt3);
            }
        }

        GUI.Label(new Rect(0, 440, 20, 85), "4", guiStyle);
        if (GUI.Button(new Rect(25, 440, extraw, 85), btnTexture, testGUIskin.customStyles[5]))
        {
            StartCoroutine( PlaySingleSound(4));
        }

        if (GUI.Button(new Rect((30+extraw), 440, extraw, 85), "4",guiStyle2) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha4 || 
                                             e.keyCode == KeyCode.Keypad4)))
        {
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 4, pubvar.xoopt4);
            }
        }
        xxx.showRightWrong(0,530,testnum,guiStyle);


        guiStyle2 = GUI.skin.button;
        guiStyle2.fontSize = 32;


        // Clears any highlight before leaving the scene, since playback may still be on a row.
        if (GUI.Button (new Rect (5, 660, pubvar.myScreenW-5, 85), xxx.CngBtnTxt(testnum),guiStyle2)) {
            rePaintBtn();
            if (!pubvar.xEnd && !pubvar.MyYNdiag)
            {
                pubvar.MyYNdiag = true;
            }
            xxx.JmpNxtTstScn(testnum,guiStyle2);
        }
        if (!pubvar.xEnd && pubvar.MyYNdiag)
        {
            pubvar.myMsg = pubvar.StrTable[155];
            xxx.myDrawYNWin();
        }
        if (pubvar.MyYesBtn)
        {
            xxx.JmpNxtTstScn(testnum,guiStyle2);
        }

    }

    /// <summary>
    /// Unlike the spelling test, the options are file names from mydic.fn, so the slot matching
    /// myoptions[0] is right by index alone.
    /// </summary>
    void X5test(){
        pubvar.xtarget=pubvar.mydic.chnword[pubvar.myoptions[0]];
        pubvar.xoopt1=pubvar.mydic.fn[pubvar.myoptions[1]];
        pubvar.xoopt2=pubvar.mydic.fn[pubvar.myoptions[2]];
        pubvar.xoopt3=pubvar.mydic.fn[pubvar.myoptions[3]];
        pubvar.xoopt4=pubvar.mydic.fn[pubvar.myoptions[4]];

        int xitemx=pubvar.xitem+xitembase;
        pubvar.mypick.tx[xitemx] = pubvar.myoptions[5];
        pubvar.mypick.pwid[xitemx] = pubvar.myoptions[0];
        pubvar.mypick.myopt1num[xitemx]=pubvar.myoptions[1];
        pubvar.mypick.myopt1[xitemx]=pubvar.xoopt1;
        pubvar.mypick.myopt2num[xitemx]=pubvar.myoptions[2];
        pubvar.mypick.myopt2[xitemx]=pubvar.xoopt2;
        pubvar.mypick.myopt3num[xitemx]=pubvar.myoptions[3];
        pubvar.mypick.myopt3[xitemx]=pubvar.xoopt3;
        pubvar.mypick.myopt4num[xitemx]=pubvar.myoptions[4];
        pubvar.mypick.myopt4[xitemx]=pubvar.xoopt4;

        xxx.myCloseWin();	
        StartCoroutine( Play4Sound());
    }

    void modifyoxs(int tt,int x1,string y1){

        int xitemx=pubvar.xitem+xitembase;
        StopAllCoroutines();
        foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
        // StopAllCoroutines can halt Play4Sound before it restores the last row, so all four
        // backgrounds are reset here.
        rePaintBtn();
        if (pubvar.myoptions[0] == pubvar.myoptions[x1])
        {
            pubvar.oxs[0, tt]++;
            pubvar.mypick.rightwrong[xitemx] = true;
        }else{
            pubvar.oxs[1,tt]++;
            pubvar.mypick.rightwrong[xitemx] = false;
        }
        pubvar.mypick.youranswer[xitemx] = x1.ToString();

        if (xxx.GenItems(false))
        {
            X5test();
        }else{
            pubvar.xEnd = true;
            xxx.EndofTestX(tt);
        }
    }

    /// <summary>
    /// Reuses one AudioSource for the four clips, waiting each clip's length; each step highlights
    /// its own row and clears the previous one, and the last row is cleared after the loop.
    /// </summary>
    IEnumerator Play4Sound()
    {
        AudioSource yaudio = gameObject.AddComponent<AudioSource>();

        for (int whx = 1; whx <= 4; whx++)
        {
            string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
            yaudio.clip = (AudioClip)Resources.Load("voices/"+soundFile);
            yaudio.Play();
            switch (whx)
            {
            case 1:						
                testGUIskin.customStyles[2].normal.background=ytmp;
                break;
            case 2:
                testGUIskin.customStyles[2].normal.background=xtmp;
                testGUIskin.customStyles[3].normal.background=ytmp;
                break;
            case 3:
                testGUIskin.customStyles[3].normal.background=xtmp;
                testGUIskin.customStyles[4].normal.background=ytmp;
                break;
            case 4:
                testGUIskin.customStyles[4].normal.background=xtmp;
                testGUIskin.customStyles[5].normal.background=ytmp;
                break;
            }
            yield return new WaitForSeconds(yaudio.clip.length);
        }
        testGUIskin.customStyles[5].normal.background=xtmp;
        Destroy(yaudio);
    }

    IEnumerator PlaySingleSound(int whx)
    {
        AudioSource yaudio = gameObject.AddComponent<AudioSource>();
        string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
        yaudio.clip = (AudioClip)Resources.Load("voices/"+soundFile);
        yaudio.Play();
        yield return new WaitForSeconds(yaudio.clip.length);
        Destroy(yaudio);
    }

    /// <summary>
    /// Resets styles 2-5 to the background saved from style 2, whatever row is lit.
    /// </summary>
    void rePaintBtn(){
        for (int j = 2; j <= 5; j++)
        {
            testGUIskin.customStyles[j].normal.background = xtmp;
        }			
    }
}
