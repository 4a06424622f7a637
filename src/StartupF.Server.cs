/*
 * Fetches race, runner and tip data from a server at startup and stores it in shared arrays.
 * Requests are built as fields joined by RunV.gSep, ended with RunV.gInd, and sent through
 * NetF.NetConnect. DataArrived checks the network state, retries a failed send, and once a reply
 * carrying the terminator is in, TCPSocketProcess reads its tag and routes it to
 * Result_getRaceInfo or getSystemTip. Result_getRaceInfo parses the reply over several frames and
 * then either sends the next request or finishes the download. The methods share lLastSendData,
 * lConnectionTrial, gDataArrived, NetF.gNetReceiveStr and the scratch array RunV.gGDArr.
 */
using UnityEngine;
using System.Collections;

public partial class StartupF : MonoBehaviour
{

	/// <summary>
	/// Sends the main J02F request and arms the retry state that DataArrived uses;
	/// Result_getRaceInfo calls it again for each race whose flag asks for runner data.
	/// </summary>
	public virtual void  getDataFromServer (){
		
		string lSendData;
		
		
		// Field order matters: tag, version, platform code, device id, last stored start number
		// and publish date, race counter, then the gInd terminator that the reply parsing also
		// looks for.
		lSendData = "J02F" + RunV.gSep;
		lSendData = lSendData + gVersion + RunV.gSep;
		
		// gDevice and gIOSDevice pick the platform code; any gDevice value outside 1 to 4 sends
		// "P", the same as 3.
		if (PubF.gDevice == 1) {
			if (PubF.gIOSDevice) {
				lSendData = lSendData + "I1" + RunV.gSep;
			} else {
				lSendData = lSendData + "A1" + RunV.gSep;
			}
		} else if (PubF.gDevice == 2) {
			if (PubF.gIOSDevice) {
				lSendData = lSendData + "I2" + RunV.gSep;
			} else {
				lSendData = lSendData + "A2" + RunV.gSep;
			}
		} else if (PubF.gDevice == 3) {
			lSendData = lSendData + "P" + RunV.gSep;
		} else if (PubF.gDevice == 4) {
			lSendData = lSendData + "W" + RunV.gSep;
		} else {
			lSendData = lSendData + "P" + RunV.gSep;
		}
		
		lSendData = lSendData + SystemInfo.deviceModel + "/" + SystemInfo.deviceUniqueIdentifier + RunV.gSep;
						
		// When lgetAllData is set, the stored number and date are sent empty in place of the
		// values from the last finished download.
		if (lgetAllData == true) {
			lSendData = lSendData + string.Empty + RunV.gSep;
			lSendData = lSendData + string.Empty + RunV.gSep;
		} else {
			lSendData = lSendData + gOldStrNo + RunV.gSep;
			lSendData = lSendData + gOldStrPubDate +  RunV.gSep;
		}
		// lDownloadRacNo is 0 on the first request and rises as Result_getRaceInfo walks the
		// per-race flags.
		lSendData = lSendData + lDownloadRacNo + RunV.gSep;
		lSendData = lSendData + RunV.gInd;	

		// The full request is kept so DataArrived can resend it unchanged, and the trial count
		// restarts for every new request.
		lLastSendData = lSendData;
		lConnectionTrial = 0;
		Debug.Log("Login Process Connecting" + gDefaultIPAddress + "/" + lPortNo.ToString ());
		NetF.NetConnect (gDefaultIPAddress, lPortNo, lSendData,6);	
		// gDataArrived is set while a reply is awaited; every ending path in this file sets it
		// back to false.
		gDataArrived = true;
	
	}		
	
	/// <summary>
	/// Takes the next tip number off the front of lDownloadTipNoStr and requests it with J03.
	/// Callers only reach this when that list is not empty. For example, a list of 2 and 5 sends
	/// tip 2 and leaves only 5 queued.
	/// </summary>
	public virtual void  getSystemTipFromServer (){
	
		string lSendData = "";

		// As used throughout, getData puts the text before the first separator in gGDArr[0] and
		// the rest in gGDArr[1], so each pair of lines consumes one field.
		RunV.gGDArr = PubF.getData(lDownloadTipNoStr,RunV.gSep);
		lDownloadTipNoStr = RunV.gGDArr[1];
		lDownloadTipNo = (int)PubF.Val(RunV.gGDArr[0]);
		lDownloadCurTipNo++;	
		
		lSendData = "J03" + RunV.gSep;

		lSendData = lSendData + PubF.CStr(lDownloadTipNo) + RunV.gSep;
		// The stored update time for this tip goes with the request; tip numbers enter the list
		// only when they are below the length of gSysTipUpdateDateTime, so this index stays in
		// range.
		lSendData = lSendData + gSysTipUpdateDateTime[lDownloadTipNo] + RunV.gSep;
		lSendData = lSendData + RunV.gInd;	
		
		lLastSendData = lSendData;
		lConnectionTrial = 0;
   		Debug.Log("System Tip Process Connecting - " + lDownloadTipNo.ToString ());
		// Tip requests go to gIPAddress1, which the J02 reply sets, rather than to
		// gDefaultIPAddress.
		NetF.NetConnect (gIPAddress1, lPortNo, lSendData,6);
		gDataArrived = true;
	
	}	
	
	

	
	/// <summary>
	/// Reacts to the current NetF state: it retries on a network error, and hands a finished reply
	/// to TCPSocketProcess only once the terminator has arrived.
	/// </summary>
	public virtual void   DataArrived (){
		
		string lSendData = "";

		if (NetF.gNetError > 0) {
			lConnectionTrial ++;
			Debug.Log ("Trail:" + lConnectionTrial.ToString());
			// lConnectionTrial starts at 0 per request, so the first and second failures resend
			// lLastSendData, and the third gives up: three attempts in all.
			if (lConnectionTrial < 3) {
				NetF.NetConnect (NetF.gNetIP, lPortNo, lLastSendData,6);
				gDataArrived = true;
			} else {
				// Error codes 3 and 31 also wipe starter info and show message 2; any other code
				// shows message 1 and leaves stored info alone.
				if (NetF.gNetError == 3 || NetF.gNetError == 31) {
					gDataArrived = false;
					ClearStarterInfo();
					gStartupScreen = 4;					
					lMsgNo = 2;
				} else {				
					gDataArrived = false;
					gStartupScreen = 4;
					lMsgNo = 1;
				}
			}
		} else if (NetF.gNetStatus == 0 && NetF.gNetFinish) {
			// A finished reply without the terminator is not processed on this call.
			if (PubF.inStr (NetF.gNetReceiveStr, RunV.gInd) > 0) {
				TCPSocketProcess();
			}	
		} 

	}

	/// <summary>
	/// Strips the terminator and everything after it, then splits off the leading tag and
	/// dispatches on it; an unknown tag or a missing terminator gives the same screen 4 and message
	/// 2 failure.
	/// </summary>
	public virtual void  TCPSocketProcess (){
		
		if (PubF.inStr (NetF.gNetReceiveStr, RunV.gInd) > 0) {
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr,RunV.gInd);
			NetF.gNetReceiveStr = RunV.gGDArr[0];
			// After this split, NetF.gNetReceiveStr holds only the body after the tag, which is
			// what the handlers receive.
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr,RunV.gSep);
			NetF.gNetReceiveStr = RunV.gGDArr[1];
			string lProcessNo = RunV.gGDArr[0];
			
			if (lProcessNo == "J02") {
				// Runs as a coroutine because parsing yields between races and runners to spread
				// work across frames.
				StartCoroutine(Result_getRaceInfo(NetF.gNetReceiveStr));
			} else if (lProcessNo == "J03") {
				getSystemTip(NetF.gNetReceiveStr);
			} else {
				Debug.Log ("Error 1");
				gDataArrived = false;
				ClearStarterInfo();
				gStartupScreen = 4;					
				lMsgNo = 2;
			}
		} else {
			Debug.Log ("Error 2");
			gDataArrived = false;
			ClearStarterInfo();
			gStartupScreen = 4;					
			lMsgNo = 2;
		}

	}			


	
	
	/// <summary>
	/// Parses a J02 reply. It reads header fields, server addresses and tip update times, then a
	/// status code. "E", "S", "U" and "V" end the download in different ways. Any other code is
	/// followed by an info type: 0 carries the race list, and 1 to lDownloadMaxRace carries runners
	/// for that race. Both then continue through the per-race flag walk at the end.
	/// </summary>
	public virtual IEnumerator  Result_getRaceInfo (string lData){
		
		int x=0 , y=0;
		int lRacNo = 0, lUpdateHorse = 0, lCount=0, lRunNo=0, lStrNo=0, lNo=0;
		string lUpdateDateTime = null;
		
		// Cleared first so the end-date messages stay empty unless an "S" reply supplies them.
		gEndDateEMsg = string.Empty;
		gEndDateCMsg = string.Empty;
		
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		gENew = RunV.gGDArr[0];
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		gCNew = PubF.gUTF8ToStr(RunV.gGDArr[0]);
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		gIPAddress1 = RunV.gGDArr[0];
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		gIPAddress2 = RunV.gGDArr[0];
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		gIPAddress3 = RunV.gGDArr[0];

		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		// Each tip entry has a number and an update time. A tip is queued only if its number is
		// positive and its time differs from the stored one; the stored time is compared here, not
		// changed. For example, with two entries where tip 1 has number 7 and a new time, and tip
		// 2 has number 0, only 1 is queued.
		lCount = (int)PubF.Val(RunV.gGDArr[0]);
		if (lCount > 0) {
			lDownloadTipNoStr = string.Empty;
			lDownloadNoofTipNo = 0;
			lDownloadCurTipNo = 0;
			x = 1;
			while ( x <= lCount) {
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				long lTipStrNo = (long)PubF.Val(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				lUpdateDateTime = RunV.gGDArr[0];	
				
				// Entries past either array's length are read, so the field position stays
				// aligned, but they are not stored.
				if (x < gSysTipStrNo.Length && x < gSysTipUpdateDateTime.Length) {
					gSysTipStrNo[x] = lTipStrNo;
					if (gSysTipStrNo[x] > 0 && lUpdateDateTime != gSysTipUpdateDateTime[x]) {
						lDownloadTipNoStr = lDownloadTipNoStr + PubF.CStr(x) + RunV.gSep;
						lDownloadNoofTipNo ++;
					}
				}
				
				x ++;
			}
		}

		// This status field follows the tip list; the branches below set gStartupScreen, and "E"
		// wipes starter info.
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		string lErr = RunV.gGDArr[0];
		if (lErr == "E") {	
			gDataArrived = false;
			ClearStarterInfo();
			gStartupScreen = 4;					
			lMsgNo = 2;
		} else if (lErr == "S") {
			// "S" carries two end-date messages; starter info is cleared and then saved before the
			// startup screen is set to 1.
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];
			gEndDateEMsg = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];
			gEndDateCMsg = PubF.gUTF8ToStr(RunV.gGDArr[0]);
			
			ClearStarterInfo();
			SaveStarterInfo();
			gDataArrived = false;
			gStartupScreen = 1;
		} else if (lErr == "U") {	
			// "U" skips race data and goes straight to any queued tips.
			gDataArrived = false;
			if (lDownloadTipNoStr == string.Empty) {
				gStartupScreen = 1;
			} else {
				getSystemTipFromServer();
			}
		} else if (lErr == "V") {
			// "V" carries a download link and shows message 5 on screen 4.
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];
			lDownloadLink = RunV.gGDArr[0];
			
			gDataArrived = false;
			gStartupScreen = 4;					
			lMsgNo = 5;
		} else {
			// The info type decides whether the rest of the reply is a race list or one race's
			// runners.
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];
			double lInfoType = PubF.Val(RunV.gGDArr[0]);

			if (lInfoType == 0) {		// Update Race
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				double lCurServer = PubF.Val(RunV.gGDArr[0]);
				
				if (gDevelopmentMode == true) {
					lPortNo = 2001;	// Development
				} else {
					// Outside development mode, later requests use port 11000 plus the server
					// number, e.g. server 3 gives port 11003.
					lPortNo = (int)(11000 + lCurServer);
				}
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lStrNo = (int)PubF.Val(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrDate = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrEngVenue = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrChiVenue =  PubF.gUTF8ToStr(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrEngTrack = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrChiTrack = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrEngCourse = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrChiCourse = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrRaceStr = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				gStrPubDate = RunV.gGDArr[0];
				
				
				lClearRecord = false;
				
				// A new start number means the stored meeting is replaced: horse info is wiped,
				// and lClearRecord tells later steps to clear races and runners the new data does
				// not cover.
				if (lStrNo != gStrNo) {
					lClearRecord = true;
					
					ClearAllHorseInfo();
	

					gStrNo = lStrNo;
				}
				
				// Runs after gStrDate has been read in this reply.
				getDateofWeek();
			
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lCount = (int)PubF.Val(RunV.gGDArr[0]);
				
				x = 1;
				while ( x <= lCount) {
				   	RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
				   	lRacNo = (int)PubF.Val(RunV.gGDArr[0]);
					// A race number outside 1 to lDownloadMaxRace stops the loop and leaves the
					// rest of that entry unread, so the text handed to the flag walk then begins
					// inside that entry.
					if (lRacNo < 1 || lRacNo > lDownloadMaxRace) {
						break;
					}
					gSRacNo[lRacNo] = lRacNo;
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacStrNo[lRacNo] = (int)PubF.Val(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacClass[lRacNo] = RunV.gGDArr[0];
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacEClass[lRacNo] = RunV.gGDArr[0];
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacCClass[lRacNo] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacDistance[lRacNo] = (int)PubF.Val(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacETrack[lRacNo] = RunV.gGDArr[0];
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacCTrack[lRacNo] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacMinPoint[lRacNo] = (int)PubF.Val(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacMaxPoint[lRacNo] = (int)PubF.Val(RunV.gGDArr[0]);
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacDate[lRacNo] = RunV.gGDArr[0];
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacTime[lRacNo] = RunV.gGDArr[0];
					
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					gSRacPubDate[lRacNo] = RunV.gGDArr[0];

					// Each race is saved as soon as it is parsed, then the coroutine yields one
					// frame.
					SaveRaceInfo(lRacNo);
					
					yield return null;

				    x++;
				}		
			
				if (lClearRecord == true) {
					// Clears the races after the last one received, e.g. lCount 8 clears from 9 up
					// to gSRacStrNo.Length - 1; the Max keeps the start at 1 when the count is 0
					// or negative.
					x = Mathf.Max(lCount + 1, 1);
					while ( x < gSRacStrNo.Length) {
						ClearRace(x);
						yield return null;
						x++;
					}
				}	
				
				PrefsSave();
				
				// What remains of the reply is a list of per-race flags, read one per race by the
				// walk at the end of this method.
				lDownloadRacNoStr = lData;
				
				// gNoofRace feeds the progress bar below.
				gNoofRace = CheckNoofRace();
			} else {			// Update Horse
				
				// lClearRecord is not set in this branch, so it keeps the value from the race-list
				// reply of the same download.
				if (lInfoType >= 1 && lInfoType <= lDownloadMaxRace) {
					
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];
					   	lCount = (int)PubF.Val(RunV.gGDArr[0]);
					   	
					   	x = 1;
					   	while (x <= lCount) {
						   	RunV.gGDArr = PubF.getData(lData,RunV.gSep);
							lData = RunV.gGDArr[1];
						   	lRunNo = (int)PubF.Val(RunV.gGDArr[0]);
							
							RunV.gGDArr = PubF.getData(lData,RunV.gSep);
							lData = RunV.gGDArr[1];
						   	lStrNo = (int)PubF.Val(RunV.gGDArr[0]);
							
							RunV.gGDArr = PubF.getData(lData,RunV.gSep);
							lData = RunV.gGDArr[1];
						   	lRacNo = (int)PubF.Val(RunV.gGDArr[0]);
						   	
						   	// Only runner numbers 1 to 14 in a valid race are stored; anything
						   	// else stops the runner loop with the remaining fields unread.
						   	if (lRacNo >=1 && lRacNo <= lDownloadMaxRace && lRunNo >= 1 && lRunNo <= 14) {
								   	gSRunNo[lRacNo,lRunNo] = lRunNo;
								   	gSRunStrNo[lRacNo,lRunNo] = lStrNo;
								   	gSRunRacNo[lRacNo,lRunNo] = lRacNo;
								   	
						   			Debug.Log (lRacNo.ToString () + "/" + lRunNo.ToString () + "--" + gSRunHorEName[lRacNo,lRunNo]);
								   	
								   	RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSHorNo[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunHorEName[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunHorCName[lRacNo,lRunNo] =  PubF.gUTF8ToStr(RunV.gGDArr[0]);
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunJockeyCode[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunJockeyEName[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunJockeyCName[lRacNo,lRunNo] =  PubF.gUTF8ToStr(RunV.gGDArr[0]);
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunJockeyGrade[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunJockeyRM1[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunJockeyRM2[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunJockeyRM3[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunJockeyRM4[lRacNo,lRunNo] = lNo;
									
									// The yield splits one runner's fields over two frames; all
									// fields are read before the save calls below.
									yield return null;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunDraw[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunHandWeight[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunLessWeight[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunRating[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunScratch[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunStarting[lRacNo,lRunNo] = lNo;
						
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunBRunningMethod[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunFirst400Pos[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunLast400Ver[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunGoodGreenDistance[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunGoodDirtDistance[lRacNo,lRunNo] = RunV.gGDArr[0];
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunGreen[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunDirt[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunRain[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunHR[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunHair[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunBodyStyle[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunBodyColour0[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunBodyColour1[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunBodyColour2[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunSleeveStyle[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunSleeveColour0[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunSleeveColour1[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunSleeveColour2[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunCapStyle[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunCapColour0[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunCapColour1[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									lNo = (int)PubF.Val(RunV.gGDArr[0]);
									gSRunCapColour2[lRacNo,lRunNo] = lNo;
									
									RunV.gGDArr = PubF.getData(lData,RunV.gSep);
									lData = RunV.gGDArr[1];
									gSRunPubdate[lRacNo,lRunNo] = RunV.gGDArr[0];
									
						
									// When the meeting changed, the runner's values in these five
									// arrays are reset to 0 instead of being kept from the old
									// meeting.
									if (lClearRecord == true) {
										gSRunAbility1[lRacNo,lRunNo] = 0;
										gSRunCondition1[lRacNo,lRunNo] = 0;
										gSRunMinDistance1[lRacNo,lRunNo] = 0;
										gSRunMaxDistance1[lRacNo,lRunNo] = 0;
										gSRunRunningMethod1[lRacNo,lRunNo] = 0;

									}
									
									Debug.Log ("Clear System Tips Result=" + lRacNo.ToString () + "--" + lCount.ToString ());
									// Each stored runner triggers ten SaveResultToSysTipStr and
									// ten SaveResultToUserInputStr calls for its race, passing
									// true, before user input and runner info are saved.
									y = 1;
									while ( y <= 10) {
										RaceCard.SaveResultToSysTipStr (y, lRacNo, 0, 0, 0, true);
										y++;
									}
						
									y = 1;
									while ( y <= 10) {
										RaceCard.SaveResultToUserInputStr (y, lRacNo, 0, 0, 0, true);
										y++;
									}
									
									SaveUserInput (lRacNo);
									
									SaveRunnerInfo(lRacNo,lRunNo);
									
									yield return null;
								   
						   	} else {
						   		break;
						   	}

						   	x++;
					   	}	
					   	
						// Clears runner slots after the last one received, up to 14, in the race
						// named by the info type.
						if (lClearRecord == true) {
							x = Mathf.Max(lCount + 1, 1);
							while (x <= 14) {
								ClearRunner((int)lInfoType,x);
								yield return null;
								x++;
							}
						}	
						
						PrefsSave();

				} 
			}
				
			// Walks the per-race flags. Each flag moves lDownloadRacNo on by one; a flag of 1
			// sends a request for that race and stops, and the reply comes back into this method
			// through DataArrived. If no flag is 1, the download is finished.
			lUpdateHorse =0;
			while (PubF.inStr (lDownloadRacNoStr, RunV.gSep) > 0) {
				lDownloadRacNo ++;
				gDataArrived = false;
				
				if (gNoofRace > 0) {
					if (lFastDownload == true) {
						// Integer arithmetic puts progress between 40 and 80, e.g. race 3 of 10
						// gives 40 + 120 / 10 = 52.
						lDownloadingBarPer = 40 +(40 * lDownloadRacNo / gNoofRace);
					} else {
						lDownloadingBarPer = 40 + (40 * lDownloadRacNo / gNoofRace);
					}
				}
				
				if (lDownloadingBarPer >= 80) {
					lDownloadingBarPer = 80;
				}
				
				RunV.gGDArr = PubF.getData(lDownloadRacNoStr,RunV.gSep);
				lDownloadRacNoStr = RunV.gGDArr[1];
				lUpdateHorse = (int)PubF.Val(RunV.gGDArr[0]);
				// getDataFromServer sends the updated lDownloadRacNo; lUpdateHorse stays 1, so the
				// finish step below is skipped.
				if (lUpdateHorse == 1) {
					getDataFromServer();
					break;
				} 
				yield return null;
			}
			// Reached when the flag list is empty or every remaining flag was not 1.
			if (lUpdateHorse == 0) {
				SaveStarterInfo();
				Debug.Log ("Finished");
			
				gDataArrived = false;
				lDownloadRacNo = 0;
				
				// The finished start number and publish date become the values that the next
				// request sends, and with lgetAllData false the next request carries them instead
				// of empty fields.
				gOldStrNo = gStrNo;
				gOldStrPubDate = gStrPubDate;
				lgetAllData = false;
				
				// Queued tips are fetched one per J03 request before the startup screen is set to
				// 1.
				if (lDownloadTipNoStr == string.Empty) {
					gStartupScreen = 1;
				} else {
					getSystemTipFromServer();
				}
			}
		}
	}
}
