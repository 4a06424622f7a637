/*
 * Parses one separator-delimited server reply for the startup screen and stores meeting, race and
 * runner data in StartupF's static fields, as a resumable Boo generator. The unmatched-state
 * branch of MoveNext reads the header, which holds messages, addresses and a tip list. It then
 * reads a status field that may end the pass, and finally either runner records or a meeting with
 * its race records. Record loops yield after each record, and MoveNext resumes them by state
 * number. ReadField consumes lData from the front, so the call order must follow the reply's field
 * order. After the records, leftover slots may be cleared, and then the queue in lDownloadRacNoStr
 * is walked to request more data or finish.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour
{
	internal sealed partial class RaceInfoReader : Boo.Lang.GenericGenerator<object>
	{
		internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// Each case resumes the step that yielded with that state number. Cases 2, 3, 5 and 6
			/// advance x to the next record first; case 4 does not, because ReadRunnerDetails
			/// continues the same runner.
			/// </summary>
			public override bool MoveNext()
			{
				// Any state not listed below falls through to the full header parse. State 1, set
				// by Finish, ends the sequence.
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						x++;
						return ReadRaces();
					case 3:
						x++;
						return ClearRaces();
					case 4:
						return ReadRunnerDetails();
					case 5:
						x++;
						return ReadRunners();
					case 6:
						x++;
						return ClearRunners();
					case 7:
						return DownloadRaces();
				}
				// Counters and record fields start from zero each pass. The end-date messages are
				// blanked so they only hold text after an S status.
				x = default(int);
				i = default(int);
				lRacNo = default(int);
				lUpdateHorse = default(int);
				lNoofRecord = default(int);
				lRunNo = default(int);
				lStrNo = default(int);
				lNo = default(int);
				lUpdateDateTime = null;
				StartupF.gEndDateEMsg = string.Empty;
				StartupF.gEndDateCMsg = string.Empty;
				StartupF.gENew = ReadField();
				StartupF.gCNew = PubF.gUTF8ToStr(ReadField());
				StartupF.gIPAddress1 = ReadField();
				StartupF.gIPAddress2 = ReadField();
				StartupF.gIPAddress3 = ReadField();
				// Each tip record is a number plus an update stamp. A positive number with a
				// changed stamp queues its index, so changes at records 2 and 5 give "2",
				// separator, "5", separator, and a count of 2.
				lNoofRecord = ReadNumber();
				if (lNoofRecord > 0)
				{
					// These are reset only when tip records exist; with zero records they keep
					// their earlier values.
					lStartup.lDownloadTipNoStr = string.Empty;
					lStartup.lDownloadNoofTipNo = 0;
					lStartup.lDownloadCurTipNo = 0;
					x = 1;
					while (x <= lNoofRecord)
					{
						long tipStrNo = ((long)(PubF.Val(ReadField())));
						lUpdateDateTime = ReadField();
						// A record whose index lies outside either array is still read, which
						// keeps the reply in step, but it is not stored.
						if (x < StartupF.gSysTipStrNo.Length && x < StartupF.gSysTipUpdateDateTime.Length)
						{
							StartupF.gSysTipStrNo[x] = tipStrNo;
							if (((StartupF.gSysTipStrNo[x]) > 0) && ((lUpdateDateTime) != (StartupF.gSysTipUpdateDateTime[x])))
							{
								lStartup.lDownloadTipNoStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(lStartup.lDownloadTipNoStr, PubF.CStr(x)), RunV.gSep);
								lStartup.lDownloadNoofTipNo = lStartup.lDownloadNoofTipNo + 1;
							}
						}
						x++;
					}
				}
				// Statuses E, S, U and V each end the pass here. Any other value goes on to data
				// parsing.
				lErr = ReadField();
				if ((lErr) == ("E"))
				{
					StartupF.gDataArrived = false;
					lStartup.ClearStarterInfo();
					StartupF.gStartupScreen = 4;
					lStartup.lMsgNo = 2;
					return Finish();
				}
				if ((lErr) == ("S"))
				{
					// S carries an English and a UTF-8 end-date message before starter info is
					// cleared and saved.
					StartupF.gEndDateEMsg = ReadField();
					StartupF.gEndDateCMsg = PubF.gUTF8ToStr(ReadField());
					lStartup.ClearStarterInfo();
					lStartup.SaveStarterInfo();
					StartupF.gDataArrived = false;
					StartupF.gStartupScreen = 1;
					return Finish();
				}
				if ((lErr) == ("U"))
				{
					StartupF.gDataArrived = false;
					// U carries no data; queued tips trigger a tip request, otherwise screen 1
					// shows.
					if ((lStartup.lDownloadTipNoStr) == (string.Empty))
					{
						StartupF.gStartupScreen = 1;
					}
					else
					{
						lStartup.getSystemTipFromServer();
					}
					return Finish();
				}
				if ((lErr) == ("V"))
				{
					// V carries a link, which is stored before message 5 is shown.
					lStartup.lDownloadLink = ReadField();
					StartupF.gDataArrived = false;
					StartupF.gStartupScreen = 4;
					lStartup.lMsgNo = 5;
					return Finish();
				}
				// A nonzero value means the reply carries runners for race lInfoType. Otherwise it carries
				// a meeting with its races.
				lInfoType = PubF.Val(ReadField());
				if ((lInfoType) != (0))
				{
					// A runner reply for a race outside 1..lDownloadMaxRace skips all its records
					// and walks whatever download queue is already held.
					if (((lInfoType) < (1)) || ((lInfoType) > (StartupF.lDownloadMaxRace)))
					{
						return StartDownload();
					}
					lNoofRecord = ReadNumber();
					x = 1;
					return ReadRunners();
				}
				lCurServer = PubF.Val(ReadField());
				if (StartupF.gDevelopmentMode)
				{
					// Development mode uses a fixed port instead of the server-based one.
					lStartup.lPortNo = 2001;
				}
				else
				{
					// For example, lCurServer = 5 gives port 11005.
					lStartup.lPortNo = ((int)(11000 + lCurServer));
				}
				lStrNo = ReadNumber();
				StartupF.gStrDate = ReadField();
				StartupF.gStrEngVenue = ReadField();
				StartupF.gStrChiVenue = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrEngTrack = ReadField();
				StartupF.gStrChiTrack = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrEngCourse = ReadField();
				StartupF.gStrChiCourse = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrRaceStr = ReadField();
				StartupF.gStrPubDate = ReadField();
				lStartup.lClearRecord = false;
				// A changed meeting number clears all horse info and sets lClearRecord. That flag
				// later clears race slots past the last record and zeroes per-runner fields.
				if (lStrNo != StartupF.gStrNo)
				{
					lStartup.lClearRecord = true;
					lStartup.ClearAllHorseInfo();
					StartupF.gStrNo = lStrNo;
				}
				lStartup.getDateofWeek();
				lNoofRecord = ReadNumber();
				x = 1;
				return ReadRaces();
			}

			/// <summary>
			/// Takes the next field off the front of lData and keeps the remainder in lData for the next
			/// read. The order of calls must therefore match the order of fields in the reply.
			/// </summary>
			private string ReadField()
			{
				// RunV.gGDArr is shared with DownloadRaces, so its two parts are only valid until
				// the next split.
				RunV.gGDArr = PubF.getData(lData, RunV.gSep);
				lData = RunV.gGDArr[1];
				return RunV.gGDArr[0];
			}

			private int ReadNumber()
			{
				return ((int)(PubF.Val(ReadField())));
			}

			private bool ReadRaces()
			{
				// One race record per call. State 2 makes MoveNext increment x and call back here.
				if (x <= lNoofRecord)
				{
					lRacNo = ReadNumber();
					// An unusable race number still has its 12 remaining fields consumed, so the
					// next record starts at the right field.
					if (lRacNo < 1 || lRacNo > StartupF.lDownloadMaxRace || lRacNo >= StartupF.gSRacNo.Length)
					{
						for (int f = 0; f < 12; f++)
						{
							ReadField();
						}
						return YieldDefault(2);
					}
					StartupF.gSRacNo[lRacNo] = lRacNo;
					StartupF.gSRacStrNo[lRacNo] = ReadNumber();
					StartupF.gSRacClass[lRacNo] = ReadField();
					StartupF.gSRacEClass[lRacNo] = ReadField();
					StartupF.gSRacCClass[lRacNo] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRacDistance[lRacNo] = ReadNumber();
					StartupF.gSRacETrack[lRacNo] = ReadField();
					StartupF.gSRacCTrack[lRacNo] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRacMinPoint[lRacNo] = ReadNumber();
					StartupF.gSRacMaxPoint[lRacNo] = ReadNumber();
					StartupF.gSRacDate[lRacNo] = ReadField();
					StartupF.gSRacTime[lRacNo] = ReadField();
					StartupF.gSRacPubDate[lRacNo] = ReadField();
					lStartup.SaveRaceInfo(lRacNo);
					return YieldDefault(2);
				}
				// After a meeting change, slots from count + 1 up to the array end are cleared.
				// For example, 8 records clears slot 9 onward.
				if (lStartup.lClearRecord)
				{
					x = lNoofRecord + 1;
					return ClearRaces();
				}
				return FinishRaces();
			}

			private bool ClearRaces()
			{
				if (x < StartupF.gSRacStrNo.Length)
				{
					lStartup.ClearRace(x);
					return YieldDefault(3);
				}
				return FinishRaces();
			}

			private bool FinishRaces()
			{
				// Whatever is left of lData after the race records becomes the download queue, and
				// the race count is recomputed before the queue is walked.
				StartupF.PrefsSave();
				lStartup.lDownloadRacNoStr = lData;
				StartupF.gNoofRace = lStartup.CheckNoofRace();
				return StartDownload();
			}

			private bool ReadRunners()
			{
				// A runner record is split over two steps. This step reads identity and jockey
				// fields and yields 4, and ReadRunnerDetails reads the rest with x unchanged.
				if (x <= lNoofRecord)
				{
					lRunNo = ReadNumber();
					lStrNo = ReadNumber();
					lRacNo = ReadNumber();
					// Runner numbers are limited to 14. A bad race or runner number abandons all
					// later runner records in this reply.
					if (lRacNo < 1 || lRacNo > StartupF.lDownloadMaxRace || lRunNo < 1 || lRunNo > 14)
					{
						return EndRunners();
					}
					StartupF.gSRunNo[lRacNo, lRunNo] = lRunNo;
					StartupF.gSRunStrNo[lRacNo, lRunNo] = lStrNo;
					StartupF.gSRunRacNo[lRacNo, lRunNo] = lRacNo;
					// The logged English name is the one stored before this record's value is
					// written below.
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(lRacNo.ToString(), "/"), lRunNo.ToString()), "--"), StartupF.gSRunHorEName[lRacNo, lRunNo]));
					StartupF.gSHorNo[lRacNo, lRunNo] = ReadField();
					StartupF.gSRunHorEName[lRacNo, lRunNo] = ReadField();
					StartupF.gSRunHorCName[lRacNo, lRunNo] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRunJockeyCode[lRacNo, lRunNo] = ReadField();
					StartupF.gSRunJockeyEName[lRacNo, lRunNo] = ReadField();
					StartupF.gSRunJockeyCName[lRacNo, lRunNo] = PubF.gUTF8ToStr(ReadField());
					lNo = ReadNumber();
					StartupF.gSRunJockeyGrade[lRacNo, lRunNo] = lNo;
					lNo = ReadNumber();
					StartupF.gSRunJockeyRM1[lRacNo, lRunNo] = lNo;
					lNo = ReadNumber();
					StartupF.gSRunJockeyRM2[lRacNo, lRunNo] = lNo;
					lNo = ReadNumber();
					StartupF.gSRunJockeyRM3[lRacNo, lRunNo] = lNo;
					lNo = ReadNumber();
					StartupF.gSRunJockeyRM4[lRacNo, lRunNo] = lNo;
					return YieldDefault(4);
				}
				return EndRunners();
			}

			private bool ReadRunnerDetails()
			{
				lNo = ReadNumber();
				StartupF.gSRunDraw[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunHandWeight[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunLessWeight[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunRating[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunScratch[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunStarting[lRacNo, lRunNo] = lNo;
				StartupF.gSRunBRunningMethod[lRacNo, lRunNo] = ReadField();
				lNo = ReadNumber();
				StartupF.gSRunFirst400Pos[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunLast400Ver[lRacNo, lRunNo] = lNo;
				StartupF.gSRunGoodGreenDistance[lRacNo, lRunNo] = ReadField();
				StartupF.gSRunGoodDirtDistance[lRacNo, lRunNo] = ReadField();
				lNo = ReadNumber();
				StartupF.gSRunGreen[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunDirt[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunRain[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunHR[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunHair[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunBodyStyle[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunBodyColour0[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunBodyColour1[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunBodyColour2[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunSleeveStyle[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunSleeveColour0[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunSleeveColour1[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunSleeveColour2[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunCapStyle[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunCapColour0[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunCapColour1[lRacNo, lRunNo] = lNo;
				lNo = ReadNumber();
				StartupF.gSRunCapColour2[lRacNo, lRunNo] = lNo;
				StartupF.gSRunPubdate[lRacNo, lRunNo] = ReadField();
				// The runner path never sets lClearRecord, so it keeps the value from the last
				// meeting reply.
				if (lStartup.lClearRecord)
				{
					StartupF.gSRunAbility1[lRacNo, lRunNo] = 0;
					StartupF.gSRunCondition1[lRacNo, lRunNo] = 0;
					StartupF.gSRunMinDistance1[lRacNo, lRunNo] = 0;
					StartupF.gSRunMaxDistance1[lRacNo, lRunNo] = 0;
					StartupF.gSRunRunningMethod1[lRacNo, lRunNo] = 0;
				}
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Clear System Tips Result=", lRacNo.ToString()), "--"), lNoofRecord.ToString()));
				// Tips 1 to 10 of both result strings for this race are reset for every runner
				// record, so a 12-runner race repeats this 12 times.
				for (i = 1; i <= 10; i++)
				{
					RaceCard.SaveResultToSysTipStr(i, lRacNo, 0, 0, 0, true);
				}
				for (i = 1; i <= 10; i++)
				{
					RaceCard.SaveResultToUserInputStr(i, lRacNo, 0, 0, 0, true);
				}
				StartupF.SaveUserInput(lRacNo);
				lStartup.SaveRunnerInfo(lRacNo, lRunNo);
				// State 5 increments x and reads the next runner.
				return YieldDefault(5);
			}

			private bool EndRunners()
			{
				// Clearing applies to race lInfoType, starting at the first slot past the received
				// records.
				if (lStartup.lClearRecord)
				{
					// Clearing covers runner slots from lNoofRecord + 1 to 14 of race lInfoType.
					x = lNoofRecord + 1;
					return ClearRunners();
				}
				StartupF.PrefsSave();
				return StartDownload();
			}

			private bool ClearRunners()
			{
				// Runner slots run up to 14, matching the limit checked in ReadRunners. Each clear
				// yields 6.
				if (x <= 14)
				{
					lStartup.ClearRunner(((int)(lInfoType)), x);
					return YieldDefault(6);
				}
				StartupF.PrefsSave();
				return StartDownload();
			}

			private bool StartDownload()
			{
				// A queue that is already empty leaves lUpdateHorse at 0, so FinishDownload
				// completes.
				lUpdateHorse = 0;
				return DownloadRaces();
			}

			private bool DownloadRaces()
			{
				// Each pass pops one queued entry. If the queue has no separator left, the walk
				// ends.
				if (PubF.inStr(lStartup.lDownloadRacNoStr, RunV.gSep) > 0)
				{
					lStartup.lDownloadRacNo = lStartup.lDownloadRacNo + 1;
					StartupF.gDataArrived = false;
					if ((StartupF.gNoofRace) > (0))
					{
						if (lStartup.lFastDownload)
						{
							// For example, gNoofRace 8 on the third entry gives 40 + 120 / 8 = 55.
							// With gNoofRace 0 the bar keeps its earlier value.
							lStartup.lDownloadingBarPer = 40 + 40 * lStartup.lDownloadRacNo / StartupF.gNoofRace;
						}
						else
						{
							lStartup.lDownloadingBarPer = 40 + 40 * lStartup.lDownloadRacNo / StartupF.gNoofRace;
						}
					}
					// The bar is capped at 80 for this phase.
					if (!(lStartup.lDownloadingBarPer < 80))
					{
						lStartup.lDownloadingBarPer = 80;
					}
					RunV.gGDArr = PubF.getData(lStartup.lDownloadRacNoStr, RunV.gSep);
					lStartup.lDownloadRacNoStr = RunV.gGDArr[1];
					lUpdateHorse = ((int)(PubF.Val(RunV.gGDArr[0])));
					// A queued entry of 1 asks the server for more data and ends this pass.
					// FinishDownload then skips the completion steps because lUpdateHorse is not 0.
					if ((lUpdateHorse) == (1))
					{
						lStartup.getDataFromServer();
						return FinishDownload();
					}
					// Any entry other than 1 yields state 7, and the resume pops the next entry.
					return YieldDefault(7);
				}
				return FinishDownload();
			}

			private bool FinishDownload()
			{
				// lUpdateHorse is 0 when the queue was empty or its last entry read as 0. This is the only
				// path that marks the download complete.
				if ((lUpdateHorse) == (0))
				{
					lStartup.SaveStarterInfo();
					UnityEngine.Debug.Log("Finished");
					StartupF.gDataArrived = false;
					lStartup.lDownloadRacNo = 0;
					// The current meeting number and publish date become the old values for the
					// next comparison.
					StartupF.gOldStrNo = StartupF.gStrNo;
					StartupF.gOldStrPubDate = StartupF.gStrPubDate;
					lStartup.lgetAllData = false;
					// Queued tips lead to a tip request, and screen 1 shows only when none were
					// queued.
					if ((lStartup.lDownloadTipNoStr) == (string.Empty))
					{
						StartupF.gStartupScreen = 1;
					}
					else
					{
						lStartup.getSystemTipFromServer();
					}
				}
				return Finish();
			}

			private bool Finish()
			{
				// State 1 makes any later MoveNext return false at once.
				YieldDefault(1);
				return false;
			}
		}
	}
}
