/*
 * Performs login as a coroutine. It posts the email to two URLs, parsing a comma-separated record
 * from the first and slicing the server date and time out of the second. In mode 2 it first
 * fetches a record for pubvar.atxt1 from getCertURL, and that record adds date, time and usage
 * limits. Results leave only through pubvar statics such as myMsg, LoginSuccessFlag, numOnLine and
 * anaFlag, and a success loads selecttestScene. The class is not a MonoBehaviour, so a component
 * must start LoginToDB, and Unity does not call its Start or Update.
 */
using UnityEngine;
using System.Collections;

public class myLogin {

	public string inputUserName;
	private string DBreturnStr = string.Empty;
	private string DBreturnStr2 = string.Empty;
	private string DBreturnGetCertStr = string.Empty;

	private string deadlinedate = string.Empty;
	private string deadlinetime = string.Empty;

	private string xcertscodeid;
	private string xdateStart;
	private string xdateEnd;
	private string xtimeStart;
	private string xtimeEnd;
	private string xauthCode;
	private int xmaxQty;

	public string[] rntstr;
	public string[] rntCert;

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Both login requests start as soon as the coroutine begins. It waits for the cert request
	/// first, then www, then www2.
	/// </summary>
	public IEnumerator LoginToDB(string username) {

		WWWForm form = new WWWForm();
		form.AddField("email", username);

		WWW www = new WWW(pubvar.LoginURL, form);
		WWW www2 = new WWW(pubvar.LoginURL2, form);

		if (pubvar.xmode == 2) {

			WWWForm form4 = new WWWForm();
			form4.AddField("xcert", pubvar.atxt1);

			WWW www4 = new WWW (pubvar.getCertURL, form4);
			yield return www4;
			DBreturnGetCertStr = www4.text;

			// A reply starting with '-' is treated as an error. Otherwise two characters are cut
			// from each end, the rest is split on commas, and the first and last character of each
			// field except the last two are dropped; for example, "ab" then "cd" wrapped in quotes
			// yield ab and cd.
			if (DBreturnGetCertStr[0] == '-') {
				pubvar.myMsg = pubvar.StrTable[15];
			} else {
				DBreturnGetCertStr = DBreturnGetCertStr.Substring(2, DBreturnGetCertStr.Length - 4);
				rntCert = DBreturnGetCertStr.Split (',');
				for (int i = 0; i < (rntCert.Length-2); i++) {
					rntCert [i] = rntCert [i].Substring (1, rntCert [i].Length - 2);
				}
				xcertscodeid = rntCert [0];
				// Characters 0-3, 5-6 and 8-9 are joined, so a dash-separated date becomes eight
				// digits that compare correctly as strings.
				xdateStart = rntCert [1].Substring (0, 4) + rntCert [1].Substring (5, 2) + rntCert [1].Substring (8, 2);
				xdateEnd = rntCert [2].Substring (0, 4) + rntCert [2].Substring (5, 2) + rntCert [2].Substring (8, 2);
				xtimeStart = rntCert [3];
				xtimeEnd = rntCert [4];
				xauthCode = rntCert [5];
				xmaxQty = int.Parse (rntCert [6]);
				pubvar.xusedQty = int.Parse (rntCert [7]);
			}
		}



		yield return www;
		if(www.error!=null){
			pubvar.myMsg = pubvar.StrTable[71];
		}
		yield return www2;
		DBreturnStr = www.text;
		DBreturnStr2 = www2.text;
		// The server date is the first eight characters. Characters 9-14 are joined in pairs with
		// colons, so time checks against xtimeStart and xtimeEnd are string comparisons.
		pubvar.myServerDate = DBreturnStr2.Substring(0, 8);
		pubvar.myServerTime = DBreturnStr2.Substring(9, 2) + ":" + DBreturnStr2.Substring(11, 2) + ":" + DBreturnStr2.Substring(13, 2);


		// An error reply whose second character is '5' gets StrTable[16]; any other error reply
		// gets StrTable[15].
		if (DBreturnStr[0] == '-') {
			if (DBreturnStr[1] == '5'){
				pubvar.myMsg = pubvar.StrTable[16];
			} else {
				pubvar.myMsg = pubvar.StrTable[15];
			}
		} else {
			DBreturnStr = DBreturnStr.Substring(2, DBreturnStr.Length - 4);
			rntstr = DBreturnStr.Split (',');
			for (int i = 0; i < rntstr.Length; i++) {
				rntstr [i] = rntstr [i].Substring (1, rntstr [i].Length - 2);
			}
			// Fields are read by fixed position: 1 is the password, 2 the deadline date, 3 the
			// online count, 4 a 30-character code string, 5 the checksum, and 7 and 9 the permit
			// id and user name.
			pubvar.myPermit_ID   = rntstr[7];
			pubvar.myUserName    = rntstr[9];

			if (pubvar.atxt1 != string.Empty && pubvar.xmode == 0){
				rntstr[4] = "000000000000000000000000000000";
			}

			if (rntstr[1] == pubvar.stringOfPwd) {
				pubvar.myMsg = pubvar.StrTable[18];

				// Later reads index up to character 29, so any other length stops the login with
				// StrTable[154].
				if (rntstr[4].Length != 30) {
					pubvar.myMsg = pubvar.StrTable[154];
					yield break;
				}

				if (pubvar.xmode == 2){
					// Each failed check zeroes xauthCode, clears atxt1 and drops to mode 1. When
					// several checks fail, the last one's message is the one that stays.
					if (string.Compare(pubvar.myServerDate, xdateStart) < 0 || string.Compare(xdateEnd, pubvar.myServerDate) < 0 ) {
						pubvar.myMsg = pubvar.StrTable[19]+xdateStart+"~"+xdateEnd+".";
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode = 1;
					}

					if (string.Compare(pubvar.myServerTime, xtimeStart) < 0 || string.Compare(xtimeEnd, pubvar.myServerTime) < 0 ) {
						pubvar.myMsg = pubvar.StrTable[20]+xtimeStart+"~"+xtimeEnd+".";
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode = 1;
					}

					if (xmaxQty <= pubvar.xusedQty) {
						pubvar.myMsg = pubvar.StrTable[21]+xmaxQty+pubvar.StrTable[22];
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode = 1;
					}

					// The cert's code string replaces the user's, even when it was zeroed above;
					// the usage count is increased only in pubvar.
					rntstr[4] = xauthCode;
					pubvar.xusedQty = pubvar.xusedQty+1;
				}


				deadlinedate = rntstr[2].Substring(0,4) + rntstr[2].Substring(5,2) + rntstr[2].Substring(8,2);
				deadlinetime = DBreturnStr2.Substring(9,6);

				if (pubvar.xmode == 2){
					deadlinedate = xdateEnd;
				}
				// Eight-digit date strings compare in calendar order, so a deadline equal to the
				// server date still passes.
				if (string.Compare(DBreturnStr2.Substring(0,8), deadlinedate) <= 0){
					if (pubvar.xmode != 1){
						pubvar.myMsg = pubvar.StrTable[23];
					}
						// The selected character is at the 1-based position authBit; tmp2 is
						// character 27 and tmp3 is character 0.
						string tmp1 = rntstr[4].Substring(pubvar.authBit-1,1);

						string tmp2 = rntstr[4].Substring(27,1);

						string tmp3 = rntstr[4].Substring(0,1);

						pubvar.PKAuth = rntstr[4].Substring(29,1);
						pubvar.checksum = int.Parse(rntstr[5]);



						if (tmp1.Contains(pubvar.authCode[0]) || tmp1.Contains(pubvar.authCode[1]) || tmp1.Contains(pubvar.authCode[2]) || tmp1.Contains(pubvar.authCode[3])){
							pubvar.myMsg = pubvar.StrTable[24];
							// A non-numeric count becomes 8, which fails the below-5 test unless
							// tmp2 is "z". A count of "3" passes, becomes 4 and completes the
							// login.
							if (!(int.TryParse(rntstr[3], out pubvar.numOnLine))) {
								pubvar.numOnLine = 8;
							}
							if (pubvar.numOnLine < 5 || tmp2.Contains("z")){
								pubvar.numOnLine = pubvar.numOnLine + 1;
								pubvar.myMsg = pubvar.StrTable[25]+ pubvar.myUserName;

								pubvar.LoginSuccessFlag = 1;
								if (tmp3 != "8"){
									pubvar.anaFlag = false;
								} else {
									pubvar.anaFlag = true;
								}
								Application.LoadLevel("selecttestScene");
							} else {
								pubvar.myMsg = pubvar.StrTable[26];
							}
						} else if (pubvar.xmode != 2) {
							if (tmp1 == "0"){
								pubvar.myMsg = pubvar.StrTable[27];
							} else {
								pubvar.myMsg = pubvar.StrTable[28];
							}
						}

				} else {
					pubvar.myMsg = pubvar.StrTable[29];
				}


			} else {
				pubvar.myMsg = pubvar.StrTable[30];
			}
		}
	}

}
