/*
 * Runs a login screen. Start restores the saved email, password and save-password flag from
 * PlayerPrefs, builds solid-colour textures and picks the platform's code array into
 * pubvar.authCode. OnGUI then redraws every frame, writing typed text straight into pubvar's
 * static fields. The login button saves those values and starts myLogin.LoginToDB as a coroutine
 * on this component. That coroutine reports back only through pubvar.myMsg and other statics,
 * which later OnGUI passes display. Update adds two-finger pinch zoom for the camera on this
 * object.
 */
using UnityEngine;

public class mainscenecode1 : MonoBehaviour {

	public Texture2D gladTexture;
	public Texture2D specIcon;
	public GUISkin testGUIskin;

	public Texture2D p2Texture;
	public Texture2D emailTexture;
	public Texture2D pwdTexture;
	
	/// <summary>
	/// Holds 0 or 1 to mirror the save-password toggle, and is stored under the "SavePwd"
	/// PlayerPrefs key.
	/// </summary>
	private int savePwd;

	/// <summary>
	/// myLogin is a plain object rather than a component, so its coroutine can only run when this
	/// MonoBehaviour starts it.
	/// </summary>
	private myLogin xlogin = new myLogin();
	private pubvar xxx = new pubvar();
	/// <summary>
	/// a1 scales pinch distance into field-of-view change for a perspective camera, and a2 scales
	/// it into orthographic size change.
	/// </summary>
	public float a1 = 0.5f;
	public float a2 = 0.5f;
	
	private GUIStyle guiStyle  = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	private GUIStyle guiStyle3 = new GUIStyle();
	private GUIStyle guiStyle4 = new GUIStyle();

	void Start () {
	
		Input.imeCompositionMode = IMECompositionMode.On;
		Application.runInBackground=true;

		pubvar.myinttmp = pubvar.myint;
		// Screen.width is cached once here, and the OnGUI layout centres on this cached value, so
		// later resolution changes are not picked up.
		pubvar.myScreenW = Screen.width;

		xxx.AdjScale();

		// Must run before any login attempt, because LoginToDB compares a character against the
		// four entries of pubvar.authCode.
		HandleAuthCode();

		// Every scene start resets the mode to 0, which LoginToDB treats as a plain login rather
		// than modes 1 or 2.
		pubvar.xmode = 0;

		// A missing key yields an empty string or 0, so on a first run the fields are blank and
		// the toggle is off.
		pubvar.stringOfEmail = PlayerPrefs.GetString ("PlayerEmail");
		pubvar.stringOfPwd = PlayerPrefs.GetString ("stringOfPwd");
		savePwd = PlayerPrefs.GetInt ("SavePwd");

		pubvar.aa1 = xxx.MakeTex(2, 2, new Color32(200, 200, 200, 255));
		pubvar.aa2 = xxx.MakeTex(2, 2, new Color32(243, 246, 250, 255));
		pubvar.aa3 = xxx.MakeTex(2, 2, new Color32(227, 238, 252, 255));
		pubvar.aa4 = xxx.MakeTex(2, 2, new Color32(236, 230, 222, 255));
		pubvar.aa5 = xxx.MakeTex(2, 2, new Color32(242, 242, 242, 255));
		pubvar.aa6 = xxx.MakeTex(2, 2, new Color(1f, 0.92f, 0.016f, 0.8f));

		guiStyle4.normal.background = pubvar.aa4;
		guiStyle4.hover.background = pubvar.aa5;
		guiStyle4.active.background = pubvar.aa3;
		// contentOffset is a struct, so the modified copy has to be assigned back or the 80-pixel
		// shift is lost.
		Vector2 customOffset = testGUIskin.customStyles[0].contentOffset;
		customOffset.x = 80;
		testGUIskin.customStyles[0].contentOffset = customOffset;

		pubvar.InitGrade = pubvar.myGrade;
		
	}

	void OnApplicationQuit(){
		Application.CancelQuit ();
	}

	void Update () {

		if (Input.touchCount == 2){
			
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
		
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			// If the camera is orthographic...
			if (camera.isOrthoGraphic){
				// ... change the orthographic size based on the change in distance between the touches.
				camera.orthographicSize += deltaMagnitudeDiff * a2;
				
				// Make sure the orthographic size never drops below zero.
				camera.orthographicSize = Mathf.Max(camera.orthographicSize, 0.1f);
			}else {
				// Otherwise change the field of view based on the change in distance between the touches.
				camera.fieldOfView += deltaMagnitudeDiff * a1;
				
				// Clamp the field of view to make sure it's between 0 and 180.
				camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 0.1f, 179.9f);

			}


		}//END Input.touchCount == 2



	}//END Update
	
	void Awake() {
	}

	void OnGUI () {
		// The scaling has to be applied before any draw call, so every Rect below is in layout
		// units and gets scaled by pubvar.scale around pubvar.pivotPoint.
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;

		guiStyle.richText = true;
		guiStyle.fontSize = 100; //change the font size
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect (0, 0, Screen.width, 120), pubvar.myBrandNm, guiStyle); //display a label

		guiStyle.fontSize = 40;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect (0, 100, pubvar.myScreenW, 60), pubvar.myTitle+pubvar.StrTable[57], guiStyle);

		guiStyle.fontSize = 40;
		guiStyle.alignment = TextAnchor.MiddleRight;
		
		GUI.Box (new Rect ((pubvar.myScreenW-700)/2, 152, 700, 126), "");
		GUI.DrawTexture (new Rect ((pubvar.myScreenW-700)/2 + 10, 165, 35, 35), emailTexture);
		// GUIStyle is a reference type, so this points at the skin's own textField style, and the
		// font size and alignment set next change that skin style itself.
		guiStyle2 = GUI.skin.textField;
		guiStyle2.fontSize = 28;
		guiStyle2.alignment = TextAnchor.MiddleLeft;
		pubvar.stringOfEmail = GUI.TextField (new Rect ((pubvar.myScreenW-700)/2 + emailTexture.width + 20,160, 700-emailTexture.width-40, 50), pubvar.stringOfEmail, guiStyle2);

		GUI.DrawTexture (new Rect ((pubvar.myScreenW-700)/2 + 10, 228, 35, 35), pwdTexture);
		pubvar.stringOfPwd = GUI.PasswordField (new Rect ((pubvar.myScreenW-700)/2 + emailTexture.width + 20, 220, 700-emailTexture.width-40, 50), pubvar.stringOfPwd, '*', 40, guiStyle2);

		// The stored int is turned into the toggle's bool and the result is turned back into 0 or
		// 1.
		savePwd = GUI.Toggle (new Rect ((pubvar.myScreenW - 700) / 2 + emailTexture.width + 20, 280, 70, 70), savePwd != 0, pubvar.StrTable[141], testGUIskin.customStyles[0]) ? 1 : 0;

		guiStyle.fontSize = 28;
		guiStyle.wordWrap = true;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.textColor = Color.red;
		GUI.Label (new Rect (0, 320, pubvar.myScreenW, 120), pubvar.myMsg, guiStyle);

		guiStyle.normal.textColor = pubvar.mycolor6;


		guiStyle.alignment = TextAnchor.MiddleRight;
		guiStyle3 = GUI.skin.button;


		guiStyle3.fontSize = 36;
		guiStyle3.alignment = TextAnchor.MiddleCenter;
		if (GUI.Button (new Rect (pubvar.myScreenW / 8, 493, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[72], guiStyle3)) {
			Application.LoadLevel("RegScene");
		}

		if (GUI.Button (new Rect (3 * pubvar.myScreenW / 8, 493, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[83], guiStyle3)) {
			Application.OpenURL(pubvar.WebStoreAddr);
		}
		if (GUI.Button (new Rect (5 * pubvar.myScreenW / 8, 493, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[84], guiStyle3)) {
			Application.OpenURL(pubvar.WebVideoAddr);
		}

		if (GUI.Button (new Rect (5 * pubvar.myScreenW / 8, 618, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[8], guiStyle3)) {
			
			// Clicking login saves the email and toggle state every time; the password is saved
			// only while the toggle is on and is deleted otherwise.
			PlayerPrefs.SetString ("PlayerEmail", pubvar.stringOfEmail);
			PlayerPrefs.SetInt ("SavePwd", savePwd);
			if (savePwd != 0) {
				PlayerPrefs.SetString ("stringOfPwd", pubvar.stringOfPwd);
			} else {
				PlayerPrefs.DeleteKey ("stringOfPwd");
			}

			pubvar.xmode = 0;
			// No request is sent when chkEmail returns true or the password is empty; only the
			// StrTable[6] message appears.
			if (xxx.chkEmail(pubvar.stringOfEmail) || pubvar.stringOfPwd == string.Empty){
				pubvar.myMsg = pubvar.StrTable[6];

			} else {

				pubvar.myMsg = pubvar.StrTable[7];
				// The flag is cleared before the coroutine starts, and LoginToDB sets it to 1 only
				// on success.
				pubvar.LoginSuccessFlag = 0;
				StartCoroutine(xlogin.LoginToDB(pubvar.stringOfEmail));
			}
		}
		if (GUI.Button (new Rect (pubvar.myScreenW / 8, 618, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[9], guiStyle3)) {
			Application.LoadLevel("CopyrightScene");
		}
		if (GUI.Button (new Rect (3 * pubvar.myScreenW / 8, 618, pubvar.myScreenW / 4 - 5, 120), pubvar.StrTable[10], guiStyle3)) {
			Application.OpenURL(pubvar.serverBaseAddr);
		}

		guiStyle.fontSize = 16;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label (new Rect (0, 738, pubvar.myScreenW, 30), pubvar.VerStr, guiStyle);

		// END OnGUI()
	}
	
	/// <summary>
	/// Mobile, Windows and macOS players get a reference to their matching pubvar array. On any
	/// other platform, the first four slots of the array authCode already points to are overwritten
	/// with "z".
	/// </summary>
	void HandleAuthCode() {

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			pubvar.authCode = pubvar.authCodeAnd;
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer) {
			pubvar.authCode = pubvar.authCodeWin;
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXDashboardPlayer) {
			pubvar.authCode = pubvar.authCodeMac;
		} else {
			pubvar.authCode[0] = "z";
			pubvar.authCode[1] = "z";
			pubvar.authCode[2] = "z";
			pubvar.authCode[3] = "z";
		}
		
	}//END HandleAuthCode



}
