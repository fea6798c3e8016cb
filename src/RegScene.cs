/*
 * Shows a registration form whose four fields are bound to pubvar statics. When the submit button
 * is pressed it checks the input and posts it, together with swCode, to pubvar.saveRegURL. Every
 * check and each network stage reports through pubvar.myMsg, which OnGUI draws in red. Two other
 * buttons clear the first and last fields and then either open pubvar.ChatAddr or load MainScene.
 */
using UnityEngine;
using System.Collections;

//scene logic for registration scene

public class RegScene : MonoBehaviour
{
    public GUISkin testGUIskin;
    public string stringOfKeyin;

    pubvar xxx = new pubvar();
 
    GUIStyle guiStyle = new GUIStyle(); 
    GUIStyle guiStyle2 = new GUIStyle();
    GUIStyle guiStyle3 = new GUIStyle();

    string swCode;

    void Start()
    {
	xxx.AdjScale();
	pubvar.myMsg = pubvar.StrTable[78];
    }

    void OnApplicationQuit()
    {
        Application.CancelQuit();
    }
    void Awake ()
    {
    }

    void OnGUI()
    {
        GUIUtility.ScaleAroundPivot (pubvar.scale,pubvar.pivotPoint);

        GUI.skin = testGUIskin;

	guiStyle.fontSize = 36;
	guiStyle.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect(5, 5, pubvar.myScreenW, 40), pubvar.StrTable[77], guiStyle);

        guiStyle.alignment = TextAnchor.MiddleRight;
	
  	GUI.Label(new Rect(5,50,120,50), pubvar.StrTable[73], guiStyle);
	GUI.Label(new Rect(5,105,120,50), pubvar.StrTable[74], guiStyle);
	GUI.Label(new Rect(5,160,120,50), pubvar.StrTable[75], guiStyle);
	GUI.Label(new Rect(5,215,120,50), pubvar.StrTable[76], guiStyle);
        guiStyle2 = GUI.skin.textField;
        guiStyle2.fontSize   = 36;
	guiStyle2.alignment = TextAnchor.MiddleLeft;
	// Each field returns its edited text every frame; storing it back in pubvar keeps the input
	// across frames and across scene loads.
	pubvar.atxt1 = GUI.TextField(new Rect(125,50, pubvar.myScreenW-10 - 120,50),  pubvar.atxt1, guiStyle2);
	pubvar.stringOfEmail = GUI.TextField(new Rect(125,105, pubvar.myScreenW-10 - 120,50),  pubvar.stringOfEmail, guiStyle2);
	// Input is masked with '*' and limited to 40 characters.
	pubvar.stringOfPwd = GUI.PasswordField(new Rect(125,160, pubvar.myScreenW-10 - 120,50), pubvar.stringOfPwd, '*', 40, guiStyle2);
	pubvar.atxt2 = GUI.TextField(new Rect(125,215, pubvar.myScreenW-10 - 120,50),  pubvar.atxt2, guiStyle2);

        guiStyle.fontSize = 28;
        guiStyle.wordWrap = true;
	guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.normal.textColor = Color.red; 
	GUI.Label(new Rect(0, 280, pubvar.myScreenW, 120), pubvar.myMsg, guiStyle);
        guiStyle.normal.textColor = pubvar.mycolor6;

        guiStyle3 = GUI.skin.button;
        guiStyle3.fontSize   = 32;
        guiStyle3.alignment = TextAnchor.MiddleCenter;

	if( GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2, 515, pubvar.myScreenW/3*2+5,120),pubvar.StrTable[85], guiStyle3))
	{
	   pubvar.atxt1 = string.Empty;
	   pubvar.atxt2 = string.Empty;

	   Application.OpenURL(pubvar.ChatAddr);
	}


	if( GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2, 640, pubvar.myScreenW/3, 120), pubvar.StrTable[0], guiStyle3))
	{
	   pubvar.atxt1 = string.Empty;
	   pubvar.atxt2 = string.Empty;
	   Application.LoadLevel ("MainScene");
	}

	if( GUI.Button(new Rect((pubvar.myScreenW-(2*pubvar.myScreenW/3+5))/2+pubvar.myScreenW/3+5, 640, pubvar.myScreenW/3, 120), pubvar.StrTable[79], guiStyle3))
	{
	  // The checks run in order and each overwrites myMsg, so only the last failing one is shown;
	  // an empty name plus a bad email shows the email message.
	  pubvar.myMsg = string.Empty;
	  float myfloat;
	  // Needs at least 10 characters that parse as a float, e.g. "1234567890" passes and "12345"
	  // fails.
	  if(pubvar.atxt1.Length <10 || !float.TryParse(pubvar.atxt1,out myfloat))
	  {
		  pubvar.myMsg = pubvar.StrTable[73] + pubvar.StrTable[86];
	  }
	  if(pubvar.atxt2.Length ==0)
	  {
		  pubvar.myMsg= pubvar.StrTable[76] + pubvar.StrTable[80];
	  }
          if( pubvar.stringOfEmail == string.Empty || pubvar.stringOfPwd == string.Empty 
          || pubvar.stringOfEmail.Contains(" ") || !pubvar.stringOfEmail.Contains(".")  
          || pubvar.stringOfEmail.IndexOf("@")<=0  || pubvar.stringOfEmail.Contains(".@") 
	  || pubvar.stringOfEmail.Contains("@."))
	  {
	      pubvar.myMsg = pubvar.StrTable[6];
	  }
          if(pubvar.stringOfPwd.Length == 0)
	  {
		  pubvar.myMsg = pubvar.StrTable[75]+ pubvar.StrTable[80];
	  }
	  

	  // Only an empty myMsg, meaning every check passed, saves the email locally and sends the
	  // form.
	  if(pubvar.myMsg == string.Empty)
	  {
	       PlayerPrefs.SetString ("PlayerEmail",  pubvar.stringOfEmail);

	       swCode = string.Empty;
	       // Builds 30 characters: positions authBit-1 and authBit get authCode[0] and all others
	       // get '0'; with authBit 5, only positions 4 and 5 differ.
	       for(int i=1;i<=30;i++)
	       {
		       if( i == pubvar.authBit || i == pubvar.authBit-1)
		       {
	                  swCode = swCode + pubvar.authCode[0];
		       }
		       else
		       {
	                  swCode = swCode + "0";
		       }
	       }
	       StartCoroutine(SaveRegToDB());
	  }
	}
    }


    IEnumerator SaveRegToDB()
    {
        WWWForm form = new WWWForm(); //here you create a new form connection
	form.AddField("permit_ID",  pubvar.atxt1);  
        form.AddField("xname",  pubvar.atxt2);   
        form.AddField("xpasswd",  pubvar.stringOfPwd); 
        form.AddField("xemail",  pubvar.stringOfEmail);
        form.AddField("swIDcode",  swCode); 

        WWW www = new WWW(pubvar.saveRegURL, form);
	// Shown while the request is pending.
	pubvar.myMsg = pubvar.StrTable[7];

        yield return www;

	if (www.error != null)
        {
               pubvar.myMsg = pubvar.StrTable[71];
        }
        else
        {
          string tmp = www.text;

	  // A reply starting with '-' shows StrTable[82]; any other reply shows StrTable[81].
	  if(tmp[0] != '-')
	  {
               pubvar.myMsg = pubvar.StrTable[81];
	  }
	  else
	  {
               pubvar.myMsg = pubvar.StrTable[82];
	  }
        }
    }
}
