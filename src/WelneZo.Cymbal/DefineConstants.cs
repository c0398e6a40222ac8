/*
 * Static holder of the program's shared values: identity strings, WPF pack URIs for toolbar and
 * job-status icons, integer result codes for HDD operations and unit-conversion factors. It also
 * holds enums for row counts, length units, job information and column kinds, printer status,
 * warning and error codes, device flag bits and timeout spans. Two read-only dictionaries map
 * numeric paper size and paper type IDs to strings from Properties.Resources. Those strings are
 * copied into the dictionaries once, when the type is first used, so later culture changes do not
 * alter them. Nothing here holds behaviour; everything is read as DefineConstants.Member.
 */
using System;
using System.Collections.Generic;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// 共通の定数を格納する
    /// </summary>
    static class DefineConstants
    {

        #region アプリケーション情報

        /// <summary>
        /// A compile-time constant, so every running copy of the program gets exactly the same
        /// name, which any name shared between processes depends on.
        /// </summary>
        public const string APP_MUTEX = "LFPHDDUtility_81565F1B-D25F-4142-9372-3B18371D10C5";
        /// <summary>
        /// Verbatim string, so the backslash is a path separator rather than an escape. The path
        /// has no drive or root, so it must be combined with a base folder before use.
        /// </summary>
        public const string APP_DIR = @"MIVOLIX\LFP HDD Utility";
        /// <summary>
        /// Bare file name with no directory; it has to be joined to a folder to form a full path.
        /// </summary>
        public const string LOG_FILENAME = "LFPHDDUtilLog.txt";

        /// <summary>
        /// Model names are matched by exact, case-sensitive string equality, as in the factory and
        /// in OperaPrinterModelInformation, so any change in spacing or case stops a model from
        /// matching.
        /// </summary>
        public const string PRINTERMODEL_OPERA24 = "MIVOLIX SC-T3000 Series";
        public const string PRINTERMODEL_OPERA36 = "MIVOLIX SC-T5000 Series";
        public const string PRINTERMODEL_OPERA44 = "MIVOLIX SC-T7000 Series";

        /// <summary>
        /// WPF pack URI in the short form "/AssemblyName;component/path". It resolves to a resource
        /// compiled into the assembly named LFPHDDUtility under its res folder, so the image must
        /// be built as a resource there and the assembly name must stay as written.
        /// </summary>
        public const string PRN_INFO_ICONPATH = "/LFPHDDUtility;component/res/STA_020_30.png";
        public const string PRN_WARN_ICONPATH = "/LFPHDDUtility;component/res/STA_030_30.png";
        public const string PRN_ERR_ICONPATH = "/LFPHDDUtility;component/res/STA_040_30.png";
        /// <summary>
        /// Toolbar icons come in ENABLE/DISABLE pairs, one pair per command, so replacing a
        /// command's image means updating both paths.
        /// </summary>
        public const string PRN_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_020.png";
        public const string PRN_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_021.png";
        public const string DEL_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_060.png";
        public const string DEL_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_061.png";
        public const string HOLD_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_030.png";
        public const string HOLD_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_031.png";
        public const string HOLDCANCEL_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_040.png";
        public const string HOLDCANCEL_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_041.png";
        public const string CANCEL_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_050.png";
        public const string CANCEL_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_051.png";
        public const string DETAIL_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TBL_070.png";
        public const string DETAIL_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TBL_071.png";
        public const string UPDATE_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TBL_080.png";
        public const string UPDATE_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TBL_081.png";

        /// <summary>
        /// One icon per job state named by AbstractPrinterModelInformation's JobStatusCode
        /// properties (waiting, printing, holding, completed, canceled, aborted), plus an unknown
        /// icon and a waiting-with-warning variant.
        /// </summary>
        public const string JOBSTATUS_UNKNOWN_ICONPATH = "/LFPHDDUtility;component/res/JST_050.png";
        public const string JOBSTATUS_WAITING_ICONPATH = "/LFPHDDUtility;component/res/JST_020.png";
        public const string JOBSTATUS_WAITING_WITH_WARN_ICONPATH = "/LFPHDDUtility;component/res/JST_030.png";
        public const string JOBSTATUS_PRINTING_ICONPATH = "/LFPHDDUtility;component/res/JST_010.png";
        public const string JOBSTATUS_HOLDING_ICONPATH = "/LFPHDDUtility;component/res/JST_040.png";
        public const string JOBSTATUS_COMPLETED_ICONPATH = "/LFPHDDUtility;component/res/JST_070.png";
        public const string JOBSTATUS_CANCELED_ICONPATH = "/LFPHDDUtility;component/res/JST_080.png";
        public const string JOBSTATUS_ABORTED_ICONPATH = "/LFPHDDUtility;component/res/JST_090.png";

        #endregion

        #region HDD Resultコード
        /// <summary>
        /// 成功
        /// </summary>
        public const int HDD_REPLY_SUCCESS = 0;
        /// <summary>
        /// プリンタ通信側の不明なエラー
        /// </summary>
        public const int HDD_REPLY_UNKNOWN_ERROR = -1;
        /// <summary>
        /// 実行系のエラー
        /// </summary>
        public const int HDD_REPLY_COMMAND_ERROR = -2;
        /// <summary>
        /// プリンタ通信側のエラーで処理Abortしている
        /// </summary>
        public const int HDD_EXEC_ABORT = -3;

        #endregion

        #region ユーザー領域 (3)_JOB_INFO(228) 使用時のパラメータ 05h:97 ON

        #region 変換係数など
        /// <summary>
        /// mm をインチに変換する変換係数
        /// </summary>
        public const double MM_TO_INCH_FACTOR = 25.4;
        /// <summary>
        /// Bin単位のインク使用量を ml に変換する変換係数
        /// </summary>
        public const double INKUSEBIN_TO_ML_FACTOR = 0.01;

        #endregion

        #endregion

        #region 固定値 Ojbg ordertype をGUIを基準にする場合で使用する

        /// <summary>
        /// DisplaySumKind Enum 表示行数
        /// </summary>
        public enum DisplaySumKind : int
        {
            /// <summary>
            /// Each member's value is the row count itself, so casting gives the number of rows
            /// directly, e.g. (int)Item_50 is 50.
            /// </summary>
            Item_25 = 25,
            Item_50 = 50,
            Item_100 = 100,
            Item_200 = 200,
            /// <summary>
            /// Item_All is 500, so used as a count, "all" means at most 500 rows.
            /// </summary>
            Item_All = 500

        }

        /// <summary>
        /// LengthUnitKind Enum 長さの単位
        /// </summary>
        public enum LengthUnitKind : int
        {
            /// <summary>
            /// Numbering starts at 1, so default(LengthUnitKind), which is 0, matches neither named
            /// unit.
            /// </summary>
            Item_Mm= 1,
            Item_Inch = 2,
           
        }

        /// <summary>
        /// JobInformationType Enum ジョブの情報の種類
        /// </summary>
        public enum JobInformationType : int
        {
            /// <summary>
            /// JobInfoTypeInQue is 0, so it is also the value of an uninitialized field of this
            /// type.
            /// </summary>
            JobInfoTypeInQue = 0,
            JobInfoTypeInHDD = 1,
            JobInfoTypeHistory = 2,
        }

        /// <summary>
        /// JobDataType Enum ジョブ情報の種類
        /// </summary>
        public enum JobDataType : int 
        { 
            // Obj情報表示関係
	        IconData        = 0,
	        /// <summary>
	        /// Values run without gaps from 0 to 21, so they can index a 22-element array.
	        /// Inserting a member in the middle would shift every value after it.
	        /// </summary>
	        JobNameData     = 1,
	        JobStatusData   = 2,
	        UserNameData    = 3,
	        HostNameData    = 4,
	        PaperSrcData    = 5,
	        PaperSizeData   = 6,
	        PaperTypeData   = 7,
	        PageNumData     = 8,
	        CopyNumData     = 9,
	        EntryTimeData   = 10,
	        StartTimeData   = 11,
	        EndTimeData     = 12,
	        BeJobTimeData   = 13,
	        JobTimeData     = 14,
	        /// <summary>
	        /// InkUse1 through InkUse5 are InkUseTotal plus the slot number, e.g. slot 3 gives 15 +
	        /// 3 = 18, which is InkUse3. This covers the five ink keys 1–5 that
	        /// OperaPrinterModelInformation registers.
	        /// </summary>
	        InkUseTotal     = 15,
	        InkUse1         = 16,
	        InkUse2         = 17,
	        InkUse3         = 18,
	        InkUse4         = 19,
	        InkUse5         = 20,
	        /// <summary>
	        /// As the last member, new kinds can be appended here without changing any earlier
	        /// value.
	        /// </summary>
	        WarnnningDatas  = 21,

        }

        /// <summary>
        /// 紙種の説明に必要なもの。
        /// Keyが各PrinterModel で サポートされているか、
        /// Valueは、Resource.PaperSizeTextX.
        /// これを条件にGUIを反映する。
        /// </summary>
        public static readonly IDictionary<UInt16, String> paperSizeIdToString = new Dictionary<UInt16, String>()
        {
          {0, Properties.Resources.PaperSizeText0},
          {62, Properties.Resources.PaperSizeText62},
          {61, Properties.Resources.PaperSizeText61},
          {67, Properties.Resources.PaperSizeText67},
          {130, Properties.Resources.PaperSizeText130},
          {131, Properties.Resources.PaperSizeText131},
          {132, Properties.Resources.PaperSizeText132},
          {133, Properties.Resources.PaperSizeText133},
          {1, Properties.Resources.PaperSizeText1},
          {64, Properties.Resources.PaperSizeText64},
          {68, Properties.Resources.PaperSizeText68},
          {134, Properties.Resources.PaperSizeText134},
          {135, Properties.Resources.PaperSizeText135},
          {153, Properties.Resources.PaperSizeText153},
          {154, Properties.Resources.PaperSizeText154},
          {155, Properties.Resources.PaperSizeText155},
          {136, Properties.Resources.PaperSizeText136},
          {137, Properties.Resources.PaperSizeText137},
          {138, Properties.Resources.PaperSizeText138},
          {139, Properties.Resources.PaperSizeText139},
          {12, Properties.Resources.PaperSizeText12},
          {69, Properties.Resources.PaperSizeText69},
          {65, Properties.Resources.PaperSizeText65},
          {70, Properties.Resources.PaperSizeText70},
          {128, Properties.Resources.PaperSizeText128},
          {140, Properties.Resources.PaperSizeText140},
          {129, Properties.Resources.PaperSizeText129},
          {141, Properties.Resources.PaperSizeText141},
          {142, Properties.Resources.PaperSizeText142},
          {143, Properties.Resources.PaperSizeText143},
          {144, Properties.Resources.PaperSizeText144},
          {145, Properties.Resources.PaperSizeText145},
          {146, Properties.Resources.PaperSizeText146},
          {150, Properties.Resources.PaperSizeText150},
          {151, Properties.Resources.PaperSizeText151},
          {152, Properties.Resources.PaperSizeText152}
        };


        /// <summary>
        /// 給紙タイプの説明に必要なもの。
        /// Keyが各PrinterModel で サポートされているか、
        /// Valueは、Resource.PaperTypeTextX.
        /// これを条件にGUIを反映する。
        /// </summary>
        public static readonly IDictionary<UInt16, String> papertypeIdToString = new Dictionary<UInt16, String>()
        {
          {0, Properties.Resources.PaperTypeText0},
          {139, Properties.Resources.PaperTypeText139},
          {137, Properties.Resources.PaperTypeText137},
          {138, Properties.Resources.PaperTypeText138},
          {144, Properties.Resources.PaperTypeText144},
          {140, Properties.Resources.PaperTypeText140},
          {141, Properties.Resources.PaperTypeText141},
          {11, Properties.Resources.PaperTypeText11},
          {12, Properties.Resources.PaperTypeText12},
          {130, Properties.Resources.PaperTypeText130},
          {128, Properties.Resources.PaperTypeText128},
          {146, Properties.Resources.PaperTypeText146},
          {29, Properties.Resources.PaperTypeText29},
          {15, Properties.Resources.PaperTypeText15},
          {147, Properties.Resources.PaperTypeText147},
          {149, Properties.Resources.PaperTypeText149},
          {135, Properties.Resources.PaperTypeText135},
          {136, Properties.Resources.PaperTypeText136},
          {134, Properties.Resources.PaperTypeText134},
          {133, Properties.Resources.PaperTypeText133},
          {151, Properties.Resources.PaperTypeText151},
          {13, Properties.Resources.PaperTypeText13},
          {145, Properties.Resources.PaperTypeText145},
          {150, Properties.Resources.PaperTypeText150},
          {161, Properties.Resources.PaperTypeText161},
          {162, Properties.Resources.PaperTypeText162},
          {164, Properties.Resources.PaperTypeText164},
          {167, Properties.Resources.PaperTypeText167}
        };

        #endregion

        #region インストーラ情報

        /// <summary>
        /// HDDユーティリティ インストーラー 製品コード
        /// </summary>
        public const string APP_INSTALLER_PRODUCT_GUID = @"{A7D85DDE-C2E2-49D4-AEC2-D2F71E3D94C7}";

        #endregion

        #region プリンタステータス
        
        /// <summary>
        /// Values are not contiguous: 1, 8–10, 13, 14 and 16–18 have no member. Casting such a
        /// number to this enum still succeeds and yields an unnamed value, so code that switches on
        /// it needs a default branch.
        /// </summary>
        public enum PrinterStatusCodes
        {
            /// <summary>
            /// The two negative members sit below zero, so they cannot collide with any
            /// non-negative status number.
            /// </summary>
            NoSelectedPrinter = -2,
            GetErr = -1,
            Error = 0,

            Busy = 2,
            Wait = 3,
            Idle = 4,
            DisabledPrinting = 5,
            DryingInk = 6,
            Cleaning = 7,
            WaitingPaperInitializing = 11,
            PaperInitializing = 12,
            PrinterInitializing = 15,
            NWStandby = 19
        }
        #endregion

        #region 警告通知情報
        /// <summary>
        /// プリンタの警告種別を把握するための定数。
        /// これによってプリンタオブジェクトの警告内容を取得する。
        /// </summary>
        public enum PrinterWarnningCodes
        {
            /// <summary>
            /// ステータス情報取得NG。
            /// </summary>
            GerErr = -1,
            /// <summary>
            /// ロール紙残量少なくとも。
            /// </summary>
            PaperNearEnd = 0,
            /// <summary>
            /// インク残量2.6%以下。
            /// </summary>
            InkLow1 = 0x10,
            /// <summary>
            /// インク残量4.2%以下。
            /// </summary>
            InkLow2 = 0x11,
            /// <summary>
            /// インク残量6.5%以下。
            /// </summary>
            InkLow3 = 0x12,
            /// <summary>
            /// インク残量14.5%以下。
            /// </summary>
            InkLow4 = 0x13,
            /// <summary>
            /// Completes the consecutive range 0x10–0x14, so InkLowN equals 0x10 + N − 1, e.g. 0x10
            /// + 4 = 0x14.
            /// </summary>
            InkLow5 = 0x14,
            /// <summary>
            /// インク吸収BOX左残量限界近くなくとも。
            /// </summary>
            MenteBoxLeftNearFull = 0x20,
            /// <summary>
            /// メンテナンスリクエスト。
            /// </summary>
            MentenanceRequest = 0x21,
            /// <summary>
            /// インク吸収BOX右残量限界近くなくとも。
            /// </summary>
            MenteBoxRightNearFull = 0x22,
            /// <summary>
            /// カッターメンテナンス警告。
            /// </summary>
            CuterMentenanceWarnning = 0x62
        }

        #endregion

        #region プリンターエラー情報
        /// <summary>
        /// Codes are sparse and not declared in numeric order. An enum value depends only on its
        /// explicit number, so member order has no effect on conversion or comparison.
        /// </summary>
        public enum PrinterErrorCodes
        {
            GetErr = -1,
            Fatal = 0,
            OtherIFisSelected = 1,
            FrontCoverOpen = 2,
            PaperJam = 4,
            InkErr = 5,
            PaperOut = 6,
            SettingPanel = 7,
            PaperSrcError = 9,
            CutPaperSizeError = 0x0A,
            CutPaperEjectError = 0x0E,
            MenteBoxLeftFull = 0x10,
            /// <summary>
            /// Declared between 0x10 and 0x14 even though its value is 0x2E; it is still distinct
            /// from every other member.
            /// </summary>
            MenteBoxRightFull = 0x2E,
            PaperCutError = 0x14,
            PaperLeverError = 0x15,
            PaperRecognizedError = 0x17,
            PaperFeedError = 0x18,
            InkCoverOpen = 0x1A,
            InkCartridgeError = 0x1B,
            MenteBoxLeftOut = 0x22,
            MenteBoxRightOut = 0x2D,
            CommandError = 0x24,
            InkMarkSensorError = 0x26,
            AutoAdjustError = 0x27,
            MenteBoxCoverOpen = 0x36,
            MenteBoxOutOfCap = 0x3C,
            InkCartridgeNotEnough = 0x3D,
            PaperTakingUpError = 0x3E,
            PaperRemoveWaitError = 0x3F,
            TakingUpDeviceError = 0x43,
            OutOfMemoryError = 0x48,
            Copying = 0x4F,
            StrageDeviceError = 0x50,
        }

        #endregion

        #region プリンタの情報

        /// <summary>
        /// Each member is a single bit: 0x08 is bit 3, 0x20 is bit 5 and 0x40 is bit 6. For
        /// example, a byte of 0x48 has HDDOptionFlag and PWSettingFlag set but not
        /// TakingUpUSBDeviceConnectFlag, and tests take the form (value &amp; HDDOptionFlag) != 0.
        /// Bits 0–2, 4 and 7 have no name, so a value holding only those prints as a number.
        /// </summary>
        [Flags]
        public enum PrinterDeviceInfo2 : byte
        {
            PWSettingFlag = 0x08,
            TakingUpUSBDeviceConnectFlag = 0x20,
            HDDOptionFlag = 0x40,
        }

        #endregion

        /// <summary>都度追加の処理内容タイムアウト時間を帰すenum</summary>
        public enum SpanKind : int
        {
            /// <summary>
            /// Long holds the same number as MAX_WAIT_TIME, 60000; Short and Default are one sixth
            /// and one half of it.
            /// </summary>
            Short = 10000,
            Default = 30000,
            Long = 60000,
        }

        /// <summary>コマンドレスポンスのタイムアウト毎追加時間</summary>
        public const int   MAX_WAIT_TIME = 60000;

    }
}
