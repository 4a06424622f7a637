using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour
{
	internal sealed partial class c : Boo.Lang.GenericGenerator<object>
	{
		internal sealed partial class d : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// Each case resumes the step that yielded with that state number. Cases 2, 3, 5 and 6
			/// advance h to the next record first; case 4 does not, because ReadRunnerDetails
			/// continues the same runner.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						h++;
						return ReadRaces();
					case 3:
						h++;
						return ClearRaces();
					case 4:
						return ReadRunnerDetails();
					case 5:
						h++;
						return ReadRunners();
					case 6:
						h++;
						return ClearRunners();
					case 7:
						return DownloadRaces();
				}
				h = default(int);
				i = default(int);
				j = default(int);
				k = default(int);
				l = default(int);
				m = default(int);
				n = default(int);
				o = default(int);
				p = null;
				StartupF.gEndDateEMsg = string.Empty;
				StartupF.gEndDateCMsg = string.Empty;
				StartupF.gENew = ReadField();
				StartupF.gCNew = PubF.gUTF8ToStr(ReadField());
				StartupF.gIPAddress1 = ReadField();
				StartupF.gIPAddress2 = ReadField();
				StartupF.gIPAddress3 = ReadField();
				l = ReadNumber();
				if (l > 0)
				{
					self_.lDownloadTipNoStr = string.Empty;
					self_.lDownloadNoofTipNo = 0;
					self_.lDownloadCurTipNo = 0;
					h = 1;
					while (h <= l)
					{
						long tipStrNo = ((long)(PubF.Val(ReadField())));
						p = ReadField();
						// Both fields are read before the bounds check, so entries past the array
						// end still stay in step with the stream.
						if (h < StartupF.gSysTipStrNo.Length && h < StartupF.gSysTipUpdateDateTime.Length)
						{
							StartupF.gSysTipStrNo[h] = tipStrNo;
							if (((StartupF.gSysTipStrNo[h]) > 0) && ((p) != (StartupF.gSysTipUpdateDateTime[h])))
							{
								// Collects changed tip indices with a trailing separator each. For
								// example, tips 2 and 5 give "2", sep, "5", sep.
								self_.lDownloadTipNoStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(self_.lDownloadTipNoStr, PubF.CStr(h)), RunV.gSep);
								self_.lDownloadNoofTipNo = self_.lDownloadNoofTipNo + 1;
							}
						}
						h++;
					}
				}
				// Each of the reply codes E, S, U and V ends the enumerator without reading any
				// meeting data.
				q = ReadField();
				if ((q) == ("E"))
				{
					StartupF.gDataArrived = false;
					self_.ClearStarterInfo();
					StartupF.gStartupScreen = 4;
					self_.lMsgNo = 2;
					return Finish();
				}
				if ((q) == ("S"))
				{
					StartupF.gEndDateEMsg = ReadField();
					StartupF.gEndDateCMsg = PubF.gUTF8ToStr(ReadField());
					self_.ClearStarterInfo();
					self_.SaveStarterInfo();
					StartupF.gDataArrived = false;
					StartupF.gStartupScreen = 1;
					return Finish();
				}
				if ((q) == ("U"))
				{
					StartupF.gDataArrived = false;
					if ((self_.lDownloadTipNoStr) == (string.Empty))
					{
						StartupF.gStartupScreen = 1;
					}
					else
					{
						self_.getSystemTipFromServer();
					}
					return Finish();
				}
				if ((q) == ("V"))
				{
					self_.lDownloadLink = ReadField();
					StartupF.gDataArrived = false;
					StartupF.gStartupScreen = 4;
					self_.lMsgNo = 5;
					return Finish();
				}
				// A nonzero value means the reply carries runners for race s. Otherwise it carries
				// a meeting with its races.
				s = PubF.Val(ReadField());
				if ((s) != (0))
				{
					// A race number outside 1..lDownloadMaxRace reads no runners and goes straight
					// on to the next queued download.
					if (((s) < (1)) || ((s) > (StartupF.lDownloadMaxRace)))
					{
						return StartDownload();
					}
					l = ReadNumber();
					h = 1;
					return ReadRunners();
				}
				t = PubF.Val(ReadField());
				if (StartupF.gDevelopmentMode)
				{
					self_.lPortNo = 2001;
				}
				else
				{
					// For example, t = 5 gives port 11005.
					self_.lPortNo = ((int)(11000 + t));
				}
				n = ReadNumber();
				StartupF.gStrDate = ReadField();
				StartupF.gStrEngVenue = ReadField();
				StartupF.gStrChiVenue = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrEngTrack = ReadField();
				StartupF.gStrChiTrack = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrEngCourse = ReadField();
				StartupF.gStrChiCourse = PubF.gUTF8ToStr(ReadField());
				StartupF.gStrRaceStr = ReadField();
				StartupF.gStrPubDate = ReadField();
				self_.lClearRecord = false;
				// A changed meeting number sets lClearRecord. Races and runners after the last one
				// received are then cleared, so no records from the old meeting remain.
				if (n != StartupF.gStrNo)
				{
					self_.lClearRecord = true;
					self_.ClearAllHorseInfo();
					StartupF.gStrNo = n;
				}
				self_.getDateofWeek();
				l = ReadNumber();
				h = 1;
				return ReadRaces();
			}

			/// <summary>
			/// Takes the next field off the front of lData and keeps the remainder in lData for the next
			/// read. The order of calls must therefore match the order of fields in the reply.
			/// </summary>
			private string ReadField()
			{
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
				if (h <= l)
				{
					j = ReadNumber();
					// A record that is out of range skips its remaining 12 fields, so the next
					// race still starts on its race number.
					if (j < 1 || j > StartupF.lDownloadMaxRace || j >= StartupF.gSRacNo.Length)
					{
						for (int f = 0; f < 12; f++)
						{
							ReadField();
						}
						return YieldDefault(2);
					}
					StartupF.gSRacNo[j] = j;
					StartupF.gSRacStrNo[j] = ReadNumber();
					StartupF.gSRacClass[j] = ReadField();
					StartupF.gSRacEClass[j] = ReadField();
					StartupF.gSRacCClass[j] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRacDistance[j] = ReadNumber();
					StartupF.gSRacETrack[j] = ReadField();
					StartupF.gSRacCTrack[j] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRacMinPoint[j] = ReadNumber();
					StartupF.gSRacMaxPoint[j] = ReadNumber();
					StartupF.gSRacDate[j] = ReadField();
					StartupF.gSRacTime[j] = ReadField();
					StartupF.gSRacPubDate[j] = ReadField();
					self_.SaveRaceInfo(j);
					return YieldDefault(2);
				}
				if (self_.lClearRecord)
				{
					// Clearing starts after the last race received and runs to the end of the race
					// arrays.
					h = l + 1;
					return ClearRaces();
				}
				return FinishRaces();
			}

			private bool ClearRaces()
			{
				if (h < StartupF.gSRacStrNo.Length)
				{
					self_.ClearRace(h);
					return YieldDefault(3);
				}
				return FinishRaces();
			}

			private bool FinishRaces()
			{
				StartupF.PrefsSave();
				// Whatever is left of the reply after the races is the separator-delimited list of
				// race numbers still to download.
				self_.lDownloadRacNoStr = lData;
				StartupF.gNoofRace = self_.CheckNoofRace();
				return StartDownload();
			}

			private bool ReadRunners()
			{
				if (h <= l)
				{
					m = ReadNumber();
					n = ReadNumber();
					j = ReadNumber();
					// Runner numbers are valid only from 1 to 14, the second bound of the runner
					// arrays.
					if (j < 1 || j > StartupF.lDownloadMaxRace || m < 1 || m > 14)
					{
						return EndRunners();
					}
					StartupF.gSRunNo[j, m] = m;
					StartupF.gSRunStrNo[j, m] = n;
					StartupF.gSRunRacNo[j, m] = j;
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(j.ToString(), "/"), m.ToString()), "--"), StartupF.gSRunHorEName[j, m]));
					StartupF.gSHorNo[j, m] = ReadField();
					StartupF.gSRunHorEName[j, m] = ReadField();
					StartupF.gSRunHorCName[j, m] = PubF.gUTF8ToStr(ReadField());
					StartupF.gSRunJockeyCode[j, m] = ReadField();
					StartupF.gSRunJockeyEName[j, m] = ReadField();
					StartupF.gSRunJockeyCName[j, m] = PubF.gUTF8ToStr(ReadField());
					o = ReadNumber();
					StartupF.gSRunJockeyGrade[j, m] = o;
					o = ReadNumber();
					StartupF.gSRunJockeyRM1[j, m] = o;
					o = ReadNumber();
					StartupF.gSRunJockeyRM2[j, m] = o;
					o = ReadNumber();
					StartupF.gSRunJockeyRM3[j, m] = o;
					o = ReadNumber();
					StartupF.gSRunJockeyRM4[j, m] = o;
					return YieldDefault(4);
				}
				return EndRunners();
			}

			private bool ReadRunnerDetails()
			{
				o = ReadNumber();
				StartupF.gSRunDraw[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunHandWeight[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunLessWeight[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunRating[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunScratch[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunStarting[j, m] = o;
				StartupF.gSRunBRunningMethod[j, m] = ReadField();
				o = ReadNumber();
				StartupF.gSRunFirst400Pos[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunLast400Ver[j, m] = o;
				StartupF.gSRunGoodGreenDistance[j, m] = ReadField();
				StartupF.gSRunGoodDirtDistance[j, m] = ReadField();
				o = ReadNumber();
				StartupF.gSRunGreen[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunDirt[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunRain[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunHR[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunHair[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunBodyStyle[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunBodyColour0[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunBodyColour1[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunBodyColour2[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunSleeveStyle[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunSleeveColour0[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunSleeveColour1[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunSleeveColour2[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunCapStyle[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunCapColour0[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunCapColour1[j, m] = o;
				o = ReadNumber();
				StartupF.gSRunCapColour2[j, m] = o;
				StartupF.gSRunPubdate[j, m] = ReadField();
				if (self_.lClearRecord)
				{
					StartupF.gSRunAbility1[j, m] = 0;
					StartupF.gSRunCondition1[j, m] = 0;
					StartupF.gSRunMinDistance1[j, m] = 0;
					StartupF.gSRunMaxDistance1[j, m] = 0;
					StartupF.gSRunRunningMethod1[j, m] = 0;
				}
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Clear System Tips Result=", j.ToString()), "--"), l.ToString()));
				for (i = 1; i <= 10; i++)
				{
					RaceCard.SaveResultToSysTipStr(i, j, 0, 0, 0, true);
				}
				for (i = 1; i <= 10; i++)
				{
					RaceCard.SaveResultToUserInputStr(i, j, 0, 0, 0, true);
				}
				StartupF.SaveUserInput(j);
				self_.SaveRunnerInfo(j, m);
				return YieldDefault(5);
			}

			private bool EndRunners()
			{
				if (self_.lClearRecord)
				{
					// Clearing covers runner slots from l + 1 to 14 of race s.
					h = l + 1;
					return ClearRunners();
				}
				StartupF.PrefsSave();
				return StartDownload();
			}

			private bool ClearRunners()
			{
				if (h <= 14)
				{
					self_.ClearRunner(((int)(s)), h);
					return YieldDefault(6);
				}
				StartupF.PrefsSave();
				return StartDownload();
			}

			private bool StartDownload()
			{
				k = 0;
				return DownloadRaces();
			}

			private bool DownloadRaces()
			{
				// Downloading continues only while at least one separator remains in the queue.
				if (PubF.inStr(self_.lDownloadRacNoStr, RunV.gSep) > 0)
				{
					self_.lDownloadRacNo = self_.lDownloadRacNo + 1;
					StartupF.gDataArrived = false;
					if ((StartupF.gNoofRace) > (0))
					{
						if (self_.lFastDownload)
						{
							// Progress runs from 40 to 80 percent with integer division. For
							// example, race 3 of 6 gives 40 + 120 / 6 = 60.
							self_.lDownloadingBarPer = 40 + 40 * self_.lDownloadRacNo / StartupF.gNoofRace;
						}
						else
						{
							self_.lDownloadingBarPer = 40 + 40 * self_.lDownloadRacNo / StartupF.gNoofRace;
						}
					}
					if (!(self_.lDownloadingBarPer < 80))
					{
						self_.lDownloadingBarPer = 80;
					}
					RunV.gGDArr = PubF.getData(self_.lDownloadRacNoStr, RunV.gSep);
					self_.lDownloadRacNoStr = RunV.gGDArr[1];
					k = ((int)(PubF.Val(RunV.gGDArr[0])));
					// A queued entry of 1 asks the server for more data and ends this pass.
					// FinishDownload then skips the completion steps because k is not 0.
					if ((k) == (1))
					{
						self_.getDataFromServer();
						return FinishDownload();
					}
					return YieldDefault(7);
				}
				return FinishDownload();
			}

			private bool FinishDownload()
			{
				// k is 0 when the queue was empty or its last entry read as 0. This is the only
				// path that marks the download complete.
				if ((k) == (0))
				{
					self_.SaveStarterInfo();
					UnityEngine.Debug.Log("Finished");
					StartupF.gDataArrived = false;
					self_.lDownloadRacNo = 0;
					// Recording the meeting number and publish date makes them the baseline that
					// later replies are compared against.
					StartupF.gOldStrNo = StartupF.gStrNo;
					StartupF.gOldStrPubDate = StartupF.gStrPubDate;
					self_.lgetAllData = false;
					if ((self_.lDownloadTipNoStr) == (string.Empty))
					{
						StartupF.gStartupScreen = 1;
					}
					else
					{
						self_.getSystemTipFromServer();
					}
				}
				return Finish();
			}

			private bool Finish()
			{
				// Sets state 1, so any later MoveNext returns false straight away.
				YieldDefault(1);
				return false;
			}
		}
	}
}
