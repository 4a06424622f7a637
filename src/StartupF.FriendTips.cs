/*
 * Persists three groups of tip data to Unity PlayerPrefs and loads them back into the class's
 * shared static arrays: per-user FB tips, per-friend tips, and ten user-input entries per race.
 * Each record is one string in which every field is followed by RunV.gSep. Loaders take the fields
 * off in order with PubF.getData, using index 0 as the field and index 1 as the remaining text, so
 * a writer and its loader must list the fields in the same order. Slot 0 of every array is never
 * read or written; records live at 1 to Length-1. The Save and Clear methods only change
 * PlayerPrefs in memory, and PrefsSave writes those changes to disk.
 */
using System;
using System.Text;
using UnityEngine;

public partial class StartupF : MonoBehaviour {

	//----------------
	// Get all Favourite and Friend tips from Playerprefs
	//----------------
	public virtual void getFBTipsFromPP() {
		// Loads the FB tip list only when the stored status is 6 or higher. Any lower value,
		// including the default 0 for a missing key, leaves the arrays untouched and sets
		// gFBStatus to 0 in memory only.
		int i;
		string lStr = null;
		int lNoofFBUser;

		gFBStatus = PlayerPrefs.GetInt("FBLoginStatus", 0);
		if (gFBStatus >= 6) {
			lNoofFBUser = PlayerPrefs.GetInt("NoofFBUser", 0);
			// Every array is sized to the saved count, which SaveFBTips writes as the full array
			// length including unused slot 0. For example, a stored count of 4 allocates four
			// slots and reads keys FBTip_1 to FBTip_3. gFBTex and ButFBTip are allocated here but
			// not filled.
			gFBID = new string[lNoofFBUser];
			gFBServerID = new Int64[lNoofFBUser];
			gFBName = new string[lNoofFBUser];
			gFBTex = new Texture[lNoofFBUser];
			gFBStrNo = new int[lNoofFBUser];
			// The second dimension is 13 so race columns 1 to 12 can be indexed directly; column 0
			// stays null.
			gFBTipRace = new string[lNoofFBUser, 13];
			ButFBTip = new Rect[lNoofFBUser];

			for (i = 1; i < gFBID.Length; i++) {
				lStr = PlayerPrefs.GetString("FBTip_" + i.ToString(), string.Empty);

				// lStr is replaced with the remainder before each next call, so these reads must
				// follow the write order used by SaveFBTips and SaveFBSingleTips: ID, server ID,
				// name, StrNo, then races 1 to 12.
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBID[i] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBServerID[i] = (Int64) PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				// The name is stored in the form produced by PubF.gStrToUTF8 on save and is
				// converted back here.
				gFBName[i] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBStrNo[i] = (int) PubF.Val(RunV.gGDArr[0]);

				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 2] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 3] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 4] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 5] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 6] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 7] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 8] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 9] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 10] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 11] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFBTipRace[i, 12] = RunV.gGDArr[0];
			}
		}
		else
			gFBStatus = 0;
	}

	/// <summary>
	/// Rewrites one key per slot from 1 to Length-1, then stores the array length as the count
	/// along with the current status, so getFBTipsFromPP rebuilds arrays of the same size.
	/// </summary>
	public static void SaveFBTips() {
		string lStr = null;
		int i;

		for (i = 1; i < gFBID.Length; i++) {
			lStr = string.Empty;
			// Every field, including race 12, is followed by a separator.
			lStr = lStr + gFBID[i] + RunV.gSep;
			lStr = lStr + PubF.CStr(gFBServerID[i]) + RunV.gSep;
			lStr = lStr + PubF.gStrToUTF8(gFBName[i]) + RunV.gSep;
			lStr = lStr + PubF.CStr(gFBStrNo[i]) + RunV.gSep;

			lStr = lStr + gFBTipRace[i, 1] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 2] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 3] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 4] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 5] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 6] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 7] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 8] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 9] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 10] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 11] + RunV.gSep;
			lStr = lStr + gFBTipRace[i, 12] + RunV.gSep;

			PlayerPrefs.SetString("FBTip_" + i.ToString(), lStr);
		}

		PlayerPrefs.SetInt("NoofFBUser", gFBID.Length);
		PlayerPrefs.SetInt("FBLoginStatus", gFBStatus);
	}

	/// <summary>
	/// Writes only slot x in the same format. The stored count does not change, so x must already
	/// lie within 1 to gFBID.Length-1 for a later load to read it back.
	/// </summary>
	public static void SaveFBSingleTips(int x) {
		string lStr = null;

		lStr = string.Empty;
		lStr = lStr + gFBID[x] + RunV.gSep;
		lStr = lStr + PubF.CStr(gFBServerID[x]) + RunV.gSep;
		lStr = lStr + PubF.gStrToUTF8(gFBName[x]) + RunV.gSep;
		lStr = lStr + PubF.CStr(gFBStrNo[x]) + RunV.gSep;

		lStr = lStr + gFBTipRace[x, 1] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 2] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 3] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 4] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 5] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 6] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 7] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 8] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 9] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 10] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 11] + RunV.gSep;
		lStr = lStr + gFBTipRace[x, 12] + RunV.gSep;

		PlayerPrefs.SetString("FBTip_" + x.ToString(), lStr);
	}

	/// <summary>
	/// Keys are deleted using the current array length, so this loop has to run before the arrays
	/// are replaced with empty ones. NoofFBUser and FBLoginStatus keep their stored values.
	/// </summary>
	public static void ClearFBTips() {
		int i;

		for (i = 1; i < gFBID.Length; i++)
			PlayerPrefs.DeleteKey("FBTip_" + i.ToString());

		gFBID = new string[0];
		gFBServerID = new Int64[0];
		gFBName = new string[0];
		gFBTex = new Texture[0];
		gFBStrNo = new int[0];
		gFBTipRace = new string[0, 13];
		ButFBTip = new Rect[0];
	}

	public virtual void getFriendTipsFromPP() {
		int lFriendNo;
		string lStr = null;

		// Friend arrays are never resized in this code, so gFriendLoginID.Length sets the slot
		// range.
		gFriendStatus = PlayerPrefs.GetInt("FriendStatus", 0);
		gFriendLoginEmail = PlayerPrefs.GetString("FriendLoginEmail", string.Empty);
		// Clearing first empties every slot and zeroes gFriendCount. Slots with no stored record
		// therefore end up empty, and the count covers only this load.
		ClearAllFriend();

		// Only a stored status of exactly 3 loads records; any other value becomes 0 in memory.
		if (gFriendStatus == 3) {
			for (lFriendNo = 1; lFriendNo < gFriendLoginID.Length; lFriendNo++) {
				lStr = PlayerPrefs.GetString("FriendTip_" + lFriendNo.ToString(), string.Empty);

				// Same field order that SaveFriendTips writes: login ID, server ID, name, StrNo,
				// then races 1 to 12.
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendLoginID[lFriendNo] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendServerID[lFriendNo] = (Int64) PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendName[lFriendNo] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendStrNo[lFriendNo] = (int) PubF.Val(RunV.gGDArr[0]);

				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 2] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 3] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 4] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 5] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 6] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 7] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 8] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 9] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 10] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 11] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gFriendTipRace[lFriendNo, 12] = RunV.gGDArr[0];
				// Only slots with a non-empty login ID are counted. If none are found, the status
				// falls back to 0 even though 3 was stored.
				if (gFriendLoginID[lFriendNo] != string.Empty)
					gFriendCount = gFriendCount + 1;
			}
			if (gFriendCount == 0)
				gFriendStatus = 0;
		}
		else
			gFriendStatus = 0;
	}

	/// <summary>
	/// Resets slots 1 to Length-1 and sets both button rectangles to -1 in every field; slot 0 is
	/// left as it is.
	/// </summary>
	public static void ClearAllFriend() {
		int i;

		for (i = 1; i < gFriendLoginID.Length; i++) {
			gFriendLoginID[i] = string.Empty;
			gFriendServerID[i] = 0;
			gFriendName[i] = string.Empty;
			gFriendStrNo[i] = 0;

			gFriendTipRace[i, 1] = string.Empty;
			gFriendTipRace[i, 2] = string.Empty;
			gFriendTipRace[i, 3] = string.Empty;
			gFriendTipRace[i, 4] = string.Empty;
			gFriendTipRace[i, 5] = string.Empty;
			gFriendTipRace[i, 6] = string.Empty;
			gFriendTipRace[i, 7] = string.Empty;
			gFriendTipRace[i, 8] = string.Empty;
			gFriendTipRace[i, 9] = string.Empty;
			gFriendTipRace[i, 10] = string.Empty;
			gFriendTipRace[i, 11] = string.Empty;
			gFriendTipRace[i, 12] = string.Empty;

			ButFriendTip[i] = new Rect(-1, -1, -1, -1);
			ButFriendDelete[i] = new Rect(-1, -1, -1, -1);
		}
		gFriendCount = 0;
	}

	/// <summary>
	/// Clears the data of one slot only. gFriendCount and the two button rectangles for x are left
	/// unchanged.
	/// </summary>
	public static void ClearSingleFriend(int x) {
		gFriendLoginID[x] = string.Empty;
		gFriendServerID[x] = 0;
		gFriendName[x] = string.Empty;
		gFriendStrNo[x] = 0;

		gFriendTipRace[x, 1] = string.Empty;
		gFriendTipRace[x, 2] = string.Empty;
		gFriendTipRace[x, 3] = string.Empty;
		gFriendTipRace[x, 4] = string.Empty;
		gFriendTipRace[x, 5] = string.Empty;
		gFriendTipRace[x, 6] = string.Empty;
		gFriendTipRace[x, 7] = string.Empty;
		gFriendTipRace[x, 8] = string.Empty;
		gFriendTipRace[x, 9] = string.Empty;
		gFriendTipRace[x, 10] = string.Empty;
		gFriendTipRace[x, 11] = string.Empty;
		gFriendTipRace[x, 12] = string.Empty;
	}

	/// <summary>
	/// Writes the email and status along with the records; getFriendTipsFromPP reads these first to
	/// decide whether to load.
	/// </summary>
	public static void SaveFriendTips() {
		string lStr = null;
		int i;

		for (i = 1; i < gFriendLoginID.Length; i++) {
			// Slots with an empty login ID write no record, and any record stored for them before is
			// removed.
			if (gFriendLoginID[i] != string.Empty) {
				lStr = string.Empty;
				lStr = lStr + gFriendLoginID[i] + RunV.gSep;
				lStr = lStr + PubF.CStr(gFriendServerID[i]) + RunV.gSep;
				lStr = lStr + PubF.gStrToUTF8(gFriendName[i]) + RunV.gSep;
				lStr = lStr + PubF.CStr(gFriendStrNo[i]) + RunV.gSep;

				lStr = lStr + gFriendTipRace[i, 1] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 2] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 3] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 4] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 5] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 6] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 7] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 8] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 9] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 10] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 11] + RunV.gSep;
				lStr = lStr + gFriendTipRace[i, 12] + RunV.gSep;

				PlayerPrefs.SetString("FriendTip_" + i.ToString(), lStr);
			}
			else
				PlayerPrefs.DeleteKey("FriendTip_" + i.ToString());
		}

		PlayerPrefs.SetString("FriendLoginEmail", gFriendLoginEmail);
		PlayerPrefs.SetInt("FriendStatus", gFriendStatus);

	}

	/// <summary>
	/// Unlike SaveFriendTips, an empty login ID here writes nothing and leaves any earlier
	/// FriendTip_x key in place.
	/// </summary>
	public static void SaveFriendSingleTips(int x) {
		string lStr = null;

		if (gFriendLoginID[x] != string.Empty) {
			lStr = string.Empty;
			lStr = lStr + gFriendLoginID[x] + RunV.gSep;
			lStr = lStr + PubF.CStr(gFriendServerID[x]) + RunV.gSep;
			lStr = lStr + PubF.gStrToUTF8(gFriendName[x]) + RunV.gSep;
			lStr = lStr + PubF.CStr(gFriendStrNo[x]) + RunV.gSep;

			lStr = lStr + gFriendTipRace[x, 1] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 2] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 3] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 4] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 5] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 6] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 7] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 8] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 9] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 10] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 11] + RunV.gSep;
			lStr = lStr + gFriendTipRace[x, 12] + RunV.gSep;

			PlayerPrefs.SetString("FriendTip_" + x.ToString(), lStr);
		}
	}

	/// <summary>
	/// Deletes each stored friend key and then clears memory through ClearAllFriend. FriendStatus
	/// and FriendLoginEmail keep their stored values.
	/// </summary>
	public static void ClearFriendTips() {
		int i;

		for (i = 1; i < gFriendLoginID.Length; i++)
			PlayerPrefs.DeleteKey("FriendTip_" + i.ToString());

		ClearAllFriend();
	}

	public virtual void getUserInputFromPP() {
		int i;
		int lRacNo;
		string lStr = null;

		// Reads one key per race from 1 to lDownloadMaxRace inclusive. Each key holds ten entries
		// of three fields, 30 fields in all, stored at [entry, race].
		for (lRacNo = 1; lRacNo <= lDownloadMaxRace; lRacNo++) {
			lStr = PlayerPrefs.GetString("UserInput_" + lRacNo.ToString(), string.Empty);
			for (i = 1; i <= 10; i++) {
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				// Each entry's fields come in the order StrNo, race, update time, matching
				// SaveUserInput.
				gUserInputStrNo[i, lRacNo] = (Int64) PubF.Val(RunV.gGDArr[0]);

				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gUserInputRace[i, lRacNo] = RunV.gGDArr[0];

				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gUserInputUpdateTime[i, lRacNo] = RunV.gGDArr[0];
			}
		}
	}

	public static void SaveUserInput(int lRacNo) {
		string lStr = null;
		int i;

		// Builds the same 30-field string for one race from entries 1 to 10 and overwrites that
		// race's key.
		lStr = string.Empty;
		for (i = 1; i <= 10; i++) {
			lStr = lStr + PubF.CStr(gUserInputStrNo[i, lRacNo]) + RunV.gSep;

			lStr = lStr + gUserInputRace[i, lRacNo] + RunV.gSep;

			lStr = lStr + gUserInputUpdateTime[i, lRacNo] + RunV.gSep;
		}

		PlayerPrefs.SetString("UserInput_" + lRacNo.ToString(), lStr);
	}

	public static void PrefsSave() {
		// Writes to disk all PlayerPrefs changes made by the Save and Clear methods.
		PlayerPrefs.Save();
	}
}
