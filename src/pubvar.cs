public partial class pubvar{
   /// <summary>
   /// Version label kept as a plain string; nothing in this class parses or compares it.
   /// </summary>
   public static string VerStr=  "Ver.20201130";



   public static string myTitle="第一個千字表(小學)英文";
   public static string myTitle2="3RRR";   
   /// <summary>
   /// Length of every array inside mydic and mydic2. C# runs static initializers in textual order,
   /// so myint must stay above those fields or they would be built with length 0.
   /// </summary>
   public static int myint=909;
   /// <summary>
   /// Word count kept separately from myint, so it does not size any array declared here.
   /// </summary>
   public static int TotalNumVoc=1082; 
   public static int myGrade=4; 
   
   //授權變數(開始)
   public static int authBit=4;
   /// <summary>
   /// Default code with the same four-entry length as the Android, Windows and Mac variants, so any
   /// index valid in one is valid in all of them.
   /// </summary>
   public static string[] authCode = new string []{"z","z","z","z"}; //授權碼
   public static string[] authCodeAnd= new string[]{"a","a","m","z"}; //授權碼 for Android
   public static string[] authCodeWin= new string[]{"A","A","m","z"}; //授權碼 for Win
   public static string[] authCodeMac= new string[]{"1","1","m","z"}; //授權碼 for Mac
   /// <summary>
   /// Starts at 0 on every launch, because it is a static field with no saved value.
   /// </summary>
   public static int checksum=0;
   //授權變數(結束)   
      


   //學習考試項目(開始)
   public static int NumRanks=4;   
   /// <summary>
   /// Entry 0 is empty, so the grade titles sit at indices 1 to NumRanks (1 to 4); index 4 gives
   /// "國小六".
   /// </summary>
   public static string[] RanktestTitles = new string []
   {"",
     "國小三","國小四","國小五","國小六"
   };
   
   /// <summary>
   /// Seven entries: index 0 is the PK test and 1 to 6 are the numbered tests. toggleTxt, timeLimit
   /// and the columns of oxs use the same 0 to 6 indexing. The color tags are Unity rich-text
   /// markup.
   /// </summary>
   public static string[] testTitles= new string[]
     {"PK測驗",
     "測驗1:<color=#ff0000>看</color>中文,<color=#ff00ff>輸入</color>英文"
     ,"測驗2:<color=#ff0000>看</color>英文,<color=#ff00ff>選</color>中文"    
     ,"測驗3:<color=#ff0000>聽</color>英文發音,<color=#ff00ff>選</color>中文"
     ,"測驗4:<color=#ff0000>聽</color>英文發音,<color=#ff00ff>選</color>英文"
     ,"測驗5:<color=#ff0000>看</color>中文,<color=#ff00ff>選</color>英文發音"
     ,"測驗6:<color=#ff0000>看</color>英文,<color=#ff00ff>選</color>英文發音"
     };
   //學習考試項目(結束)  
   



   
   public static string myBrandNm="<color=#3366ff>示範市</color><color=#ff0000>示例學校</color><color=#ff00ff>-</color><color=#800000>英語字彙王</color>";
   public static string myCmpNm="示例科技有限公司";
   /// <summary>
   /// The \n splits the greeting across two lines wherever the string is displayed.
   /// </summary>
   public static string myMsg = "歡迎光臨『單詞快充』測評系統!\n可快速測量出您認識多少單詞量?";

   /// <summary>
   /// UI text addressed only by position; the trailing numbers record each index. Inserting or
   /// removing an entry shifts every later index, so new text must be appended before the final
   /// empty entry. Several entries are fragments meant to be joined. For example, 37 to 40 give
   /// "對:" + count + "題  錯:" + count + "題  第" + n + "題". Likewise 133 and 134 wrap a title and a
   /// count.
   /// </summary>
   public static string[] StrTable=new string[]
   { 
    "返回"                                                                                   // 0
   , "本測驗餘時:"                                                                          // 1
   , "本測驗耗時:"                                                                          // 2
   , "認證碼:"                                                                              // 3
   , "監考員帳號:"                                                                          // 4
   , "考生身份證末5碼:"                                                                     // 5
   , "Email或Password不可是空的、不可包含空格(spae)、Email必須包含@與句點(.)"               // 6
   , "連接中，請稍候..."  // 7
   , "Login"  // 8
   , "Quit"  // 9
   , "公司網站" // 10
   , "您已經輸入認證碼，表示是正式檢測，您還必須輸入「監考員帳號」與您自己的「身份證末5碼」。" // 11
   , "您輸入的「認證碼」不是15碼，必須輸入「剛好15碼」，或您輸入的「身份證末5碼」不是5碼，必須輸入「剛好5碼」。"  // 12
   , "您輸入的認證碼錯誤。"// 13
   , "認證碼有問題。"// 14
   , "網路或server回應錯誤，請確認網路是連通的。"// 15
   , "查無此Email帳號，請確認Email正確後，再次按Login鈕。"// 16
   , "Logout成功，為確保網路回應成功，\n請等候5秒後，再次按【離開】鈕。" // 17
   , "密碼正確。" // 18   
   , "認證碼已經超出授權期間：\n"// 19
   , "現在不能使用，因為認證碼授權使用的時段是："// 20
   , "認證碼的授權數量是"// 21
   , "，目前已經額滿了。"// 22

   , "授權日期有效。"// 23
   , "授權碼OK。"// 24
   , "歡迎"// 25
   , "已經重複登入，必須由公司處理後，才能使用，請與公司連絡。"// 26
   
   
   , "您的帳號還沒有開通授權使用此軟體。"// 27
   , "您的帳號開通授權不是此軟體，是其他軟體。"// 28
   , "授權日期已經過期，請與公司連絡。"// 29
   , "密碼不正確。"// 30
   , "請選取<color=red>測驗</color>與<color=red>單詞範圍</color>"  //31
   , "OK"  //32
   , "離開"  //33
   , "題目:"  //34//----------------------------------
   , "答題區("  //35
   , "送出此答案"  //36
   , "對:"  //37
   , "題  錯:"  //38
   , "題  第"  //39
   , "題"  //40
   , "停止測驗"  //41
   , "下一測驗"  //42
   , "看成績"  //43
   , "查答案請選取測驗"  //44
   , "題目:第"  //45
   , "只看答錯的"  //46
   , "本題"  //47
   , "答對。"  //48
   , "答錯。"  //49
   , "答案是:"  //50
   , "您的回答是:"  //51
   , "上一題"  //52
   , "已經是第1題"  //53
   , "下一題"  //54
   , "已是最後一題"  //55
   , "測驗:["  //56
   , "測評系統"  //57
   , "\n測驗"  //58
   , "成績:"  //59
   , "，使用時間:"  //60
   , "沒做完100題，成績:0，使用時間:"  //61
   
   
   
   , "沒有選取。" //62
   , "\n總成績:" //63
   , "\n總使用時間:" //64
   , "總成績" //65
   , "查答案" //66
   , "離開本畫面成績將清除。\n"// 67
   , "成績上傳失敗!請先確認網路正常連網，然後按下【再上傳成績】鈕，若登入後台\n發現成績未成功上傳時，請監考員協助將儲存於電腦桌面的成績畫面檔案留存備查。\n(檔名：科目+日期+考生名+時間)" // 68
   , "成績上傳成功!" // 69
   , "，估計單詞量:" //70
   , "網路有點慢、或沒連網，請再按一次Login後，等5秒試試看。" //71
   , "免費試用"// 72
   , "手機號:"// 73
   , "Email:"// 74
   , "密碼:"// 75
   , "姓名:"// 76
   , "請輸入下列資料"// 77
   , "完成註冊可獲得免費三天試用。"// 78
   , "註冊"// 79
   , "不可是空的"// 80
   , "註冊成功，已經同時開通[相同等級]的[測評]與[學評]系統，請開始使用本系統"// 81
   
   , "註冊失敗，可能是手機號、email已經有人註冊過，請更正後，重新註冊。"// 82
   , "說明書"// 83
   , "教學影片"// 84
   , "加公司的LINE"// 85
   , "必須全部是數字，且至少10個數字。" // 86
   , "題"// 87
   , "網路有點慢、或沒連網，造成連網失敗。"// 88
   , "還剩:"// 89
   , "用了:"// 90
   , "您機器上的[已學單詞總數+已刪除單詞數]="// 91
   , ",與後台的數值不同，請將此畫面截圖下來，傳給公司，為您解決此問題。"  // 92
   , "找不到學習紀錄檔案"// 93
   , "。若是第一次使用，請執行初始化。"// 94
 ,"天後複習" //95
 ,"維護功能" //96
 ,"初始化" //97
 ,"備份學習資料" //98
 ,"備份完成!" //99
 ,"還原學習資料" //100
 ,"沒有備份資料，無法還原!" //101
 ,"還原完成!" //102
 ,"題，成績:0" //103
 ,"您確定要初始化嗎?" //104
 ,"確定初始化" //105
 ,"初始化完成!" //106
 ,"刪除1K單詞表" //107
 ,"1K單詞表已經刪除!" //108
 ,"恢復所有刪除單詞" //109
 
 ,"已經恢復所有刪除單詞!" //110
 ,"數量:" //111
 ,"產生已學詞數" //112
 ,"您設定的數值不合理，不可大於" //113
 ,"完成產生已學詞數!" //114
 ,"聽音速讀" //115
 ,"刪掉這詞" //116
 ,"上一詞"  //117
 ,"第一詞"  //118
 ,"下一詞"  //119
 ,"最後一詞"  //120
 ,"測驗"  //121
 ,"學新詞彙"  //122
 ,"智慧複習"  //123
 ,"已經無新詞彙"  //124
 ,"無需複習" //125
 , "已學數量:" //126	 
 , "需複習量:" //127
 , "已刪除量:" //128
 , "每批數量:" //129
 , "調出已經刪掉的詞" //130
 , "維護" //131
 , "學習場" //132
 , "答題區(" //133
 , "),題數:" //134
 , ",練習次數:" //135
 , "練習結束，請進行測驗。" //136
 , "答錯，請重新輸入。" //137
 , "Logout失敗，請確認網路是連通的，再次按離開鈕。" //138
 , "秒數:" //139
 , ">>" //140
 , "保存密碼" //141
 , "送出此答案" //142
 , "本測驗結束，返回最後一題畫面後，\n請按「下一測驗」或「看成績」鈕進入下一項測驗。" //143
 
 , "看答案" //144
 , "請看答案!" //145
 , "第" //146
 , ",連" //147 
 , "題無人錯" //148   
 , "請作答!" //149 
 , "請停止作答!" //150 
 , "長度=" //151 
 , "" //152 
 , "" //153  
 , "授權碼長度不足，請將此畫面截圖下來，傳給公司，為您解決此問題。" //154   
 , "您確定放棄本次所有成績不上傳嗎？任何一項選取的測驗沒有完成100題的測驗時，視為非正式測驗，成績將不會上傳。" //155   
 , "是" //156   
 , "否" //157    
 , "請先於上方答題區按一下，再開始輸入英文詞彙，\n作答完成後按「送出此答案」鈕、或按下鍵盤的Enter鍵。\n按下F10鍵可唸出聲音。" //158   
 , "再上傳成績" //159   
 , "通過" //160   
 , "<color=red>未通過</color>" //161   
 , "<color=red>恭喜您通過" //162    
 , "拼寫(Spelling)" //163   
 , "能力檢測!!" //164   
 , "請儘速與本檢定各區服務代表聯繫繳費申請證書。</color>" //165   
 , "分(滿分100分)" //166   
 , "分(滿分600分)" //167   
 , "返回選擇畫面後，將無法再查看本次測驗的作答內容，您確定要結束本功能嗎?" //168   
 , "沒有選做" //169   
 , "分數" //170   
 , "雷達圖" //171   
 , "長條圖" //172  
 , ""
   };  
   


   /// <summary>
   /// Block size for mypick and the source of numWdLearn. mypick allocates 6 × 101 = 606 slots per
   /// array, which fits six blocks of 101.
   /// </summary>
   public static int mypicknum=101;
   public static int xitem=0;   
   /// <summary>
   /// The explicit size 6+1 must equal the seven initializer values, or the declaration does not
   /// compile.
   /// </summary>
   public static bool[] toggleTxt =new bool[6+1]{true,true,true,true,true,true,true};
   public static bool[] RanktoggleTxt =new bool[]{true,true,true,true,true,true};
   /// <summary>
   /// Nine parallel arrays of myint (909) elements each: three int, five string and one bool. An
   /// index refers to the same word across all nine arrays.
   /// </summary>
   public static dicwords mydic = new dicwords( new int[myint] ,new int[myint] ,new int[myint] ,new string[myint] ,new string[myint] ,new string[myint] ,new string[myint] , new string[myint] ,new bool[myint]);
   /// <summary>
   /// Built the same way as mydic but with its own nine arrays, so writes to one never show in the
   /// other.
   /// </summary>
   public static dicwords mydic2 = new dicwords( new int[myint] ,new int[myint] ,new int[myint] ,new string[myint] ,new string[myint] ,new string[myint] ,new string[myint] , new string[myint] ,new bool[myint]);
   /// <summary>
   /// Twelve parallel arrays, each 6 × mypicknum = 606 long.
   /// </summary>
   public static pickeditems mypick = new pickeditems(new int[6*mypicknum],new int[6*mypicknum],new bool[6*mypicknum],new string[6*mypicknum],new int[6*mypicknum],new string[6*mypicknum],new int[6*mypicknum],new string[6*mypicknum],new int[6*mypicknum],new string[6*mypicknum],new int[6*mypicknum],new string[6*mypicknum]);
   /// <summary>
   /// The six entries start as -1 at both ends and 0 in between.
   /// </summary>
   public static int[] myoptions=new int[]{-1,0,0,0,0,-1};
   /// <summary>
   /// Three rows by seven columns; the column index follows the 0 to 6 test indexing of testTitles.
   /// </summary>
   public static int[,] oxs=new int[3,6+1];
   public static float timeRemaining = 0;
   /// <summary>
   /// Indexed like testTitles. Entry 0 is 0, entry 1 is 1200, and entries 2 to 6 are 600 each.
   /// </summary>
   public static float[] timeLimit=new float[]{0,1200f,600f,600f,600f,600f,600f};
   public static bool xEnd = false;
   public static bool anaFlag = false;
   public static int anaSelectItem = 0;
   /// <summary>
   /// Both server date and time stay empty until code assigns them.
   /// </summary>
   public static string myServerDate = "";
   public static string myServerTime = "";
   public static string myUserName = "";
   public static string stringOfEmail = "";
   public static string stringOfPwd="";
   public static string atxt1="";
   public static string atxt2="";
   public static string atxt3="";
   public static int xmode=0;
   public static string myPermit_ID = "";
   public static int numOnLine ;
   /// <summary>
   /// Held as an int rather than a bool, so it can carry more than two states; it starts at 0.
   /// </summary>
   public static int LoginSuccessFlag = 0;
   public static int xusedQty;
       public static int myScreenW;
      /// <summary>
      /// Unity Vector2 is a struct, so scale and pivotPoint start as (0,0) rather than null.
      /// </summary>
      public static UnityEngine.Vector2 scale;
      public static  UnityEngine.Vector2 pivotPoint;

   
   /// <summary>
   /// Three dialog flags, all false at type initialization.
   /// </summary>
   public static  bool MyMsgBox = false;
   public static bool MyYNdiag = false;
   public static bool MyYesBtn = false;
   /// <summary>
   /// Evaluated once at type initialization as 101 − 1 = 100. Changing mypicknum afterwards does
   /// not update it.
   /// </summary>
   public static int numWdLearn=mypicknum-1;//要學的新詞數量 
   public static string PKAuth;
   /// <summary>
   /// Six flags, all false by default.
   /// </summary>
   public static bool[] MydoWindow = new bool[6];
   /// <summary>
   /// A 1024 × 768 pair, which is a 4:3 ratio.
   /// </summary>
   public static float baseW=1024;
   public static float baseH=768;
   public static string xtarget;
   public static string xoopt1;
   public static string xoopt2;
   public static string xoopt3;
   public static string xoopt4;
   /// <summary>
   /// Six separate int fields, each 0 until assigned.
   /// </summary>
   public static int LastScrt1;
   public static int LastScrt2;
   public static int LastScrt3;
   public static int LastScrt4;
   public static int LastScrt5;
   public static int LastScrt6;
   public static string LastScrSpt; 
   /// <summary>
   /// Seven slots, the same count as the tests in testTitles.
   /// </summary>
   public static int[] grphScores=new int[7];
   public static bool ScoreAlreadySent=false;
   /// <summary>
   /// Every endpoint string below is built by concatenating this value during type initialization.
   /// Reassigning serverBaseAddr later leaves those already-built URLs unchanged.
   /// </summary>
   public static string serverBaseAddr="http://www.vocab-server.example";
   /// <summary>
   /// No initializer in this class reads this field.
   /// </summary>
   public static string serverBaseAddrSC="http://www.vocab-server.example";
   public static string serverAddr = serverBaseAddr+"/VQScore010";
   public static string LoginURL = serverBaseAddr+"/testing/loginget3rd.php";
   public static string LoginURL2 = serverBaseAddr+"/VQScore/getdatetime.php";  
   public static string LogoutURL= serverBaseAddr+"/testing/loginOnline.php";

   public static string getCertURL = serverBaseAddr+"/testing/getCertData.php";  
   public static string saveCertURL = serverBaseAddr+"/testing/saveCertData.php";  




   /// <summary>
   /// Color32 takes byte channels from 0 to 255 and converts implicitly to Color's 0 to 1 floats.
   /// Alpha 255 makes each of these six colors fully opaque.
   /// </summary>
   public static UnityEngine.Color myBlue = new UnityEngine.Color32(  7 , 84, 112, 255);   
   public static UnityEngine.Color mycolor2 = new UnityEngine.Color32( 1 , 121, 209, 255); 
   public static UnityEngine.Color mycolor3 = new UnityEngine.Color32( 2 , 2 , 2 , 255);   
   public static UnityEngine.Color mycolor4 = new UnityEngine.Color32( 82 , 82 , 82 , 255); 
   public static UnityEngine.Color mycolor5 = new UnityEngine.Color32( 163 , 54 , 0 , 255);   
   public static UnityEngine.Color mycolor6 = new UnityEngine.Color32( 7 , 7 , 7 , 255); 
         
   /// <summary>
   /// The six textures stay null until code assigns them.
   /// </summary>
   public static UnityEngine.Texture2D aa1;
   public static UnityEngine.Texture2D aa2;
   public static UnityEngine.Texture2D aa3;
   public static UnityEngine.Texture2D aa4;
   public static UnityEngine.Texture2D aa5;
   public static UnityEngine.Texture2D aa6;
   /// <summary>
   /// Starts at 0, unlike myGrade, which starts at 4.
   /// </summary>
   public static int InitGrade;
   
   //以下為官網
   public static string WebStoreAddr="http://docs.example/DownLoad/udisk-010-UserManual.pdf";
   /// <summary>
   /// A fixed external address, not built from serverBaseAddr.
   /// </summary>
   public static string WebVideoAddr="https://www.youtube.com/results?search_query=vocabulary+tutorial";
   public static string ChatAddr="http://line.me/ti/p/YOUR_LINE_ID";
   
   /// <summary>
   /// Declared below serverBaseAddr, so its initializer already sees the assigned base value.
   /// </summary>
   public static string SaveScoreURL= serverBaseAddr+"/VQScore/scoresave8.php";

   /// <summary>
   /// Concatenated from serverBaseAddr once, like the other endpoint strings.
   /// </summary>
   public static string saveRegURL = serverBaseAddr+"/testing/AAA-regsave.php";  
   /// <summary>
   /// Starts false at type initialization.
   /// </summary>
   public static   bool WantToLogut=false;
  /// <summary>
  /// A static int, so it is 0 until assigned.
  /// </summary>
  public static int myinttmp;
      
 
}
