/*
 * Two WPF value converters turn a job row's warning data into grid text and into an icon path.
 * Each accepts only a DataTypeValuePair marked as warning data whose value is a JobWarnningInfo.
 * Each builds model information from the pair's printer model name, takes the status codes from
 * it, and branches on waiting, printing or holding. For waiting and holding jobs, the text
 * converter calls private builders that decode flag bits into a localized reason plus a bracketed,
 * slash-separated list of ink, maintenance box or paper items. Neither converter converts back.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using WelneZo.HDDUtility.Properties;
using WelneZo.HDDUtility;
using static WelneZo.HDDUtility.DefineConstants;

namespace WelneZo.HDDUtility
{
	#region クラス
	/// <summary>
	/// ジョブ行情報のGridView部表示文字列へのコンバータクラス。
	/// </summary>
	internal class JobInfomationWarnningStringConverter : IValueConverter
	{
		#region パブリックメソッド
		/// <summary>
		/// ソースから値を変換するメソッド。
		/// </summary>
		/// <param name="value">変換対象オブジェクト。</param>
		/// <param name="targetType">ターゲットの型。</param>
		/// <param name="parameter">パラメータ。</param>
		/// <param name="culture">カルチャ情報。</param>
		/// <returns>ユーザーのワーニング情報から文字列を生成し返却する。</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Stays empty when the value is not matching warning data or the status has no branch,
			// so the cell shows nothing.
			string returnStr = string.Empty;
			bool isDisplayStatus = false;
			
			// Any string parameter, even an empty one, turns on plain status text; its content is
			// never read, and a missing or non-string parameter leaves it off.
			string sParameter = parameter as string;
			if (sParameter != null)
			{
				isDisplayStatus = true;
			}

			DataTypeValuePair dataTypeValuePair = value as DataTypeValuePair;
			if ((dataTypeValuePair != null) && (dataTypeValuePair.JobDataType == JobDataType.WarnnningDatas))
			{
				JobWarnningInfo jobWarnningInfo = dataTypeValuePair.JobDataValue as JobWarnningInfo;
				if (jobWarnningInfo != null)
				{
					// Status codes come from the model information, so the same numeric status can
					// take different branches for different printer models; the factory is called
					// on every conversion.
					var printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataTypeValuePair.TargetPrinterModelName);
					// Waiting, printing and holding are tested first and always produce their own
					// text (possibly empty); the finished states below are reached only for other
					// codes.
					if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeWaiting)
					{
						returnStr = CreateWarnningStringForWaitingJob(jobWarnningInfo.ExcWarnningUpper,
						                                              jobWarnningInfo.ExcWarnningLower,
						                                              printerModelInfo,
						                                              isDisplayStatus);
					}
					else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodePrinting)
					{
						// Printing jobs get this message whether or not status display is on.
						returnStr = Resources.JobExcMessage_1;
					}
					else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeHolding)
					{
						returnStr = CreateWarnningStringForHoldingJob(jobWarnningInfo.HoldCause,
						                                              printerModelInfo,
						                                              isDisplayStatus);
					}
					else if (isDisplayStatus)
					{
						// Completed, canceled and aborted jobs get text only in status mode; any
						// other unmatched code returns an empty string.
						if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeCompleted)
						{
							returnStr = Resources.JobStatus4Text;
						}
						else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeCanceled)
						{
							returnStr = Resources.JobStatus5Text;
						}
						else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeAborted)
						{
							returnStr = Resources.JobStatus6Text;
						}
					}
				}
			}
			return returnStr;
		}

		/// <summary>
		/// ターゲットから値を変換するメソッド。
		/// </summary>
		/// <param name="value">変換対象オブジェクト。</param>
		/// <param name="targetType">ソースの型。</param>
		/// <param name="parameter">パラメータ。</param>
		/// <param name="culture">カルチャ情報。</param>
		/// <returns>変換エラーを返却する。</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Bindings using this converter must be one-way, since writing back throws.
			throw new NotSupportedException();
		}
		#endregion
		
		#region プライベートメソッド
		/// <summary>
		/// Only hiByte is decoded, and each flag bit adds one item name to the list.
		/// </summary>
		private string CreateWarnningStringForWaitingJob(byte hiByte, byte loByte, AbstractPrinterModelInformation modelInfo, bool isDisplayStatus)
		{
			StringBuilder returnStr = new StringBuilder(100);
			// With any bit inside the All mask set, the result is the warning message followed by
			// brackets; otherwise it is empty, or the waiting status text in status mode.
			if ((hiByte & (byte)JobWarningFactorForWaitingJob.All) != (byte)JobWarningFactorForWaitingJob.None)
			{
				returnStr.Append(Resources.JobWarnningMessage_1);
				returnStr.Append("[");
				string warnningItemDetail;
				bool isExistWarnningItemDetail = false;
				// A set flag whose number has no entry in the model's name dictionary is skipped
				// silently; inks use keys 1 to 5 and maintenance boxes keys 1 to 2.
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.Ink1) == (byte)JobWarningFactorForWaitingJob.Ink1) &&
				    modelInfo.InkNamesDictionary.TryGetValue(1, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.Ink2) == (byte)JobWarningFactorForWaitingJob.Ink2) &&
				    modelInfo.InkNamesDictionary.TryGetValue(2, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.Ink3) == (byte)JobWarningFactorForWaitingJob.Ink3) &&
				    modelInfo.InkNamesDictionary.TryGetValue(3, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.Ink4) == (byte)JobWarningFactorForWaitingJob.Ink4) &&
				    modelInfo.InkNamesDictionary.TryGetValue(4, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.Ink5) == (byte)JobWarningFactorForWaitingJob.Ink5) &&
				    modelInfo.InkNamesDictionary.TryGetValue(5, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.MantenanceBox1) == (byte)JobWarningFactorForWaitingJob.MantenanceBox1) &&
				    modelInfo.MenteBoxNamesDictionary.TryGetValue(1, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (((hiByte & (byte)JobWarningFactorForWaitingJob.MantenanceBox2) == (byte)JobWarningFactorForWaitingJob.MantenanceBox2) &&
				    modelInfo.MenteBoxNamesDictionary.TryGetValue(2, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				// Paper needs no dictionary lookup, so its flag always adds the paper text.
				if ((hiByte & (byte)JobWarningFactorForWaitingJob.Paper) == (byte)JobWarningFactorForWaitingJob.Paper)
				{
					returnStr.Append(Resources.Paper_Text + "/");
					isExistWarnningItemDetail = true;
				}
				// Drops the trailing slash. For example, if Ink2 and Paper are set and ink key 2
				// maps to N, the result is the message then "[N/" plus the paper text then "]".
				// With no matched item the brackets stay empty as "[]".
				if (isExistWarnningItemDetail)
				{
					returnStr.Remove((returnStr.Length) - 1, 1);
				}
				returnStr.Append("]");
			}
			else if (isDisplayStatus)
			{
				returnStr.Append(Resources.JobStatus1Text);
			}
			return returnStr.ToString();
		}

		/// <summary>
		/// Bit positions of warnFlag are mapped through the model's dictionary to warning infos and
		/// then, through JobHoldingInfoToFactor, to factors. Only one reason is shown, in priority
		/// order: hold status, low supply, paper mismatch, no paper.
		/// </summary>
		private string CreateWarnningStringForHoldingJob(uint warnFlag, AbstractPrinterModelInformation modelInfo, bool isDisplayStatus)
		{
			StringBuilder returnStr = new StringBuilder(100);
			JobWarningFactorForHoldingJob collectFactor = JobWarningFactorForHoldingJob.None;
			HashSet<JobWarningInfoForHoldingJob> warningStates = new HashSet<JobWarningInfoForHoldingJob>();
			// Index is the bit position, starting at 0 for the lowest bit, and the loop ends once
			// no set bits remain. For example, warnFlag 5 (binary 101) looks up positions 0 and 2,
			// then stops after position 2 because the shifted value becomes 0.
			for (int index = 0; (warnFlag > 0) && (index <= 32); warnFlag >>= 1, index++)
			{
				JobWarningInfoForHoldingJob warnningInfoForHoldingJob;
				// Set bits without an entry in this model's dictionary add nothing to either the
				// set or the factor.
				if (((warnFlag & 1) > 0) && (modelInfo.JobWarningInfoForHoldingJobDictionary.TryGetValue(index, out warnningInfoForHoldingJob)))
				{
					// Keeping each matched info in a set lets the detail branches below test
					// individual items, while collectFactor only records which reason groups
					// occurred.
					warningStates.Add(warnningInfoForHoldingJob);
					DefineConstants.JobWarningFactorForHoldingJob warnningFactor = JobHoldingInfoToFactor[warnningInfoForHoldingJob];
					collectFactor |= warnningFactor;
				}
			}
			// The first matching group wins, so a hold status hides any low-supply or
			// paper-mismatch details that are also set.
			if ((collectFactor & JobWarningFactorForHoldingJob.HoldStatus) != JobWarningFactorForHoldingJob.None)
			{
				returnStr.Append(Resources.HoldReason_1);
			}
			else if ((collectFactor & JobWarningFactorForHoldingJob.InkLow) != JobWarningFactorForHoldingJob.None)
			{
				returnStr.Append(Resources.HoldReason_2);
				returnStr.Append("[");
				string warnningItemDetail;
				bool isExistWarnningItemDetail = false;
				// Low-supply items are tested in a fixed order, inks 1 to 11, then maintenance
				// boxes 1 to 3, then paper. This order sets their position in the list, and a name
				// missing from a dictionary skips that item.
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow1) && modelInfo.InkNamesDictionary.TryGetValue(1, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow2) && modelInfo.InkNamesDictionary.TryGetValue(2, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow3) && modelInfo.InkNamesDictionary.TryGetValue(3, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow4) && modelInfo.InkNamesDictionary.TryGetValue(4, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow5) && modelInfo.InkNamesDictionary.TryGetValue(5, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow6) && modelInfo.InkNamesDictionary.TryGetValue(6, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow7) && modelInfo.InkNamesDictionary.TryGetValue(7, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow8) && modelInfo.InkNamesDictionary.TryGetValue(8, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow9) && modelInfo.InkNamesDictionary.TryGetValue(9, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow10) && modelInfo.InkNamesDictionary.TryGetValue(10, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.InkLow11) && modelInfo.InkNamesDictionary.TryGetValue(11, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.MantenanceBoxLow1) && modelInfo.MenteBoxNamesDictionary.TryGetValue(1, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.MantenanceBoxLow2) && modelInfo.MenteBoxNamesDictionary.TryGetValue(2, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.MantenanceBoxLow3) && modelInfo.MenteBoxNamesDictionary.TryGetValue(3, out warnningItemDetail))
				{
					returnStr.Append(warnningItemDetail + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.PaperLow))
				{
					returnStr.Append(Resources.Paper_Text + "/");
					isExistWarnningItemDetail = true;
				}
				// Trailing slash removal works as in the waiting-job builder, leaving "[]" when no
				// item was named.
				if (isExistWarnningItemDetail)
				{
					returnStr.Remove((returnStr.Length) - 1, 1);
				}
				returnStr.Append("]");
			}
			else if ((collectFactor & JobWarningFactorForHoldingJob.DiffFrmdPaper) != JobWarningFactorForHoldingJob.None)
			{
				returnStr.Append(Resources.HoldReason_3);
				returnStr.Append("[");
				bool isExistWarnningItemDetail = false;
				// Mismatch items are listed in the order type, source, size, using fixed resource
				// text rather than model dictionaries.
				if (warningStates.Contains(JobWarningInfoForHoldingJob.PaperTypeDiff))
				{
					returnStr.Append(Resources.PaperTypeText + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.PaperSrcDiff))
				{
					returnStr.Append(Resources.PaperSrcText + "/");
					isExistWarnningItemDetail = true;
				}
				if (warningStates.Contains(JobWarningInfoForHoldingJob.PaperSizeDiff))
				{
					returnStr.Append(Resources.FrmdPaperSizeText + "/");
					isExistWarnningItemDetail = true;
				}
				if (isExistWarnningItemDetail)
				{
					returnStr.Remove((returnStr.Length) - 1, 1);
				}
				returnStr.Append("]");
			}
			else if ((collectFactor & JobWarningFactorForHoldingJob.NoPaper) != JobWarningFactorForHoldingJob.None)
			{
				// A no-paper hold shows only its reason, with no bracketed list.
				returnStr.Append(Resources.HoldReason_4);
			}
			else if (isDisplayStatus)
			{
				// No recognized factor yields the holding status text in status mode, and an empty
				// string otherwise.
				returnStr.Append(Resources.JobStatus3Text);
			}
			return returnStr.ToString();
		}
		#endregion
	}
	
	/// <summary>
	/// ジョブ行情報のGridView部背景画像ファイルパスへのコンバータクラス。
	/// </summary>
	internal class JobInfomationWarnningIconConverter : IValueConverter
	{
		#region パブリックメソッド
		/// <summary>
		/// ソースから値を変換するメソッド。
		/// </summary>
		/// <param name="value">変換対象オブジェクト。</param>
		/// <param name="targetType">ターゲットの型。</param>
		/// <param name="parameter">パラメータ。</param>
		/// <param name="culture">カルチャ情報。</param>
		/// <returns>ユーザーのワーニング情報から画像ファイルパスを生成して返却します。</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Holds a pack URI into the LFPHDDUtility assembly's res folder, or stays empty when
			// no icon applies.
			string returnStr = string.Empty;
			DataTypeValuePair dataTypeValuePair = value as DataTypeValuePair;
			if ((dataTypeValuePair != null) && (dataTypeValuePair.JobDataType == JobDataType.WarnnningDatas))
			{
				JobWarnningInfo jobWarnningInfo = dataTypeValuePair.JobDataValue as JobWarnningInfo;
				if (jobWarnningInfo != null)
				{
					var printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataTypeValuePair.TargetPrinterModelName);
					if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeWaiting)
					{
						// A waiting job gets an icon only when at least one warning bit is set,
						// matching the test the text converter uses.
						if ((jobWarnningInfo.ExcWarnningUpper & (byte)JobWarningFactorForWaitingJob.All) != (byte)JobWarningFactorForWaitingJob.None)
						{
							returnStr = "/LFPHDDUtility;component/res/STA_030_30.png";
						}
					}
					else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodePrinting)
					{
						// Printing jobs and holds caused by hold status share this same image.
						returnStr = "/LFPHDDUtility;component/res/STA_020_30.png";
					}
					else if (jobWarnningInfo.Status == printerModelInfo.JobStatusCodeHolding)
					{
						// Tests the raw HoldCause bits directly against the HoldStatus factor
						// value, requiring every one of its bits, instead of mapping bit positions
						// through the model dictionary as the text converter does.
						if ((jobWarnningInfo.HoldCause & (uint)(JobWarningFactorForHoldingJob.HoldStatus)) == (uint)(JobWarningFactorForHoldingJob.HoldStatus))
						{
							returnStr = "/LFPHDDUtility;component/res/STA_020_30.png";
						}
						else
						{
							returnStr = "/LFPHDDUtility;component/res/STA_030_30.png";
						}
					}
				}
			}
			// An empty result becomes DependencyProperty.UnsetValue, so the binding uses its
			// fallback value rather than an empty path.
			return (string.IsNullOrEmpty(returnStr) ? System.Windows.DependencyProperty.UnsetValue : returnStr);
		}

		/// <summary>
		/// ターゲットから値を変換するメソッド。
		/// </summary>
		/// <param name="value">変換対象オブジェクト。</param>
		/// <param name="targetType">ソースの型。</param>
		/// <param name="parameter">パラメータ。</param>
		/// <param name="culture">カルチャ情報。</param>
		/// <returns>変換エラーを返却します。</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// As with the text converter, only one-way conversion is supported.
			throw new NotSupportedException();
		}
		#endregion
	}
	#endregion
}
