/*
 * Splits a flat byte stream into code/length/content records, then builds a job object of the
 * requested kind from them and prepares it for display. The constructor parses the bytes once.
 * CreateJobInformation walks the stored records and fills the job's fields by code, then derives
 * the icon, the warning and paper-size groups, the duration and the ink total. The static helpers
 * map status, paper source, paper type and size to display strings through the printer model
 * looked up by name. EditJobInformationForDisplay carries an estimated start time from one call to
 * the next, so the order in which the caller passes jobs matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace WelneZo.Cymbal
{
	/// <summary>
	/// Class for creating JobInformation objects from byte arrays
	/// </summary>
	class JobInformationCreator
	{
		#region private variables

		/// <summary>
		/// One parsed record: a one-byte code, a one-byte length from 0 to 255, and a copy of
		/// exactly that many content bytes.
		/// </summary>
		struct JobInfoBinary
		{
			public byte haeder;
			public byte size;
			public byte[] contents;
		}

		/// <summary>
		/// Holds the records in input order. Duplicate codes are kept, so during
		/// CreateJobInformation a later record with the same code overwrites the earlier value.
		/// </summary>
		private List<JobInfoBinary> JobInfoBinaryList = new List<JobInfoBinary>();

		#endregion

		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="BinaryData"></param>
		public JobInformationCreator(byte[] BinaryData)
		{
			// Each record is laid out as code, length, then that many bytes. For example, {0x05,
			// 0x04, 0x01, 0x00, 0x00, 0x00} yields one record with code 0x05 and four content
			// bytes. Parsing stops silently at a truncated record and keeps the records already
			// read.
			int index = 0;
			// A single struct is reused. Add stores a copy of it, and contents gets a fresh array
			// for each record, so stored records never share buffers.
			JobInfoBinary temp = new JobInfoBinary();
			while (index < BinaryData.Length)
			{
				temp.haeder = BinaryData[index];

				// Stops if the stream ends right after a code byte.
				if (++index >= BinaryData.Length) return;
				temp.size = BinaryData[index];

				// Here index still points at the length byte. If index plus the length reaches the
				// end, the contents would run past the buffer, so parsing stops. The
				// post-increment then moves index to the first content byte.
				if (index++ + temp.size >= BinaryData.Length) return;
				// Zero-length records are skipped and never added, so their codes never reach
				// CreateJobInformation.
				if (temp.size != 0)
				{
					temp.contents = new byte[temp.size];
					Array.Copy(BinaryData, index, temp.contents, 0, temp.size);
					index += temp.size;
		
					this.JobInfoBinaryList.Add(temp);
				}
			}
		}

		#endregion
		
		#region public method
		
		/// <summary>
		/// JobInformation objects are created based on the specified Job Kind and printer model.
		/// </summary>
		/// <param name="jobKind">Job kind</param>
		/// <param name="printerModelName">Printer model Name</param>
		/// <returns>Job information</returns>
		public AbstractJobInformation CreateJobInformation(JobKindValue jobKind, string printerModelName)
		{
			// Stays null for any job kind other than the three handled, and the method then
			// returns null without reading any records.
			AbstractJobInformation retVal = null;

			switch (jobKind)
			{
				case JobKindValue.IsJobsHistories:
					retVal = new HistoryJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeHistory };
					break;
				case JobKindValue.IsJobsInHdd:
                    retVal = new InHDDJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeInHDD };
					break;
				case JobKindValue.IsJobsInQue:
					retVal = new InQueJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeInQue };
					break;
			}

			if (retVal != null)
			{
				try
				{
                    retVal.PrinterModelName = printerModelName;
					// Records are applied in stored order. Unknown codes are ignored, and fields
					// with no record keep their defaults.
					foreach (JobInfoBinary TempInfoBinary in this.JobInfoBinaryList)
					{
						switch (TempInfoBinary.haeder)
						{
							// Multi-byte numbers are read with BitConverter, so they follow the
							// machine's byte order. On a little-endian machine, contents {0x2C,
							// 0x01} gives 300.
							case 0x06: retVal.NumInFilter = BitConverter.ToUInt16(TempInfoBinary.contents, 0); break;
							case 0x05: retVal.JobId = BitConverter.ToUInt32(TempInfoBinary.contents, 0); break;
							case 0x08: retVal.JobName = Encoding.UTF8.GetString(TempInfoBinary.contents); break;
							case 0x0C: retVal.UserName = Encoding.UTF8.GetString(TempInfoBinary.contents); break;
							case 0x0D: retVal.HostName = Encoding.UTF8.GetString(TempInfoBinary.contents); break;
							case 0x11: retVal.Status = TempInfoBinary.contents[0]; break;
							case 0x1D: retVal.PaperSrc = TempInfoBinary.contents[0]; break;
							case 0x1E: retVal.PaperType = TempInfoBinary.contents[0]; break;
							case 0x1F: retVal.FrmdPaperSize = TempInfoBinary.contents[0]; break;
							case 0x25: retVal.PageSum = BitConverter.ToUInt16(TempInfoBinary.contents, 0); break;
							case 0x24: retVal.PrintCpy = BitConverter.ToUInt16(TempInfoBinary.contents, 0); break;
							case 0x0F: retVal.PrintCpyRequest = BitConverter.ToUInt16(TempInfoBinary.contents, 0); break;
							case 0x10: retVal.PageSumRequest = BitConverter.ToUInt16(TempInfoBinary.contents, 0); break;
							// The six content bytes are the year offset from 2000, then month,
							// day, hour, minute and second. An impossible value such as month 13
							// throws ArgumentOutOfRangeException, which the ArgumentException
							// handler below catches.
							case 0x1B: retVal.JobStrtTime = new DateTime(2000 + TempInfoBinary.contents[0], TempInfoBinary.contents[1],
																TempInfoBinary.contents[2], TempInfoBinary.contents[3],
																TempInfoBinary.contents[4], TempInfoBinary.contents[5]); break;
							case 0x1C: retVal.JobEndTime = new DateTime(2000 + TempInfoBinary.contents[0], TempInfoBinary.contents[1],
																TempInfoBinary.contents[2], TempInfoBinary.contents[3],
																TempInfoBinary.contents[4], TempInfoBinary.contents[5]); break;
							case 0x1A: retVal.JobEntryTime = new DateTime(2000 + TempInfoBinary.contents[0], TempInfoBinary.contents[1],
																			 TempInfoBinary.contents[2], TempInfoBinary.contents[3],
																			 TempInfoBinary.contents[4], TempInfoBinary.contents[5]); break;
							// Ten bytes are read as five consecutive 16-bit values. A shorter
							// record makes BitConverter throw, and the whole job is discarded.
							case 0x22: retVal.InkUse1 = BitConverter.ToUInt16(TempInfoBinary.contents, 0);
										retVal.InkUse2 = BitConverter.ToUInt16(TempInfoBinary.contents, 2);
										retVal.InkUse3 = BitConverter.ToUInt16(TempInfoBinary.contents, 4);
										retVal.InkUse4 = BitConverter.ToUInt16(TempInfoBinary.contents, 6);
										retVal.InkUse5 = BitConverter.ToUInt16(TempInfoBinary.contents, 8);
										break;
							case 0x23: retVal.PaperUseW = BitConverter.ToUInt16(TempInfoBinary.contents, 0);
										retVal.PaperUseH = BitConverter.ToUInt16(TempInfoBinary.contents, 2);
										break;
							case 0x27: retVal.BePaperUseW = BitConverter.ToUInt16(TempInfoBinary.contents, 0);
										retVal.BePaperUseH = BitConverter.ToUInt16(TempInfoBinary.contents, 2);
										break;
							case 0x16: {
											UInt16 time = BitConverter.ToUInt16(TempInfoBinary.contents, 0);
											// The value is taken as minutes, so 90 becomes a span
											// of one hour thirty minutes.
											retVal.BeJobTime = new TimeSpan(0, time, 0);
										}
										break;
							case 0x26: retVal.ExcWarnningUpper = TempInfoBinary.contents[0];
										retVal.ExcWarnningLower = TempInfoBinary.contents[1];
										break;
							case 0x12: retVal.HoldCauseUpper = TempInfoBinary.contents[0];
										retVal.HoldCauseLower = TempInfoBinary.contents[1];
										break;
						}
					}

					// Runs after the loop so the icon sees the final status and warning bytes,
					// whatever order the records arrived in.
					retVal.ImagePath = GetStatusIconPathString(retVal.Status, retVal.ExcWarnningUpper, retVal.ExcWarnningLower, retVal.PrinterModelName);

					// Groups copies of the decoded warning, hold and status values into one
					// object.
					retVal.JobWarnInfo = new JobWarnningInfo()
					{
						ExcWarnningLower = retVal.ExcWarnningLower,
						ExcWarnningUpper = retVal.ExcWarnningUpper,
						HoldCauseLower = retVal.HoldCauseLower,
						HoldCauseUpper = retVal.HoldCauseUpper,
						Status = retVal.Status
					};

					retVal.JobPaperSizeInfoObj = new JobPaperSizeInfo()
					{
						BePaperUseH = retVal.BePaperUseH,
						BePaperUseW = retVal.BePaperUseW,
						FrmdPaperSize = retVal.FrmdPaperSize,
						PaperSrc = retVal.PaperSrc,
						PaperUseH = retVal.PaperUseH,
						PaperUseW = retVal.PaperUseW
					};

					// JobTime is set only when both times are present; otherwise it keeps its
					// prior value.
					if (retVal.JobEndTime != null && retVal.JobStrtTime != null)
					{
						retVal.JobTime = retVal.JobEndTime - retVal.JobStrtTime;
					}
					// For example, ink values 10, 20, 0, 5 and 0 give a total of 35.
					retVal.InkUse = (retVal.InkUse1 + retVal.InkUse2 + retVal.InkUse3 + retVal.InkUse4 + retVal.InkUse5);
				}
				catch (ArgumentException)
				{
					// A record too short for BitConverter, or a date field out of range, discards
					// the whole job instead of returning a partly filled one.
					retVal = null;
				}
				catch (IndexOutOfRangeException)
				{
					// Indexing past a short record also yields null, for example reading the
					// second byte of a one-byte warning record.
					retVal = null;
				}
			}

			return retVal;
		}

		#region create Job information for display

		/// <summary>
		/// Icon string for a job is created based on Job status and eXcWorn flag.
		/// </summary>
		/// <param name="status">Job status</param>
		/// <param name="warnningUp">eXcWarn upper flag</param>
		/// <param name="warnningLo">eXcWarn lower flag</param>
		/// <param name="modelName">printer model name</param>
		/// <returns>icon string for job</returns>
		private string GetStatusIconPathString(ushort status, byte warnningUp, byte warnningLo, string modelName)
		{
			// The default icon, used when the model name is not recognized or the status matches
			// none of the model's codes.
			string imgStr = "/LFPHDDUtility;component/res/JST_050.png";

			// Status codes are compared against the values of the named model, so the same number
			// can map to different icons on different models.
			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			if (model != null)
			{
                if (status == model.JobStatusCodeWaiting)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_020.png";
					// For a waiting job, any nonzero upper warning byte switches to the attention
					// icon. The lower byte is not consulted.
					if ((warnningUp & 0xFF) != 0)
					{
						imgStr = "/LFPHDDUtility;component/res/JST_030.png";  // Attention!
					}
				}
                else if (status == model.JobStatusCodePrinting)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_010.png";
				}
                else if (status == model.JobStatusCodeHolding)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_040.png";
				}
                else if (status == model.JobStatusCodeCompleted)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_070.png";
				}
                else if (status == model.JobStatusCodeCanceled)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_080.png";
				}
                else if (status == model.JobStatusCodeAborted)
				{
					imgStr = "/LFPHDDUtility;component/res/JST_090.png";
				}
			}

			return imgStr;
		}
		
		/// <summary>
		/// Set-up Job information for Display
		/// Create Job Status string, etc.
		/// </summary>
		/// <param name="ji">Job information</param>
		/// <param name="nextWaitingJobPrintStartTime">The estimated time to start (or finish) printing of the next Job in Queue</param>
		/// <param name="excAdjustJobStrtTime">Correct the Job Start Time.</param>
		public static void EditJobInformationForDisplay(ref AbstractJobInformation ji, ref DateTime? nextWaitingJobPrintStartTime, bool excAdjustJobStrtTime)
		{
			// Aligns the UI culture with the current culture so the resource strings below load in
			// that culture's language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			ji.StatusString = JobStatusToString(ji.Status, ji.PrinterModelName);

			// The unadjusted required time is kept because the next line overwrites BeJobTime with
			// the remaining time, while the start-time estimate needs the full duration.
			TimeSpan? requiredTime = ji.BeJobTime;
			ji.BeJobTime = AdjustBeJobTime(ji.PrinterModelName, ji.Status, ji.JobStrtTime, ji.BeJobTime);
			if (excAdjustJobStrtTime)
			{
				// nextWaitingJobPrintStartTime is carried across calls, so calling this for each
				// queued job in print order chains their estimated start times.
				ji.JobStrtTime = AdjustJobStrtTime(ji.PrinterModelName, ji.Status, ji.JobStrtTime, ref nextWaitingJobPrintStartTime, requiredTime);
			}

			ji.FrmdPaperSizeString = JobPaperSizeFormatedToString(ji.JobPaperSizeInfoObj, ji.PrinterModelName);
			ji.PaperSrcString = JobPaperSrcToString(ji.PaperSrc, ji.PrinterModelName);
			ji.PaperTypeString = JobPaperTypeToString(ji.PaperType);
		}

		/// <summary>
		/// Converting job status into the corresponding string
		/// </summary>
		/// <param name="status">job code</param>
		/// <param name="modelName">printer model</param>
		/// <returns>Status string</returns>
		private static string JobStatusToString(ushort status, string modelName)
		{
			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			// The Unknown text is also returned when the model name does not resolve to a model.
			string retVal = Properties.Resources.UnknownText;

			if (model != null)
			{
                if (status == model.JobStatusCodeWaiting)
				{
					retVal = Properties.Resources.JobStatus1Text;
				}
                else if (status == model.JobStatusCodePrinting)
				{
					retVal = Properties.Resources.JobStatus2Text;
				}
                else if (status == model.JobStatusCodeHolding)
				{
					retVal = Properties.Resources.JobStatus3Text;
				}
                else if (status == model.JobStatusCodeCompleted)
				{
					retVal = Properties.Resources.JobStatus4Text;
				}
                else if (status == model.JobStatusCodeCanceled)
				{
					retVal = Properties.Resources.JobStatus5Text;
				}
                else if (status == model.JobStatusCodeAborted)
				{
					retVal = Properties.Resources.JobStatus6Text;
				}
				else
				{
					retVal = Properties.Resources.UnknownText;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Define propper BeJobTime (Print Required Time)
		/// </summary>
		/// <param name="modelName">printer model name</param>
		/// <param name="status">Job status</param>
		/// <param name="jobStartTime">Job start time</param>
		/// <param name="beJobTime">Print Required Time</param>
		/// <returns>Print Required Time</returns>
		private static TimeSpan? AdjustBeJobTime(string modelName, ushort status, DateTime? jobStartTime, TimeSpan? beJobTime)

		{
			// Jobs that are not printing keep their required time unchanged. An unrecognized model
			// name gives null.
			TimeSpan? retVal = beJobTime;

			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			if (model == null)
			{
				retVal = null;
			}
			else if (status == model.JobStatusCodePrinting)
			{
				bool calcFlag = false;
				TimeSpan elapsedTime = TimeSpan.Zero;

				// Elapsed time is measured against the printer's clock, not the local one. It is
				// computed only when that clock value and the start time are both available.
				DateTime? pt = PrinterFactory.Instance.PrinterObj.GetPrinterCurrentTime();

				if (pt != null && jobStartTime != null)
				{
					elapsedTime = (DateTime)pt - (DateTime)jobStartTime;
					if ((elapsedTime.TotalSeconds > 0) && (beJobTime != null))
					{
						calcFlag = true;
					}
				}

				// For example, a job needing 30 minutes that started at 10:00, with printer time
				// 10:12, has 18 minutes remaining. At printer time 10:45 the result is clamped to
				// zero. If elapsed time is zero or negative, or an input is missing, the required
				// time is returned unchanged.
				if (calcFlag == true)
				{
					TimeSpan resultTime =  (TimeSpan)beJobTime - elapsedTime;
					if (resultTime.TotalSeconds < 0)
					{
						retVal = TimeSpan.Zero;
					}
					else
					{
						retVal = resultTime;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Define propper Job Start time
		/// </summary>
		/// <param name="modelName">printer model name</param>
		/// <param name="status">Job status</param>
		/// <param name="jobStartTime">Job start time</param>
		/// <param name="nextWaitingJobPrintStartTime">The estimated time to start (or finish) printing of the next Job in Queue</param>
		/// <param name="beJobTime">Print Required Time</param>
		/// <returns>Job start time</returns>
		private static DateTime? AdjustJobStrtTime(string modelName, ushort status, DateTime? jobStartTime, ref DateTime? nextWaitingJobPrintStartTime, TimeSpan? beJobTime)
		{
			// An unrecognized model clears both the result and the running estimate, so a
			// following waiting job receives a null start.
			DateTime? retVal = jobStartTime;
			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			if (model == null)
			{
				retVal = null;
				nextWaitingJobPrintStartTime = null;
			}
			else
			{
                // A waiting job has not started yet, so its start becomes the estimate left by the
                // previous call.
                if (status == model.JobStatusCodeWaiting)
				{
					retVal = nextWaitingJobPrintStartTime;
				}

                // For example, a printing job that started at 10:00 and needs 30 minutes sets the
                // estimate to 10:30. A waiting job then starts at 10:30 and, needing 20 minutes,
                // moves the estimate to 10:50. Other states, or a missing start or duration, leave
                // the estimate untouched.
                if (status == model.JobStatusCodeWaiting ||
                    status == model.JobStatusCodePrinting)
				{
					if (retVal != null && beJobTime != null)
					{
						nextWaitingJobPrintStartTime = retVal + beJobTime;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Print Size (display) for a Job is acquired in HDD type or Queue type.
		/// </summary>
		/// <param name="jobPSizeInfo">Job Size information</param>
		/// <param name="modelName">printer model name</param>
		/// <returns>Print Size (display)</returns>
		public static string JobPaperSizeFormatedToString(JobPaperSizeInfo jobPSizeInfo, string modelName)
		{
			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			string retVal = Properties.Resources.UnknownText;

			if (jobPSizeInfo != null && model != null)
			{
				// Millimetres are the default; only the inch unit kind switches to inch output.
				bool unitIsMm = true;

				if (jobPSizeInfo.LengthUnitKind == DefineConstants.LengthUnitKind.Item_Inch)
				{
					unitIsMm = false;
				}

				// Roll paper is shown as width x height from the used-size values; for example,
				// 610 and 900 give "610x900". In inches, each value is divided by
				// MM_TO_INCH_FACTOR and formatted with two decimals. If both values are zero, the
				// Unknown text remains.
				if (jobPSizeInfo.PaperSrc == model.PaperSrcRoll)
				{
					if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
					{
						if (unitIsMm)
						{
							retVal = jobPSizeInfo.BePaperUseW.ToString() + "x" + jobPSizeInfo.BePaperUseH.ToString();
						}
						else
						{
							retVal = (jobPSizeInfo.BePaperUseW / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2") + "x" + (jobPSizeInfo.BePaperUseH / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2");
						}
					}
				}
				else if (jobPSizeInfo.PaperSrc == model.PaperSrcCut)
				{
					// Cut paper prefers the named size from the lookup table, and a null entry is
					// shown as Unknown.
					if (DefineConstants.paperSizeIdToString.ContainsKey(jobPSizeInfo.FrmdPaperSize))
					{
						retVal = DefineConstants.paperSizeIdToString[jobPSizeInfo.FrmdPaperSize];

						if (retVal == null)
						{
							retVal = Properties.Resources.UnknownText;
						}

						if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
						{
							// Orientation suffix: a height smaller than the width counts as
							// horizontal, and an equal or greater height as vertical.
							if (jobPSizeInfo.BePaperUseH < jobPSizeInfo.BePaperUseW)
							{
								retVal += Properties.Resources.PaperSizeTextHorizontal;
							}
							else
							{
								retVal += Properties.Resources.PaperSizeTextVertical;
							}
						}
					}
					else if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
					{
						// When the size id is not in the table, the numeric dimensions are shown
						// in the same way as for roll paper.
						if (unitIsMm)
						{
							retVal = jobPSizeInfo.BePaperUseW.ToString() + "x" + jobPSizeInfo.BePaperUseH.ToString();
						}
						else
						{
							retVal = (jobPSizeInfo.BePaperUseW / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2") + "x" + (jobPSizeInfo.BePaperUseH / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2");
						}
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Converting paper source id into the figure designated for display
		/// </summary>
		/// <param name="paperSrcId">Paper Source ID</param>
		/// <param name="modelName">printer model</param>
		/// <returns>Paper source to be designated for display</returns>
		private static string JobPaperSrcToString(ushort paperSrcId, string modelName)
		{
			AbstractPrinterModelInformation model = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

			// Unknown when the model is not recognized or the id matches neither the cut nor the
			// roll code.
			string retVal = Properties.Resources.UnknownText;
			if (model != null)
			{
                if (paperSrcId == model.PaperSrcCut)
				{
					retVal = Properties.Resources.PaperSrcText1;
				}
                else if (paperSrcId == model.PaperSrcRoll)
				{
					retVal = Properties.Resources.PaperSrcText2;
				}
				else
				{
					retVal = Properties.Resources.UnknownText;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Converting Paper Type ID into the figure designated for display
		/// </summary>
		/// <param name="paperTypeId">Paper tye ID</param>
		/// <returns>Paper type to be designated for display</returns>
		private static string JobPaperTypeToString(ushort paperTypeId)
		{
			string retVal = Properties.Resources.UnknownText;

			// Ids missing from the table, or mapped to null, give the Unknown text.
			if (DefineConstants.papertypeIdToString.ContainsKey(paperTypeId))
			{
				retVal = DefineConstants.papertypeIdToString[paperTypeId];

				if (retVal == null)
				{
					retVal = Properties.Resources.UnknownText;
				}
			}

			return retVal;
		}

		#endregion

		#endregion
	}
}
