using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The helpers of pubvar that every screen calls: layout, the word list and its items, the end of
/// a test, the message windows and the review screens' lines.
/// </summary>
public partial class pubvar{
   private static int section = 0;  // counts the sections (tests) started, for GenItems
   private static HHFtimer xTimer = new HHFtimer();

   public void AdjScale(){
      float s = Screen.height / baseH;
      scale = new Vector2(s, s);
      pivotPoint = new Vector2(0, 0);
      myScreenW = (int)(Screen.width / s);
   }

   public Texture2D MakeTex(int width, int height, Color col){
      Color[] pix = new Color[width * height];
      for (int k = 0; k < pix.Length; k++){
         pix[k] = col;
      }
      Texture2D result = new Texture2D(width, height);
      result.SetPixels(pix);
      result.Apply();
      return result;
   }

   // True when s is not a usable e-mail: empty, a space, no dot, no "@" after the first character,
   // or a dot beside the "@".
   public bool chkEmail(string s){
      return s == string.Empty || s.Contains(" ") || !s.Contains(".") || s.IndexOf("@") <= 0
          || s.Contains(".@") || s.Contains("@.");
   }

   public IEnumerator LoginOnline(string n){
      WWWForm form = new WWWForm();
      form.AddField("email", stringOfEmail);
      form.AddField("numOnLine", n);
      WWW www = new WWW(LogoutURL, form);
      yield return www;
      if (www.error != null){
         WantToLogut = false;
         myMsg = StrTable[138];
      }
   }

   // Reads Resources/words.txt (rank, English, Chinese, sound file; tab-separated) into mydic.
   static void LoadWords(){
      TextAsset words = Resources.Load("words") as TextAsset;
      int k = 0;
      foreach (string ln in words.text.Split('\n')){
         string[] col = ln.Trim('\r').Split('\t');
         if (col.Length < 4 || k >= myint) continue;
         mydic.wid[k] = k + 1;
         mydic.rank[k] = int.Parse(col[0]);
         mydic.engword[k] = col[1];
         mydic.chnword[k] = col[2];
         mydic.fn[k] = col[3];
         mydic.ranktitle[k] = RanktestTitles[mydic.rank[k]];
         mydic.line[k] = ln;
         mydic.isPhrase[k] = col[1].Contains(" ");
         k++;
      }
   }

   // The next item of the running section into myoptions: [0] the word asked, [1]-[4] the options,
   // [5] the position of the right one. False once the section has had numWdLearn items.
   public bool GenItems(bool onlyTarget){
      if (mydic.wid[0] == 0){
         LoadWords();
      }
      xitem++;
      if (xitem > numWdLearn){
         return false;
      }
      if (xitem == 1){
         section++;
      }
      List<int> fresh = new List<int>();
      List<int> ranked = new List<int>();
      int count = 0;
      for (; count < myint && mydic.wid[count] != 0; count++){
         if (RanktoggleTxt[mydic.rank[count]]){
            ranked.Add(count);
            if (mydic.askedIn[count] != section) fresh.Add(count);
         }
      }
      List<int> pool = (fresh.Count > 0) ? fresh : ranked;
      int w = pool[Random.Range(0, pool.Count)];
      mydic.askedIn[w] = section;
      myoptions[0] = w;
      if (onlyTarget){
         for (int p = 1; p <= 4; p++) myoptions[p] = w;
         myoptions[5] = 1;
         return true;
      }
      int right = Random.Range(1, 5);
      List<int> used = new List<int>{ w };
      for (int p = 1; p <= 4; p++){
         int other = w;
         while (p != right && used.Contains(other)){
            other = Random.Range(0, count);
         }
         used.Add(other);
         myoptions[p] = other;
      }
      myoptions[5] = right;
      return true;
   }

   public void EndofTestX(int t){
      oxs[2, t] = (int)Mathf.Clamp(timeLimit[t] - timeRemaining, 0, timeLimit[t]);
      myMsg = StrTable[143];
      ResetAllmyWin(5);
   }

   public string CngBtnTxt(int t){
      if (!xEnd){
         return StrTable[41];
      }
      for (int k = t + 1; k <= 6; k++){
         if (toggleTxt[k]) return StrTable[42];
      }
      return StrTable[43];
   }

   // Once the test has ended, or its stop is confirmed: to the next chosen test, else the scores.
   public void JmpNxtTstScn(int t, GUIStyle style){
      if (!xEnd && !MyYesBtn){
         return;
      }
      if (!xEnd){
         xEnd = true;
         EndofTestX(t);
      }
      MyYNdiag = false;
      MyYesBtn = false;
      for (int k = t + 1; k <= 6; k++){
         if (toggleTxt[k]){
            Application.LoadLevel("t" + k + "Scene");
            return;
         }
      }
      Application.LoadLevel("FinalScoreScene");
   }

   public void myDrawYNWin(){
      GUI.Box(new Rect(myScreenW / 6, 200, 2 * myScreenW / 3, 300), myMsg);
      if (GUI.Button(new Rect(myScreenW / 6 + 20, 380, myScreenW / 3 - 30, 100), StrTable[156])){
         MyYesBtn = true;
      }
      if (GUI.Button(new Rect(myScreenW / 2 + 10, 380, myScreenW / 3 - 30, 100), StrTable[157])){
         MyYNdiag = false;
      }
   }

   public void ResetAllmyWin(int k){
      myCloseWin();
      MydoWindow[k] = true;
   }

   public void myCloseWin(){
      for (int k = 0; k < MydoWindow.Length; k++){
         MydoWindow[k] = false;
      }
   }

   // Draws the open window: [0] the item enlarged, [1]-[4] an option enlarged, [5] myMsg.
   public void myDrawWin(){
      string[] texts = { xtarget, xoopt1, xoopt2, xoopt3, xoopt4, myMsg };
      for (int k = 0; k < MydoWindow.Length; k++){
         if (!MydoWindow[k]) continue;
         GUIStyle big = new GUIStyle();
         big.fontSize = 72;
         big.wordWrap = true;
         big.alignment = TextAnchor.MiddleCenter;
         GUI.Box(new Rect(20, 100, myScreenW - 40, 500), "");
         GUI.Label(new Rect(40, 120, myScreenW - 80, 340), texts[k], big);
         if (GUI.Button(new Rect(myScreenW / 2 - 100, 480, 200, 100), StrTable[32])){
            myCloseWin();
         }
      }
   }

   public void showRightWrong(int x, int y, int t, GUIStyle style){
      GUI.Label(new Rect(x, y, myScreenW / 2, 50), StrTable[37] + oxs[0, t] + StrTable[38] + oxs[1, t] + StrTable[39] + xitem + StrTable[40], style);
      GUI.Label(new Rect(x + myScreenW / 2, y, myScreenW / 2, 50), StrTable[1] + xTimer.timeStr(timeRemaining), style);
      myDrawWin();
   }

   public static int dynamicfontsize(string s){
      int n = (s == null) ? 0 : s.Length;
      if (n <= 6) return 64;
      if (n <= 12) return 48;
      if (n <= 24) return 36;
      return 28;
   }

   public static void TheXitem(int x, int y, GUIStyle style){
      GUI.Label(new Rect(x, y, myScreenW / 2, 50), StrTable[45] + xitem + StrTable[40], style);
   }

   // Whether item i was answered right, the right answer (test 1: the word; else its position) and
   // the answer given.
   public static void rightAndwrong(int x, int y, int t, int i, GUIStyle style){
      string answer = mydic.engword[mypick.pwid[i]];
      if (t != 1){
         int[][] nums = { mypick.myopt1num, mypick.myopt2num, mypick.myopt3num, mypick.myopt4num };
         for (int p = 0; p < 4; p++){
            if (nums[p][i] == mypick.pwid[i]) answer = (p + 1).ToString();
         }
      }
      GUI.Label(new Rect(x, y, myScreenW, 40), StrTable[47] + (mypick.rightwrong[i] ? StrTable[48] : StrTable[49])
         + StrTable[50] + answer + StrTable[51] + mypick.youranswer[i], style);
   }

   // With errOnly, puts xitem one step short of the nearest wrong answer in direction dir, so the
   // caller's own step lands on it; with none there, xitem stays.
   public void moveNxtPre(int dir, bool errOnly, int xbase){
      if (!errOnly){
         return;
      }
      for (int k = xitem + dir; k >= 1 && k <= numWdLearn; k += dir){
         if (mypick.youranswer[k + xbase] != null && !mypick.rightwrong[k + xbase]){
            xitem = k - dir;
            return;
         }
      }
   }

   public static void cal_grphData(){
      for (int k = 1; k <= 6; k++){
         grphScores[k] = toggleTxt[k] ? oxs[0, k] : 0;
      }
   }

   public string pathForDocumentsFile(string filename){
      return Path.Combine(Application.persistentDataPath, filename);
   }
}
