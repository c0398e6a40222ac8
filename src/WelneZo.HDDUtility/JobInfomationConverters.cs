/*
 * Two WPF value converters that render one job-information entry, a DataTypeValuePair, for
 * display: JobInfomationDisplayConverter produces the value text and JobInfomationTypeConverter
 * produces the matching label, both chosen by the pair's JobDataType. Durations become
 * minutes'seconds" text, dates use the current culture's "G" pattern, ink amounts are scaled by
 * INKUSEBIN_TO_ML_FACTOR and shown with two decimals, and the remaining types pass their value
 * through. Printer-model details come from PrinterModelInformationFactory using the pair's
 * TargetPrinterModelName; the value converter needs them only for the BeJob time prefix, the label
 * converter only for ink names. Input that is not a DataTypeValuePair, or a type no case handles,
 * yields UnknownText, and neither converter supports converting back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace WelneZo.HDDUtility
{
	#region 情報表示用コンバータ
	/// <summary>
	/// ジョブ情報表示用コンバータクラス
	/// </summary>
	internal class JobInfomationDisplayConverter : IValueConverter
	{
		#region IValueConverter メンバ

		#region Convertメソッド

		/// <summary>
		/// データに応じた情報に変更する
		/// </summary>
		/// <param name="value">入力データ</param>
		/// <param name="targetType">出力データ</param>
		/// <param name="parameter">パラメータ</param>
		/// <param name="culture">コンバータ処理時に使用するカルチャ情報</param>
		/// <returns>データに応じた情報</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			//未知のデータがした時の表示文字列
			object resultValue = Properties.Resources.UnknownText;
			// The as cast gives null for null or any other type, which skips the switch so the
			// UnknownText default is returned.
			var data = value as DataTypeValuePair;
			//データの種類ごとにコンバートする
			if(null != data)
			{
				switch(data.JobDataType)
				{
					case DefineConstants.JobDataType.BeJobTimeData:
					{				//時間
						// A null value or one that is not a boxed TimeSpan gives an empty
						// nullable, which is shown as the N/A text instead of a time.
						var beJobTime = data.JobDataValue as TimeSpan?;
						if (beJobTime.HasValue)
						{
							// Whole minutes and leftover seconds are taken from TotalSeconds and
							// truncated by the int casts, with no hour part: 125.7 s gives 2 and
							// 5, so "2'05\"", and 3700 s gives "61'40\"".
							var minuteData = (int)(beJobTime.Value.TotalSeconds / 60);
							var reminderData = (int)(beJobTime.Value.TotalSeconds % 60);
							var firstResult = minuteData.ToString(CultureInfo.InvariantCulture) + "'" + reminderData.ToString("D2", CultureInfo.InvariantCulture) + "\"";
							// Unlike the plain job time, this text may get a prefix, which depends
							// on the job status carried in OptionInfo.
							resultValue = EditBeJobTimeString(data, firstResult);
						}
						else
						{
							resultValue = Properties.Resources.ValueNAString;
						}
					}
						break;

					// These types are returned as the raw object, so any formatting is left to the
					// binding target.
					case DefineConstants.JobDataType.CopyNumData:		//印刷部数
					case DefineConstants.JobDataType.HostNameData:		//ホスト名
					case DefineConstants.JobDataType.IconData:			//アイコン
					case DefineConstants.JobDataType.JobNameData:		//ジョブ名
					case DefineConstants.JobDataType.JobStatusData:		//ステータス
					resultValue = data.JobDataValue;
					break;

					case DefineConstants.JobDataType.EndTimeData:		//ジョブ完了終了間
					{
						var endTimeData = data.JobDataValue as DateTime?;
						if (endTimeData.HasValue)
						{
							// Formatting uses DateTimeFormatInfo.CurrentInfo, the current thread
							// culture, not the culture argument passed to Convert.
							resultValue = endTimeData.Value.ToString("G", DateTimeFormatInfo.CurrentInfo);
						}
						else
						{
							resultValue = Properties.Resources.ValueNAString;
						}
					}
						break;
					case DefineConstants.JobDataType.EntryTimeData:		//ジョブ受付
					{
						var entryTimeData = data.JobDataValue as DateTime?;
						if (entryTimeData.HasValue)
						{
							resultValue = entryTimeData.Value.ToString("G", DateTimeFormatInfo.CurrentInfo);
						}
						else
						{
							resultValue = Properties.Resources.ValueNAString;
						}
					}
						break;

					case DefineConstants.JobDataType.JobTimeData:		//印刷時間
					{
						var jobTime = data.JobDataValue as TimeSpan?;
						if (jobTime.HasValue)
						{
							var minuteData = (int)(jobTime.Value.TotalSeconds / 60);
							var reminderData = (int)(jobTime.Value.TotalSeconds % 60);
							// Same minutes'seconds" layout as the BeJob time, but never prefixed.
							resultValue = minuteData.ToString(CultureInfo.InvariantCulture) + "'" + reminderData.ToString("D2", CultureInfo.InvariantCulture) + "\"";
						}
						else
						{
							resultValue = Properties.Resources.ValueNAString;
						}
					}
						break;
					case DefineConstants.JobDataType.PageNumData:		//印刷ページ
					case DefineConstants.JobDataType.PageNumData_2:		//印刷ページ_2
					case DefineConstants.JobDataType.PaperSizeData:		//用紙サイズ
					case DefineConstants.JobDataType.PaperUseData:		//用紙の種類
					case DefineConstants.JobDataType.PaperSrcData:		//フィーダ
					case DefineConstants.JobDataType.PaperTypeData:		//用紙種類
					// Page, paper and feeder values are passed through unchanged, like the text
					// fields above.
					resultValue = data.JobDataValue;
					break;
					case DefineConstants.JobDataType.StartTimeData:	//ジョブ開始
					{
						var startTimeData = data.JobDataValue as DateTime?;
						if (startTimeData.HasValue)
						{
							resultValue = startTimeData.Value.ToString("G", DateTimeFormatInfo.CurrentInfo);
						}
						else
						{
							resultValue = Properties.Resources.ValueNAString;
						}
					}
						break;
					case DefineConstants.JobDataType.UserNameData:		//ユーザー名
					resultValue = data.JobDataValue;
					break;

					case DefineConstants.JobDataType.InkUseTotal:		//インク量（全ターゲット）
					{
						// The value must be a boxed uint, because the unboxing cast throws for
						// null or any other boxed type. The raw count is multiplied by the factor
						// and formatted "N2" with the current culture, giving two decimals and
						// group separators.
						double ret = ((uint)data.JobDataValue) * DefineConstants.INKUSEBIN_TO_ML_FACTOR;
						resultValue = ret.ToString("N2");
					}
						break;
					case DefineConstants.JobDataType.InkUse1:			//インク量 1
					case DefineConstants.JobDataType.InkUse2:			//インク量 2
					case DefineConstants.JobDataType.InkUse3:			//インク量 3
					case DefineConstants.JobDataType.InkUse4:			//インク量 4
					case DefineConstants.JobDataType.InkUse5:			//インク量 5
					case DefineConstants.JobDataType.InkUse6:			//インク量 6
					case DefineConstants.JobDataType.InkUse7:			//インク量 7
					case DefineConstants.JobDataType.InkUse8:			//インク量 8
					case DefineConstants.JobDataType.InkUse9:			//インク量 9
					case DefineConstants.JobDataType.InkUse10:			//インク量10
					case DefineConstants.JobDataType.InkUse11:			//インク量11
					{
						// Each of the eleven per-ink values uses the same uint-to-"N2" conversion
						// as the total.
						double ret = ((uint)data.JobDataValue) * DefineConstants.INKUSEBIN_TO_ML_FACTOR;
						resultValue = ret.ToString("N2");
					}
						break;

					// Unlisted types leave the UnknownText set at the start.
					default:
						break;
				}
			}

			return resultValue;
		}

		#endregion Convertメソッド

		#region ConvertBackメソッド

		/// <summary>
		/// コンバートしたデータをもとに戻す
		/// </summary>
		/// <param name="value">入力データ</param>
		/// <param name="targetType">出力データ</param>
		/// <param name="parameter">パラメータ</param>
		/// <param name="culture">コンバータ処理時に使用するカルチャ情報</param>
		/// <returns>実行結果</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way bindings can use this converter; any write-back throws.
			throw new NotSupportedException();
		}

		#endregion ConvertBackメソッド

		#endregion IValueConverter メンバ

		#region それ以外のメソッド

		/// <summary>
		/// Returns src unchanged unless the job is in the model's printing state, in which case the
		/// printing text and a space are put in front of it.
		/// </summary>
		private string EditBeJobTimeString(DataTypeValuePair dataSource, string src)
		{
			string ret = src;
			// The model is resolved from the pair's printer model name; a null result means no
			// prefix is added.
			AbstractPrinterModelInformation printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataSource.TargetPrinterModelName);

			//印刷BeJOBの時は印刷待ちの表記を追加する
			if(dataSource.OptionInfo !=null && printerModelInfo != null && dataSource.OptionInfo is ushort)
			{
				// The is ushort check above guards this unboxing, so other option types are
				// ignored rather than throwing.
				if((ushort)dataSource.OptionInfo == printerModelInfo.JobStatusCodePrinting)
				{
					// For example, src "2'05\"" becomes the PrintingBeJobTimeAddText resource, a
					// space, then "2'05\"".
					ret = Properties.Resources.PrintingBeJobTimeAddText + " "+ src;
				}
			}

			return ret;
		}

		#endregion それ以外のメソッド
	}
	#endregion 情報表示用コンバータ

	#region 情報タイプ変換コンバータ
	/// <summary>
	/// ジョブ情報タイプ変換コンバータクラス
	/// </summary>
	internal class JobInfomationTypeConverter : IValueConverter
	{
		#region IValueConverter メンバ

		#region Convertメソッド

		/// <summary>
		/// データの情報に応じた情報に変更する
		/// </summary>
		/// <param name="value">入力データ</param>
		/// <param name="targetType">出力データ</param>
		/// <param name="parameter">パラメータ</param>
		/// <param name="culture">コンバータ処理時に使用するカルチャ情報</param>
		/// <returns>実行結果</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			//未知のデータがした時の表示文字列
			var resultValue = Properties.Resources.UnknownText;
			var data = value as DataTypeValuePair;
			//データの種類ごとにコンバートする
			if(null != data)
			{
				// Resolved for every pair, but it is read only by the InkUse1 to InkUse11 cases.
				AbstractPrinterModelInformation printerModelInformation = PrinterModelInformationFactory.CreatePrinterModelInformation(data.TargetPrinterModelName);

				switch(data.JobDataType)
				{
					//無効の情報は無視する
					case DefineConstants.JobDataType.IconData:			//アイコン（表示しない）
						// IconData and unlisted types both break without assigning, so they yield
						// UnknownText.
						break;
					default:
						break;

					case DefineConstants.JobDataType.BeJobTimeData:		//時間
						// Each type below maps to a fixed localized label from the resources.
						resultValue = Properties.Resources.JobBeTimeText;
						break;
					case DefineConstants.JobDataType.CopyNumData:		//印刷部数
						resultValue = Properties.Resources.PrintCpyText;
						break;
					case DefineConstants.JobDataType.EndTimeData:		//ジョブ完了終了間
						resultValue = Properties.Resources.JobEndTimeText;
						break;
					case DefineConstants.JobDataType.EntryTimeData:		//ジョブ受付
						resultValue = Properties.Resources.JobEntryTimeText;
						break;
					case DefineConstants.JobDataType.HostNameData:		//ホスト名
						resultValue = Properties.Resources.HostNameText;
						break;
					case DefineConstants.JobDataType.JobNameData:		//ジョブ名
						resultValue = Properties.Resources.JobNameText;
						break;
					case DefineConstants.JobDataType.JobStatusData:		//ステータス
						resultValue = Properties.Resources.StatusText;
						break;
					case DefineConstants.JobDataType.JobTimeData:		//印刷時間
						resultValue = Properties.Resources.JobTimeText;
						break;
					case DefineConstants.JobDataType.PageNumData:		//印刷ページ
						resultValue = Properties.Resources.PageSumText;
						break;
					case DefineConstants.JobDataType.PageNumData_2:		//印刷ページ_2
						resultValue = Properties.Resources.PageSumText_2;
						break;
					case DefineConstants.JobDataType.PaperSizeData:		//用紙サイズ
						resultValue = Properties.Resources.FrmdPaperSizeText;
						break;
					case DefineConstants.JobDataType.PaperUseData:		//用紙の種類
						resultValue = Properties.Resources.PaperUse;
						break;
					case DefineConstants.JobDataType.PaperSrcData:		//フィーダ
						resultValue = Properties.Resources.PaperSrcText;
						break;
					case DefineConstants.JobDataType.PaperTypeData:		//用紙種類
						resultValue = Properties.Resources.PaperTypeText;
						break;
					case DefineConstants.JobDataType.StartTimeData:		//ジョブ開始受付
						resultValue = Properties.Resources.JobStrtTimeText;
						break;
					case DefineConstants.JobDataType.UserNameData:		//ユーザー名
						resultValue = Properties.Resources.UserNameText;
						break;

					case DefineConstants.JobDataType.InkUseTotal:		//インク量（全ターゲット）
						// The total uses the bare ink label, while the per-ink cases append an ink
						// name.
						resultValue = Properties.Resources.InkUseText;
						break;
					case DefineConstants.JobDataType.InkUse1:			//インク量 1
						// The InkUseN cases index InkNamesDictionary with keys 1 to 11. So InkUse3
						// yields InkUseText followed by "[", the name stored under key 3, and "]".
						// These cases need a non-null model whose dictionary holds that key.
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[1] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse2:			//インク量 2
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[2] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse3:			//インク量 3
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[3] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse4:			//インク量 4
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[4] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse5:			//インク量 5
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[5] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse6:			//インク量 6
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[6] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse7:			//インク量 7
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[7] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse8:			//インク量 8
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[8] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse9:			//インク量 9
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[9] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse10:			//インク量10
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[10] + @"]";
						break;
					case DefineConstants.JobDataType.InkUse11:			//インク量11
						resultValue = Properties.Resources.InkUseText + @"[" + printerModelInformation.InkNamesDictionary[11] + @"]";
						break;
				}
			}

			// Returns the label string, or UnknownText when no case assigned one.
			return resultValue;
		}

		#endregion Convertメソッド

		#region ConvertBackメソッド

		/// <summary>
		/// コンバートしたデータをもとに戻す
		/// </summary>
		/// <param name="value">入力データ</param>
		/// <param name="targetType">出力データ</param>
		/// <param name="parameter">パラメータ</param>
		/// <param name="culture">コンバータ処理時に使用するカルチャ情報</param>
		/// <returns>実行結果</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Labels cannot be turned back into data types, so converting back always throws.
			throw new NotSupportedException();
		}

		#endregion ConvertBackメソッド

		#endregion IValueConverter メンバ
	}
	#endregion 情報タイプ変換コンバータ
}
