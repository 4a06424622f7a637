/*
 * Runs one TCP request and its reply through shared static state. NetConnect stores the address,
 * message and timeout and starts NetTCPConnect on a pooled thread, which connects and sets
 * gNetStatus to 2. Update, once a frame, then writes the message as ASCII, sets status 3 and
 * starts NetReceiveData, which appends the reply to gNetReceiveStr until it holds RunV.gInd.
 * NetClose ends every path by setting gNetFinish and status 0. Update also counts seconds against
 * gNetTimeout and turns each failure into a gNetError code: 1 to 3 by stage, and 11, 21 or 31 for
 * time-outs.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class NetF : MonoBehaviour {

	public static System.Net.Sockets.TcpClient gNetSocket;
	public static System.Net.Sockets.NetworkStream gNetStream;
	public static int gNetPort;
	public static float gNetTimeout;
	public static int gNetStatus;
	public static int gNetError;
	public static bool gNetFinish;
	public static float gNetTimeInterval;
	public static int gNetConnectStatus;
	public static string gNetIP = string.Empty;
	public static string gNetSendMsg = string.Empty;
	public static string gNetReceiveStr = string.Empty;
	public static System.Threading.Thread gThreadRecData;
	public static System.Threading.Thread[] gThread = new System.Threading.Thread[10];
	public static int gThreadNo;

	/// <summary>
	/// Resets the shared state for a new request; setting gNetStatus to 1 is what makes Update
	/// start counting the timeout.
	/// </summary>
	public static void NetConnect(string lIPAddress, int lPort, string lSendMsg, float lTimeout) {
		int i = 0;
		gNetFinish = false;
		gNetStatus = 1;
		gNetIP = lIPAddress;
		gNetPort = lPort;
		gNetSendMsg = lSendMsg;
		gNetTimeout = lTimeout;
		gNetError = 0;
		gNetReceiveStr = string.Empty;
		gNetTimeInterval = 0;
		gThreadNo = -1;
		// Takes the first slot that is empty or whose thread has finished, and each live slot
		// passed adds 5 s to the timeout. With slots 0 and 1 still running, slot 2 is used and the
		// timeout grows by 10. If all ten are live, no thread starts.
		for (i = 0; i < gThread.Length; i++) {
			if (gThread[i] == null) {
				gThreadNo = i;
				break;
			}
			if (!gThread[i].IsAlive) {
				gThreadNo = i;
				break;
			}
			gNetTimeout += 5;
		}
		if (gThreadNo >= 0 && gThreadNo < gThread.Length) {
			gThread[gThreadNo] = new System.Threading.Thread(NetTCPConnect);
			gThread[gThreadNo].Start(gThreadNo);
		}
	}

	/// <summary>
	/// Runs on the worker thread; the TcpClient constructor blocks until it connects or throws, and
	/// the send is left to Update.
	/// </summary>
	public static void NetTCPConnect(object lThreadNo) {
		int lSlot = default(int);
		try {
			// Remembers which slot this thread was started in, so a failure after a newer request
			// has begun does not close that newer connection.
			lSlot = (int)lThreadNo;
			gNetSocket = new System.Net.Sockets.TcpClient(gNetIP, gNetPort);
			if (gNetSocket.Connected) {
				gNetStatus = 2;
			} else {
				UnityEngine.Debug.Log("Error 1");
				gNetError = 1;
				NetClose();
			}
		} catch (Exception) {
			UnityEngine.Debug.Log("Error 2");
			if (lSlot == gThreadNo) {
				UnityEngine.Debug.Log("Connection Error=" + lSlot);
				gNetError = 1;
				NetClose();
			} else {
				UnityEngine.Debug.Log("Connection Err2=" + lSlot);
			}
		}
	}

	/// <summary>
	/// gNetFinish stops the receive loop, and status 0 stops Update's checks.
	/// </summary>
	public static void NetClose() {
		if (gNetStream != null) {
			gNetStream.Close();
		}
		if (gNetSocket != null) {
			gNetSocket.Close();
		}
		gNetFinish = true;
		gNetStatus = 0;
	}

	public virtual void Update()  {
		if (gNetStatus > 0) {
			try {
				gNetTimeInterval += UnityEngine.Time.deltaTime;
				// gNetTimeInterval counts seconds and is reset after the send, so the reply gets
				// the whole timeout again.
				if (gNetTimeInterval > gNetTimeout) {   // Timeout
					if (gNetStatus == 1) {
						gNetError = 11;          // ----- Time-out1
						gThread[gThreadNo].Abort();
					} else if (gNetStatus == 2) {
						gNetError = 21;          // ----- Time-out2
					} else if (gNetStatus == 3) {
						gNetError = 31;          // ----- Time-out3
						gThreadRecData.Abort();
					}
					NetClose();
				} else {
					if (gNetStatus == 2) {
						if (gNetSocket.Connected) {
							gNetStream = gNetSocket.GetStream();
							gNetStream.ReadTimeout = 5000;
							gNetTimeInterval = 0;
							byte[] data = System.Text.Encoding.ASCII.GetBytes(gNetSendMsg);
							gNetStream.Write(data, 0, data.Length);
							gNetStatus = 3;
							gThreadRecData = new System.Threading.Thread(NetReceiveData);
							gThreadRecData.Start();
						} else {
							gNetError = 2;          // ----- Connect Error
							NetClose();
						}
					}
				}
			} catch (Exception) {
				if (gNetStatus == 1) {
					gNetError = 1;              // ----- Connect Error1
				} else if (gNetStatus == 2) {
					gNetError = 2;              // ----- Connect Error2
				} else if (gNetStatus == 3) {
					gNetError = 3;              // ----- Rec Error
				}
				NetClose();
			}
		}
	}

	public virtual void NetReceiveData()  {
		int lEnd = default(int);
		int lChar = default(int);
		string lString = null;
		byte[] data = new byte[1024];
		try {
			// Polls until the reply contains RunV.gInd or another path has called NetClose.
			while (PubF.inStr(gNetReceiveStr, RunV.gInd) <= 0 && !gNetFinish) {   // End of receive
				if (gNetSocket.Connected) {
					if (gNetStream.DataAvailable) {
						lEnd = gNetStream.Read(data, 0, data.Length);
						lString = string.Empty;
						for (lChar = 0; lChar < lEnd; lChar++) {
							lString += System.Text.Encoding.ASCII.GetString(data, lChar, 1);
						}
						gNetReceiveStr += lString;
						UnityEngine.Debug.Log("Finish -" + lString);
						if (PubF.inStr(gNetReceiveStr, RunV.gInd) > 0) {
							NetClose();
						}
					}
				}
			}
		} catch (Exception) {
			gNetError = 3;              // ----- Rec Error
			NetClose();
		}
	}

	public virtual void Main()  {
	}
}
