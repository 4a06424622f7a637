/*
 * Talks to a server over TCP and turns its text replies into the app's shared state for Facebook
 * tips, the friend list and the version check. A request is a function code followed by fields
 * joined by RunV.gSep and closed by RunV.gInd. It is handed to NetF.NetConnect, and its text and
 * code are kept in lLastSendData and lSendFunc. DataArrived resends on a network error, and once a
 * terminated reply is in, TCPSocketProcess routes it by its leading code to one TCPResult_
 * handler. Each handler peels fields off the front with PubF.getData, writes them into StartupF
 * arrays and clears lDataArrived; failures end in TCPErrorProc.
 */
using System;
using UnityEngine;

public partial class RaceCard : MonoBehaviour 
{

	/// <summary>
	/// Builds a message shaped as C01, sep, version, sep, old number, sep, publish date, then the
	/// terminator, and sends it to gIPAddress2. lConnectionTrial is reset before sending so that
	/// the retry count in DataArrived starts from zero for this request. lDataArrived is set after
	/// the connect call to mark a reply as pending; each handler clears it again.
	/// </summary>
	public virtual void CheckNewVersion()
	{
		string lSendS = "";

		lSendS="C01";
		lSendS=lSendS+RunV.gSep;
		lSendS=lSendS+StartupF.gVersion;
		lSendS=lSendS+RunV.gSep;
		lSendS=lSendS+StartupF.gOldStrNo.ToString();
		lSendS=lSendS+RunV.gSep;
		lSendS=lSendS+StartupF.gOldStrPubDate;
		lSendS=lSendS+RunV.gInd;
		
		Debug.Log("gOldStrNo="+StartupF.gOldStrNo.ToString());
		Debug.Log("gOldStrPubDate="+StartupF.gOldStrPubDate);
		Debug.Log("StartupF.gIPAddress2="+StartupF.gIPAddress2.ToString()); 
		
		// The code is kept apart from the message so that TCPErrorProc can still be told which
		// request failed when the reply is missing or garbled.
		lSendFunc = "C01";
		
		// Stored so that a retry resends exactly the same text.
		lLastSendData = lSendS;
		lConnectionTrial = 0;
		NetF.NetConnect(StartupF.gIPAddress2,lPortNo,lSendS,6); 
		lDataArrived = true;
		
	}
	
	/// <summary>
	/// Takes one of two branches: a network error, or a finished reply with status 0 that contains
	/// the terminator. If neither holds, for example while a reply is still incomplete, nothing
	/// changes, so the method can be called again later.
	/// </summary>
	public virtual void DataArrived()
	{
		
		if(NetF.gNetError > 0)
		{
			// The count rises before the test. The first failure gives 1 and the second gives 2,
			// and both resend. The third gives 3, which goes to TCPErrorProc.
			lConnectionTrial += 1;
			Debug.Log("Trail:" + lConnectionTrial.ToString());
			
			// At most three attempts are made in all. Retries resend the stored request to the
			// address it was last sent to.
			if(lConnectionTrial < 3)
			{
				// Retries go to NetF.gNetIP with the current lPortNo. If an F01 reply has changed
				// the port since the first send, the retry uses the new port.
				NetF.NetConnect(NetF.gNetIP,lPortNo,lLastSendData,6); 
				lDataArrived = true;
					
			}
			else
			{
				lDataArrived = false;
				// The error is reported under the code of the request sent, not of any reply.
				TCPErrorProc(lSendFunc);
			}
		}
		else if(NetF.gNetStatus == 0 && NetF.gNetFinish && PubF.inStr(NetF.gNetReceiveStr,RunV.gInd) > 0)
		{
			TCPSocketProcess();	
		}

		
	}	
	
	/// <summary>
	/// As used here, getData returns the text before the first delimiter in element 0 and the rest
	/// in element 1.
	/// </summary>
	public virtual void TCPSocketProcess()
	{
		string lRecvFunc;
		
		if(PubF.inStr(NetF.gNetReceiveStr,RunV.gInd) > 0)
		{
			Debug.Log("NetF.gNetReceiveStr="+NetF.gNetReceiveStr);
			
			// Keeps only the text before the first terminator; anything after it is dropped.
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr,RunV.gInd);
			NetF.gNetReceiveStr = RunV.gGDArr[0];
			
			// Splits off the leading code. For example, "L02", sep, "E", sep, "1" gives lRecvFunc
			// "L02", and "E", sep, "1" is passed to TCPResult_FriendLogin.
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr,RunV.gSep);
			NetF.gNetReceiveStr = RunV.gGDArr[1];
			lRecvFunc = RunV.gGDArr[0];
			
		
			if(lRecvFunc == "F01")
			{
				TCPResult_FBLogin(NetF.gNetReceiveStr);	
			}
			else if(lRecvFunc == "U01")
			{
				TCPResult_FBTips(NetF.gNetReceiveStr);	
			}
			else if(lRecvFunc == "L01")	
			{
				TCPResult_FriendRegister(NetF.gNetReceiveStr);	
			}
			else if(lRecvFunc == "L02")	
			{
				TCPResult_FriendLogin(NetF.gNetReceiveStr);	
			}
			else if(lRecvFunc == "L04")	
			{
				TCPResult_FriendAdd(NetF.gNetReceiveStr);	
			}
			else if(lRecvFunc == "C01")	
			{
				TCPResult_CheckNewVersion(NetF.gNetReceiveStr);	
			}
			else
			{
				// An unknown reply code is reported under the code of the request that was sent.
				lDataArrived = false;
				TCPErrorProc(lSendFunc);
			}
			
		}
		else
		{
			lDataArrived = false;
			TCPErrorProc(lSendFunc);
		}
		
	}		
	
	/// <summary>
	/// Reply layout: error flag, port offset, record count, then count pairs of Facebook ID and
	/// server ID. A flag of "E" reports an error. An empty flag is parsed. Any other flag changes
	/// nothing and leaves lDataArrived set.
	/// </summary>
	public virtual void TCPResult_FBLogin(string lData)
	{
		int lNoCnt;
		int i;
		int j;
		long lServerID;
		string pFBID = "";
		double lPortOffset;

		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string lErrFlag = RunV.gGDArr[0];
		if(lErrFlag=="E")
		{
			lDataArrived = false;
			TCPErrorProc("F01");
		}
		else if(lErrFlag==String.Empty)
		{
			Debug.Log("TCPResult_FBLogin - "+lData);
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
		    lPortOffset = PubF.Val(RunV.gGDArr[0]);
			// Later connections use this port. An offset of 3 gives 11003; the cast truncates, so
			// 2.7 gives 11002.
			lPortNo = (int)(11000 + lPortOffset);
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			lNoCnt = (int)(PubF.Val(RunV.gGDArr[0]));
			// A count of zero or less skips the loop, and the batch logic below still runs.
			for(i = 1; i <= lNoCnt; i++)
			{		

				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				pFBID = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				lServerID = (long)(PubF.Val(RunV.gGDArr[0]));

				// The search starts at index 1, so slot 0 is never matched. Both fields are read
				// before the search, so an ID that is not found is simply passed over and the
				// stream stays aligned. Only the first matching slot is updated.
				for(j = 1; j < StartupF.gFBID.Length; j++)
				{
					if(pFBID == StartupF.gFBID[j])
					{
						StartupF.gFBServerID[j] = lServerID;
						break;
					}	
				}
			}
		
			// Results come in batches ending at lFBgetEndNo. When the batch reaches the last
			// index, actual IDs are computed, the status becomes 6 and the data are saved.
			// Otherwise the status becomes 4 and the start moves just past this batch; an end of
			// 20 makes the next start 21.
			if(lFBgetEndNo >= StartupF.gFBID.Length-1)
			{
				CalFBActualID();
				
				StartupF.gFBStatus = 6;
				StartupF.SaveFBTips();
				StartupF.PrefsSave();
				lFBLoginBar = 0;
				lDataArrived = false;
			}
			else
			{
				StartupF.gFBStatus = 4;
				lDataArrived = false;
				lFBgetStartNo = lFBgetEndNo + 1;
			}		
		}
	}	
	
	/// <summary>
	/// Reply layout: error flag, count, then for each record a server ID followed by 13 fields,
	/// namely a number and 12 tip strings. A record is matched against gFBServerID. A flag other
	/// than "E" or empty changes nothing.
	/// </summary>
	public virtual void TCPResult_FBTips(string lData)
	{
		int lNoCnt;
		int i;
		int j;
		long lServerID;
		int lNumber;

		bool SaveNow = false;
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string lErrFlag = RunV.gGDArr[0];
		
		if(lErrFlag=="E")
		{
			lDataArrived = false;
			TCPErrorProc("U01");
		}
		else if(lErrFlag==String.Empty)
		{
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
		    lNoCnt = (int)(PubF.Val(RunV.gGDArr[0]));
			
			for(i = 1; i <= lNoCnt; i++)
			{		

				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
		        lServerID = (long)(PubF.Val(RunV.gGDArr[0]));
				
				// A break keeps j below gFBID.Length, so the test after the loop tells a match
				// from no match.
				for(j = 1; j < StartupF.gFBID.Length; j++)
				{
					if(lServerID == StartupF.gFBServerID[j])
					{
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
		        		StartupF.gFBStrNo[j] = (int)(PubF.Val(RunV.gGDArr[0]));
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,1] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,2] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,3] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,4] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,5] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,6] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,7] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,8] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,9] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,10] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,11] = RunV.gGDArr[0];
						
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
						StartupF.gFBTipRace[j,12] = RunV.gGDArr[0];
						
						// Each matched user is saved as soon as it is parsed. PrefsSave and
						// CalFBActualID run once after the loop, and only if at least one record
						// matched.
						StartupF.SaveFBSingleTips(j);
						SaveNow = true;
						break;
					}	
				}
				// A record of an ID that no known user holds is passed over, all 13 fields of it.
				if(j == StartupF.gFBID.Length)
					for(lNumber = 1; lNumber <= 13; lNumber++)
					{
						RunV.gGDArr = PubF.getData(lData,RunV.gSep);
						lData = RunV.gGDArr[1];		
					}
			}
		
			if(SaveNow)
			{
				CalFBActualID();
				StartupF.PrefsSave();
			}
			
			// These resets happen whether or not any record matched, including when the count is
			// zero.
			lFBLoginBar = 0;
			lDataArrived = false;
			StartupF.gFBGetTipsStatus = 0;
			
		}
	}	
	
	/// <summary>
	/// On "E", a numeric error code follows and is appended to "L01". Code 1 gives "L011" (message
	/// 5) and code 2 gives "L012" (message 6), both setting the register status to 1. Any other
	/// code, for example "L013", matches no branch in TCPErrorProc.
	/// </summary>
	public virtual void TCPResult_FriendRegister(string lData)
	{
		int ErrCode;

		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string lErrFlag = RunV.gGDArr[0];
		if(lErrFlag=="E")
		{
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			ErrCode = (int)(PubF.Val(RunV.gGDArr[0]));
			
			lDataArrived = false;
			
			Debug.Log("L01"+PubF.CStr(ErrCode));
			TCPErrorProc("L01"+PubF.CStr(ErrCode));
			
			
		}
		else if(lErrFlag==String.Empty)
		{

			lFBLoginBar = 0;
			
			lDataArrived = false;
			lFriendRegisterStatus = 0;
			
			// After a successful registration the list holds only slot 1, the user's own entry,
			// and message 13 is shown.
			StartupF.gFriendLoginEmail = lRegisterEmail;
			StartupF.gFriendCount = 1;   
			CalFriendActualID();
			gCurFriendLineNo = 1;
			
			gDisplayErrMsg = true;
			lMsgNo = 13;
			
		}

	}	

	/// <summary>
	/// Reply layout: flag, count, then count friend records of 16 fields each: server ID, login ID,
	/// UTF-8 name, number and 12 tip strings. One more record of the same shape follows for the
	/// user, and it goes into slot 1.
	/// </summary>
	public virtual void TCPResult_FriendLogin(string lData)
	{
		int lNoCnt;
		int i;
		int ErrCode;

		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string lErrFlag = RunV.gGDArr[0];
		
		if(lErrFlag=="E")
		{
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			ErrCode = (int)(PubF.Val(RunV.gGDArr[0]));
			
			
			lDataArrived = false;
			Debug.Log("L02"+PubF.CStr(ErrCode));
			TCPErrorProc("L02"+PubF.CStr(ErrCode));
		}
		else if(lErrFlag==String.Empty)
		{
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			lNoCnt = (int)(PubF.Val(RunV.gGDArr[0]));
			
			// The cap keeps writes within slots 2 to 51.
			if(lNoCnt>50) lNoCnt = 50;
			
			// Clearing first stops friends from an earlier list from lingering in slots past the
			// new count.
			StartupF.ClearAllFriend();
			StartupF.gFriendCount = lNoCnt + 1;   //因第1個slot留給自己的資料, 所以要+1
			
			// With a count of 3, records fill slots 2, 3 and 4, and gFriendCount is 4.
			for(i = 2; i <= lNoCnt+1; i++)
			{		

				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendServerID[i] = (long)(PubF.Val(RunV.gGDArr[0]));	

				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendLoginID[i] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendName[i] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendStrNo[i] = (int)(PubF.Val(RunV.gGDArr[0]));
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,1] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,2] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,3] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,4] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,5] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,6] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,7] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,8] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,9] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,10] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,11] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,12] = RunV.gGDArr[0];	
				
			}
			
			// The user's own record comes after all friend records in the stream, so it can only
			// be read once the loop has consumed them.
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendServerID[1] = (long)(PubF.Val(RunV.gGDArr[0]));
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendLoginID[1] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendName[1] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendStrNo[1] = (int)(PubF.Val(RunV.gGDArr[0]));
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,1] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,2] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,3] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,4] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,5] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,6] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,7] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,8] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,9] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,10] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,11] = RunV.gGDArr[0];
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			StartupF.gFriendTipRace[1,12] = RunV.gGDArr[0];

			StartupF.gFriendStatus = 3;   //可以避免被別的情況覆寫

			// The list is saved before CalFriendActualID runs, and the selection is then reset to
			// the first line.
			StartupF.SaveFriendTips();
			
			StartupF.PrefsSave();
			
			CalFriendActualID();
			gCurFriendLineNo = 1;
           	
			lFBLoginBar = 0;
			lDataArrived = false;
		}

	}
	
	/// <summary>
	/// Error codes 1 to 3 become "L041" to "L043" in TCPErrorProc, each with its own message. On
	/// success, one 16-field record is appended at the next free slot.
	/// </summary>
	public virtual void TCPResult_FriendAdd(string lData)
	{
		int i;
		int Errcode;

		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string lErrFlag = RunV.gGDArr[0];
		
		if(lErrFlag=="E")
		{
			
			RunV.gGDArr = PubF.getData(lData,RunV.gSep);
			lData = RunV.gGDArr[1];		
			Errcode = (int)(PubF.Val(RunV.gGDArr[0]));
			
			lDataArrived = false;
			Debug.Log("L04"+PubF.CStr(Errcode));
			TCPErrorProc("L04"+PubF.CStr(Errcode));
		}
		else if(lErrFlag==String.Empty)
		{
			//可儲存51個, 第1個不是friend而已
			if(StartupF.gFriendCount < 51)
			{
				// A count of 4 becomes 5, and the record goes to slot 5, which is also selected.
				// At 51 the record is not read at all, yet the add state and flags below are still
				// reset.
				StartupF.gFriendCount = StartupF.gFriendCount + 1;  //因第1個slot留給自己的資料, 所以要+1
				i = StartupF.gFriendCount;	

				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
		
				StartupF.gFriendServerID[i] = (long)(PubF.Val(RunV.gGDArr[0]));	
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendLoginID[i] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendName[i] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendStrNo[i] = (int)(PubF.Val(RunV.gGDArr[0]));
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,1] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,2] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,3] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,4] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,5] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,6] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,7] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,8] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,9] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,10] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,11] = RunV.gGDArr[0];
				
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];		
				StartupF.gFriendTipRace[i,12] = RunV.gGDArr[0];	
				

				// Only the new slot is saved individually before the whole preference set is
				// saved.
				StartupF.SaveFriendSingleTips(i);
				StartupF.PrefsSave();
				CalFriendActualID();
				
				gCurFriendLineNo = i;
			}

			lFriendAddFriend = 0;
           	
			lFBLoginBar = 0;
			lDataArrived = false;
			
		}

	}	
	
	/// <summary>
	/// Reply layout: status flag, then a number of minutes. This handler has no "E" branch: any
	/// flag other than "N", including "E" or empty, is treated as no new version, and both fields
	/// are still read.
	/// </summary>
	public virtual void TCPResult_CheckNewVersion(string lData)
	{
		int lchkMinute;
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		string StatusFlag = RunV.gGDArr[0];
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];		
		lchkMinute = (int)(PubF.Val(RunV.gGDArr[0]));
		
		Debug.Log("lData=" + lData);
		
		if(StatusFlag == "N")
		{
			lDataArrived = false;
			gHaveNewVersion = true;
			gCheckVersionStatus = 0;
			
			Debug.Log("Have New Version ");
		}
		else
		{
			lDataArrived = false;
			gHaveNewVersion = false;
			gCheckVersionStatus = 0;
		}
	
		if(lchkMinute == 0)	//---stop checking version until the app is upgraded
		{
			gHaveNewVersion = false;
			gStopCheckVersion = true;
			gNeverStopCheckVersion = true;
		}
		else
		{
			gNeverStopCheckVersion = false;
			DateTime LNow;
			LNow = DateTime.Now; 
			// Sets the time of the next check. Called at 10:00 with 30 minutes, the time becomes
			// 10:30, stored as text through PubF.DateToStr. A negative value gives a time already
			// past.
			LNow = LNow.AddMinutes(lchkMinute);
			gCheckVersionDateTime = PubF.DateToStr(LNow);
		}

	}	
	
	/// <summary>
	/// The result is logged only when there is no error; an error string is ignored.
	/// </summary>
	public virtual void completionHandler(string error , object result)
	{
		if(error == null) 
		{
            New_ResultLogger.logObject(result);
        }
     }

	/// <summary>
	/// Every call clears the login bar and raises the error display, and lMsgNo picks the text. A
	/// code with no branch, such as "C01" or "L013", keeps the previous lMsgNo and resets no
	/// status.
	/// </summary>
	public virtual void TCPErrorProc(String lFunc)
	{
		lFBLoginBar = 0;
	
		gDisplayErrMsg = true;
		if(lFunc == "F01")
		{
			StartupF.gFBStatus = 0;
			lMsgNo = 3;
		}	
		else if(lFunc == "U01")
		{
			StartupF.gFBGetTipsStatus = 0;
			lMsgNo = 4;
		}	
		else if(lFunc == "L01")
		{
			lFriendRegisterStatus = 0;
			lMsgNo = 3;
		}	
		else if(lFunc ==  "L011")
		{
			// Register codes 1 and 2 set the status to 1, while a plain "L01" resets it to 0.
			// Every login code resets the friend status to 0, and every add code sets
			// lFriendAddFriend to 1.
			lFriendRegisterStatus = 1;
			lMsgNo = 5;
		}
		else if(lFunc ==  "L012")
		{
			lFriendRegisterStatus = 1;
			lMsgNo = 6;
		}
		else if(lFunc == "L02")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 3;
		}
		else if(lFunc ==  "L021")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 15;
		}
		else if(lFunc ==  "L022")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 14;
		}
		else if(lFunc == "L04")
		{
			lFriendAddFriend = 1;
			lMsgNo = 3;
		}
		else if(lFunc ==  "L041")
		{
			lFriendAddFriend = 1;
			lMsgNo = 16;
		}
		else if(lFunc ==  "L042")
		{
			lFriendAddFriend = 1;
			lMsgNo = 18;
		}
		else if(lFunc ==  "L043")
		{
			lFriendAddFriend = 1;
			lMsgNo = 17;
		}
	}
 
	/// <summary>
	/// Unity calls these hooks on the component, and the empty bodies do nothing. They are virtual,
	/// so a subclass can override them.
	/// </summary>
	public virtual void OnApplicationPause()
	{
	  
	}

	public virtual void OnApplicationQuit()
	{
	  
	}

	public virtual void Main()
	{
	  
	}

}
