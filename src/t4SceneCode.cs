/*
 * Runs a timed spelling quiz: each item plays a word's recording and offers four written
 * spellings, one true and the rest misspellings made by swapping a letter through faketable. Start
 * resets this test's counters and asks the shared pubvar state for the first item. X4test turns
 * pubvar.myoptions into four labels and records the item, and modifyoxs scores a pick, records it,
 * then builds the next item or ends the test. genfakewords, getLongestWord and addPrePost make the
 * distractors and share rntstr, whichrnt and xxflag between calls, while OnGUI turns clicks and
 * number keys into answers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class t4SceneCode : MonoBehaviour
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
    private int testnum=4;
    /// <summary>
    /// Computed once when the component is created, from pubvar.mypicknum at that moment; each item
    /// of this test is stored at mypick index xitem + xitembase, e.g. 27 + xitem when mypicknum is
    /// 10.
    /// </summary>
    private int xitembase=3*(pubvar.mypicknum-1);
    public bool xxflag=false;
    /// <summary>
    /// Pieces of a multi-word target, filled by getLongestWord; genfakewords appends a space to all
    /// but the last so addPrePost can rejoin them.
    /// </summary>
    public string[] rntstr;
    /// <summary>
    /// Index in rntstr of the word whose misspellings stand in for it; stays -1 if every piece is
    /// empty.
    /// </summary>
    public int whichrnt;
    GUIStyle guiStyle = new GUIStyle();     //create a new variable 
    GUIStyle guiStyle2 = new GUIStyle();     //create a new variable 
    GUIStyle guiStyle3 = new GUIStyle();     //create a new variable 

    /// <summary>
    /// Row is the letter minus 'a'; column 0 is the letter itself and columns 1-3 are the
    /// replacements genfakewords puts in its place, giving three misspellings per letter.
    /// </summary>
    public string[,] faketable = new string[26,4]{{"a","e","i","o"},
    {"b","d","p","g"},
    {"c","k","ch","ci"},
    {"d","t","de","q"},
    {"e","a","i","ea"},
    {"f","v","e","h"},
    {"g","k","i","p"},
    {"h","f","p","n"},
    {"i","a","e","l"},
    {"j","l","i","g"},
    {"k","c","ch","e"},
    {"l","r","ll","rl"},
    {"m","n","mn","nm"},
    {"n","m","mn","nm"},
    {"o","u","d","oa"},
    {"p","b","ph","pr"},
    {"q","d","p","k"},
    {"r","l","er","e"},
    {"s","z","es","se"},
    {"t","d","b","te"},
    {"u","ue","ur","ir"},
    {"v","f","vr","ve"},
    {"w","u","wr","wh"},
    {"x","s","eks","aks"},
    {"y","i","j","ry"},
    {"z","s","zr","zl"},};

    /// <summary>
    /// genfakewords writes at most slots 0-8; slot 9 stays empty unless it gets the fallback word.
    /// </summary>
    public string[] fakestr = {string.Empty,string.Empty,string.Empty, string.Empty, string.Empty, 
                  string.Empty, string.Empty,string.Empty,string.Empty,string.Empty};
    public string[] selectedfakestr = {string.Empty,string.Empty,string.Empty};
    /// <summary>
    /// Counters and xEnd are reset before the first item is generated, and timeRemaining is set
    /// only after that item is built; modifyoxs only ever increments rows 0 and 1 of oxs.
    /// </summary>
    void Start()
    {
        pubvar.myScreenW= Screen.width;
        xxx.AdjScale();
        pubvar.xitem=0;		
        pubvar.oxs[0,testnum]=0;
        pubvar.oxs[1,testnum]=0;
        pubvar.oxs[2,testnum]=0;
        pubvar.xEnd=false;
        if (xxx.GenItems(false))
        {
            X4test();
        }
        pubvar.timeRemaining = pubvar.timeLimit[testnum];
        pubvar.MyMsgBox = true;
    }

    void OnApplicationQuit(){
        Application.CancelQuit();
    }	

    void Update()
    {		
        // The xEnd check makes EndofTestX run once, whether the timer or the last answer ends the
        // test first.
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

        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.fontSize = 36;
        GUI.Label(new Rect(0, 0, pubvar.myScreenW, 40), pubvar.testTitles[4], guiStyle);
        guiStyle.fontSize = 32;

        Event e = Event.current;
        if (GUI.Button(new Rect(pubvar.myScreenW/2+5, 660, pubvar.myScreenW/2 - 5, 85), btnTexture) ||
            (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)){
            StartCoroutine( PlaySingleSound(0));
        }

        if (GUI.Button(new Rect((pubvar.myScreenW-130), 170, 120, 85),btn2Texture,testGUIskin.customStyles[6])){
            xxx.ResetAllmyWin(1);
        }
        if (GUI.Button(new Rect((pubvar.myScreenW-130), 260, 120, 85),btn2Texture,testGUIskin.customStyles[6])){
            xxx.ResetAllmyWin(2);
        }	
        if (GUI.Button(new Rect((pubvar.myScreenW-130), 350, 120, 85),btn2Texture,testGUIskin.customStyles[6])){
            xxx.ResetAllmyWin(3);
        }
        if (GUI.Button(new Rect((pubvar.myScreenW-130), 440, 120, 85),btn2Texture,testGUIskin.customStyles[6])){
            xxx.ResetAllmyWin(4);
        }
		
        guiStyle.fontSize = 36;
        // GUI.skin.button is assigned by reference, so this changes the skin's own button style;
        // guiStyle2 below is the same object and switches it to centered text, which is why left
        // alignment is set again on every pass.
        guiStyle3 = GUI.skin.button;
        guiStyle3.fontSize = 36;
        guiStyle3.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(0, 170, 20, 85), "1", guiStyle);
        // A click or the 1 key (main row or keypad) submits option 1, and answers are ignored once
        // xEnd is set; rows 2-4 follow the same pattern.
        if (GUI.Button(new Rect(25, 170, (pubvar.myScreenW-180), 85), pubvar.xoopt1,guiStyle3) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 || 
                                             e.keyCode == KeyCode.Keypad1))){
            if (!pubvar.xEnd)
            {
                modifyoxs (testnum, 1, pubvar.xoopt1);
            }
        }

        GUI.Label(new Rect(0, 260, 20, 85), "2", guiStyle);
        if (GUI.Button(new Rect(25, 260, (pubvar.myScreenW-180), 85), pubvar.xoopt2,guiStyle3) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 || 
                                             e.keyCode == KeyCode.Keypad2))){
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 2, pubvar.xoopt2);
            }
        }

        GUI.Label(new Rect(0, 350, 20, 85), "3", guiStyle);
        if (GUI.Button(new Rect(25, 350, (pubvar.myScreenW-180), 85), pubvar.xoopt3,guiStyle3) ||
            (e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 || 
                                             e.keyCode == KeyCode.Keypad3))){
            if (!pubvar.xEnd)
            {
                modifyoxs(testnum, 3, pubvar.xoopt3);
            }
        }
								


        GUI.Label(new Rect(0, 440, 20, 85), "4", guiStyle);
        if (GUI.Button(new Rect(25, 440, (pubvar.myScreenW-180), 85), pubvar.xoopt4,guiStyle3) ||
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
        guiStyle2.alignment = TextAnchor.MiddleCenter;

        // The first click while the test runs raises the yes/no dialog flag; JmpNxtTstScn is
        // called on every click either way.
        if (GUI.Button (new Rect (5, 660, pubvar.myScreenW/2 - 5, 85), xxx.CngBtnTxt(testnum),guiStyle2)) {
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
    /// Builds one item: myoptions[0] is the target word, 1-4 are the words behind the four slots
    /// and 5 goes into mypick.tx. A slot equal to the target shows the true spelling; every other
    /// slot takes the next distractor, so whx counts the slots filled with fakes. The item is then
    /// recorded and the target's recording played.
    /// </summary>
    void X4test(){
        int whx=0;
        pubvar.xoopt1=string.Empty;
        pubvar.xoopt2 = string.Empty;
        pubvar.xoopt3 = string.Empty;
        pubvar.xoopt4 = string.Empty;
        pubvar.xtarget=pubvar.mydic.engword[pubvar.myoptions[0]];
        genfakewords(pubvar.xtarget);
        if(pubvar.myoptions[1]==pubvar.myoptions[0]){
            pubvar.xoopt1=pubvar.xtarget;
        }else{
            pubvar.xoopt1 = selectedfakestr[whx++];
        }
        if (pubvar.myoptions[2] == pubvar.myoptions[0])
        {
            pubvar.xoopt2 = pubvar.xtarget;
        }else{
            pubvar.xoopt2 = selectedfakestr[whx++];
        }

        if (pubvar.myoptions[3] == pubvar.myoptions[0])
        {
            pubvar.xoopt3 = pubvar.xtarget;
        }else{
            pubvar.xoopt3 = selectedfakestr[whx++];
        }

        if (pubvar.myoptions[4] == pubvar.myoptions[0])
        {
            pubvar.xoopt4 = pubvar.xtarget;
        }else{
            pubvar.xoopt4 = selectedfakestr[whx++];
        }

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
        StartCoroutine( PlaySingleSound(0));
    }

    /// <summary>
    /// Scores choice x1 (1-4) for test tt: right when myoptions[x1] equals myoptions[0]. Example:
    /// myoptions {7, 3, 7, 9, 12} and key 2 give oxs[0,tt]++ and youranswer "2". Destroying every
    /// AudioSource first silences any clip still playing, since each PlaySingleSound adds its own
    /// source.
    /// </summary>
    void modifyoxs(int tt,int x1,string y1){
        int xitemx=pubvar.xitem+xitembase;
        StopAllCoroutines();
        foreach (AudioSource a in GetComponents<AudioSource>()) Destroy(a);
        if (pubvar.myoptions[0] == pubvar.myoptions[x1])
        {
            pubvar.oxs[0, tt]++;
            pubvar.mypick.rightwrong[xitemx] = true;
        }else{
            pubvar.oxs[1,tt]++;
            pubvar.mypick.rightwrong[xitemx] = false;
        }
        pubvar.mypick.youranswer[xitemx] = x1.ToString();

        // xEnd is set before EndofTestX so Update will not end the test a second time.
        if (xxx.GenItems(false))
        {
            X4test();
        }else{
            pubvar.xEnd = true;
            xxx.EndofTestX(tt);
        }
    }
    /// <summary>
    /// Plays the clip for myoptions[whx] from Resources/voices on a new AudioSource and removes it
    /// after the clip's length; if the coroutine is stopped early, modifyoxs destroys the source
    /// instead.
    /// </summary>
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
    /// Replaces one letter at a time with each of its three faketable alternatives, left to right,
    /// over at most three letters; other characters add nothing. Example: "dog" gives tog, deog,
    /// qog, dug, ddg, doag, dok, doi, dop in fakestr[0..8]. For a phrase only the longest word is
    /// altered.
    /// </summary>
    void genfakewords(string org){
        string orgx=string.Empty;
        int kk=0;
        for (int i = 0; i <= 9; i++)  // clear
        {
            fakestr[i] = string.Empty;
        }
        xxflag=false;
        if(org.Contains(" "))
        {
            orgx=getLongestWord(org);  
            xxflag=true;
        } else {
            orgx=org;
        }

        int blen=orgx.Length;
        int icnt=0;
        for (int i = 0; i < blen; i++)
        {
            kk = orgx[i];
            if (kk <= 'z' && kk >= 'a')  //lower case
            {
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'a',1] + orgx.Substring (i + 1, blen-i-1);
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'a',2] + orgx.Substring (i + 1, blen-i-1);
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'a',3] + orgx.Substring (i + 1, blen-i-1);
            }
            if (kk <= 'Z' && kk >= 'A')  //upper case
            {
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'A', 1].ToUpper()+ orgx.Substring (i + 1, blen-i-1);
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'A', 2].ToUpper()+ orgx.Substring (i + 1, blen-i-1);
                fakestr[icnt++] = orgx.Substring (0, i) + faketable[kk - 'A', 3].ToUpper()+ orgx.Substring (i + 1, blen-i-1);
            }

            if(icnt>=9){
                break;
            }
        }

        // Restores the spaces Split removed, except after the last piece, so addPrePost can
        // concatenate the parts.
        if(xxflag) {		
            for (int l = 0; l < rntstr.Length-1; l++)
            {
                rntstr[l] = rntstr[l]+" ";
            }
        }

        // Picks come from consecutive slots from a random start; Unity's integer Random.Range
        // excludes its maximum, so the start is 1, 2 or 3 and fakestr[0] is never used. Example
        // for dog starting at 2: qog, dug, ddg.
        icnt=0;
        kk = Random.Range(1,4);
        for (int k = kk; k <= 9; k++)
        {			
            for (int m = 0; m < icnt; m++)			
            {  // to check whether any repeated word existed 
                string mstr = string.Empty;
                if (!xxflag)
                {
                    mstr = fakestr[k];
                } else {
                    mstr = addPrePost(fakestr[k]);
                }
                if ( mstr == selectedfakestr[m])
                { // 如果有重複的單字
                    // Short words leave empty slots that repeat each other, so they are skipped
                    // this way until slot 9.
                    if (k < 9)
                    {
                        k++; // 換下一個字
                        m = -1; // the next candidate is checked against every pick again
                    } else {
                        fakestr[9] = "computer";
                    }
                }
            }

            if (!xxflag)
            {
                selectedfakestr[icnt] = fakestr[k];
            }else{
                selectedfakestr[icnt] = addPrePost(fakestr[k]);
            }
            icnt++;
            if (icnt >= 3)
            {
                break;
            }	
        }
    }

    /// <summary>
    /// Returns the first longest piece and its index in whichrnt; the strict comparison keeps the
    /// earlier word on ties. Example: "ice cream" gives rntstr {ice, cream}, whichrnt 1 and returns
    /// cream.
    /// </summary>
    public string getLongestWord(string inx){
        string txy=string.Empty;
        whichrnt = -1;
        int txtlen=0;

        rntstr= inx.Split(' ');
        for (int i = 0; i < rntstr.Length; i++)
        {
            if (rntstr[i].Length> txtlen)
            {
                txy=rntstr[i];
                txtlen=txy.Length;
                whichrnt = i;
            }
        }
        return txy;		
    }

    /// <summary>
    /// Example: with rntstr {"ice ", "cream"}, whichrnt 1 and inx crem, it returns "ice crem " with
    /// a space after the replaced word.
    /// </summary>
    string addPrePost(string inx){
        string txy=string.Empty;
        for (int i = 0; i < rntstr.Length; i++)
        {
            if (i == whichrnt)
            {
                txy = txy + inx +" ";
            } else {
                txy = txy + rntstr[i];
            }
        }
        return txy;
    }
}
