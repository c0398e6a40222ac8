/*
 * Holds the application's shared constants: printer model names, image resource paths, printer
 * reply codes, unit factors, and enums and lookup tables that turn printer-reported numbers into
 * display text or warning categories. The const members are compiled into their callers, while the
 * four dictionaries are built once during type initialization. Their texts therefore come from
 * Properties.Resources in the culture current at that moment, and a later culture change does not
 * reach them. A duplicate key in any initializer would throw during that initialization, and an
 * indexer lookup of an ID absent from a table throws KeyNotFoundException, where TryGetValue does
 * not.
 */
using System;
using System.Collections.Generic;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// 定数(アプリケーション共通)を定義するクラスです。
    /// <para>[補足説明]</para>
    /// <para>本クラスでは、 本アプリケーションで用いられる定数を宣言します。</para>
    /// <para>スレッド安全性 : 本クラスはイミュータブルです。
    /// だたし、 <see cref="JobHoldingInfoToFactor"/>、
    /// <see cref="paperSizeIdToString"/>、
    /// <see cref="papertypeIdToString"/>
    /// および
    /// <see cref="cartridgeCodeToString"/>
    /// はメンバに代入しない前提です。
    /// </para>
    /// </summary>
    internal static class DefineConstants
    {
        /// <summary>アプリケーション起動確認用Mutex名</summary>
        public const string APP_MUTEX = "LFPHDDUtility_81565F1B-D25F-4142-9372-3B18371D10C5";
        /// <summary>アプリケーション情報フォルダパス</summary>
        public const string APP_DIR = @"EPSON\LFP HDD Utility";
        /// <summary>ログ格納ファイル名</summary>
        public const string LOG_FILENAME = "LFPHDDUtilLog.txt";
        /// <summary>OperaHDDを搭載しているプリンタ名</summary>
        public const string PRINTERMODEL_OPERA24 = "EPSON SC-T3000 Series";
        /// <summary>
        /// Each model name is one complete string, so under ordinary string equality a name that
        /// differs from these in case, spacing or suffix does not match.
        /// </summary>
        public const string PRINTERMODEL_OPERA36 = "EPSON SC-T5000 Series";
        public const string PRINTERMODEL_OPERA44 = "EPSON SC-T7000 Series";
        public const string PRINTERMODEL_OPERA_AD24 = "EPSON SC-T3200 Series";
        public const string PRINTERMODEL_OPERA_AD36 = "EPSON SC-T5200 Series";
        public const string PRINTERMODEL_OPERA_AD44 = "EPSON SC-T7200 Series";
        public const string PRINTERMODEL_OPERA_MR36 = "EPSON SC-T5200D Series";
        public const string PRINTERMODEL_OPERA_MR44 = "EPSON SC-T7200D Series";
        /// <summary>
        /// The PS variants are separate full strings, not built from the plain names, so a list of
        /// only the plain names does not include them.
        /// </summary>
        public const string PRINTERMODEL_OPERA_AD24PS = "EPSON SC-T3200PS Series";
        public const string PRINTERMODEL_OPERA_AD36PS = "EPSON SC-T5200PS Series";
        public const string PRINTERMODEL_OPERA_AD44PS = "EPSON SC-T7200PS Series";
        public const string PRINTERMODEL_OPERA_MR36PS = "EPSON SC-T5200DPS Series";
        public const string PRINTERMODEL_OPERA_MR44PS = "EPSON SC-T7200DPS Series";

        /// <summary>LafinHDDを搭載しているプリンタ名</summary>
        public const string PRINTERMODEL_LAFIN_24 = "EPSON SC-P7000 Series";
        /// <summary>
        /// This group has two names, and the same whole-string matching rule applies.
        /// </summary>
        public const string PRINTERMODEL_LAFIN_44 = "EPSON SC-P9000 Series";

        /// <summary>LandellHDDを搭載しているプリンタ名</summary>
        public const string PRINTERMODEL_LANDELL_24 = "EPSON SC-P6000 Series";
        public const string PRINTERMODEL_LANDELL_44 = "EPSON SC-P8000 Series";

        /// <summary>FusionHDDを搭載しているプリンタ名</summary>
        public const string PRINTERMODEL_FUSION_44 = "EPSON SC-P10000 Series";
        /// <summary>
        /// This group has four names: two plain and two PS variants.
        /// </summary>
        public const string PRINTERMODEL_FUSION_64 = "EPSON SC-P20000 Series";
        public const string PRINTERMODEL_FUSION_44PS = "EPSON SC-P10000PS Series";
        public const string PRINTERMODEL_FUSION_64PS = "EPSON SC-P20000PS Series";

        /// <summary>
        /// These are component-form resource paths that resolve against the assembly named in their
        /// first segment, LFPHDDUtility, not against the WelneZo.HDDUtility namespace. Renaming
        /// that assembly or moving the images out of res breaks every path here.
        /// </summary>
        public const string PRN_INFO_ICONPATH = "/LFPHDDUtility;component/res/STA_020_30.png";
        public const string PRN_WARN_ICONPATH = "/LFPHDDUtility;component/res/STA_030_30.png";
        public const string PRN_ERR_ICONPATH = "/LFPHDDUtility;component/res/STA_040_30.png";

        /// <summary>
        /// Command images come in pairs, an ENABLE path and a DISABLE path for each command, so
        /// adding a command means adding both paths and both image files.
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

        // ジョブ状態に応じて表示するアイコン
        public const string JOBSTATUS_UNKNOWN_ICONPATH = "/LFPHDDUtility;component/res/JST_050.png";
        /// <summary>
        /// Each job state has its own image path, and WAITING alone has a second variant for a
        /// waiting job with a warning.
        /// </summary>
        public const string JOBSTATUS_WAITING_ICONPATH = "/LFPHDDUtility;component/res/JST_020.png";
        public const string JOBSTATUS_WAITING_WITH_WARN_ICONPATH = "/LFPHDDUtility;component/res/JST_030.png";
        public const string JOBSTATUS_PRINTING_ICONPATH = "/LFPHDDUtility;component/res/JST_010.png";
        public const string JOBSTATUS_HOLDING_ICONPATH = "/LFPHDDUtility;component/res/JST_040.png";
        public const string JOBSTATUS_COMPLETED_ICONPATH = "/LFPHDDUtility;component/res/JST_070.png";
        public const string JOBSTATUS_CANCELED_ICONPATH = "/LFPHDDUtility;component/res/JST_080.png";
        /// <summary>
        /// Completed, canceled and aborted jobs each get a separate image, so the three end states
        /// stay distinguishable.
        /// </summary>
        public const string JOBSTATUS_ABORTED_ICONPATH = "/LFPHDDUtility;component/res/JST_090.png";

        /// <summary>
        /// The move-to-first images follow the same enable/disable pairing as the other command
        /// paths.
        /// </summary>
        public const string MOVETOFIRST_COMMAND_ENABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_070.png";
        public const string MOVETOFIRST_COMMAND_DISABLE_ICONPATH = "/LFPHDDUtility;component/res/TLB_071.png";
        #region プリンタ通信結果

        /// <summary>
        /// プリンタ通信結果が成功の場合の値
        /// </summary>
        public const int HDD_REPLY_SUCCESS = 0;

        /// <summary>
        /// プリンタ通信結果が不明なエラーの場合の値
        /// </summary>
        public const int HDD_REPLY_UNKNOWN_ERROR = -1;

        /// <summary>
        /// プリンタ通信結果がコマンドエラーの場合の値
        /// </summary>
        public const int HDD_REPLY_COMMAND_ERROR = -2;

        /// <summary>
        /// プリンタ通信結果が終了指示の場合の値
        /// </summary>
        public const int HDD_EXEC_ABORT = -3;

        #endregion

        #region 統計情報
        /// <summary>
        /// mmからinchへの換算基準値
        /// </summary>
        public const double MM_TO_INCH_FACTOR = 25.4d;
        /// <summary>
        /// インク使用量(bin値)をmlへ換算するための基準値
        /// </summary>
        public const double INKUSEBIN_TO_ML_FACTOR = 0.01d;
        #endregion

        #region Other

        /// <summary>
        /// アプリケーションのインストーラ固有のGUID
        /// </summary>
        public const string APP_INSTALLER_PRODUCT_GUID = "{A7D85DDE-C2E2-49D4-AEC2-D2F71E3D94C7}";

        /// <summary>
        /// 要求の最大待機時間
        /// </summary>
        public const int MAX_WAIT_TIME = 60000;   // ms

        #endregion

        #region Enum
        /// <summary>
        /// 情報格納場所列挙型(QUE_INFO、HDD_INFO、HISTORY)を表します。
        /// </summary>
        public enum JobInformationType
        {
            /// <summary>
            /// Values are implicit: 0, 1 and 2 in declaration order. default(JobInformationType) is
            /// therefore JobInfoTypeInQue, so an unset field of this type reads as the queue
            /// location.
            /// </summary>
            JobInfoTypeInQue,
            JobInfoTypeInHDD,
            JobInfoTypeHistory,
        }

        /// <summary>
        /// ジョブ保留の原因区分を表すフラグ。
        /// </summary>
        [Flags]
        public enum JobWarningFactorForHoldingJob : byte
        {
            /// <summary>0x01=電源による原因</summary>
            PowerOff = 1 << 0,
            /// <summary>0x02=消耗品による原因</summary>
            Supplies = 1 << 1,
            /// <summary>0x04=用紙設定による原因</summary>
            PaperSettings = 1 << 2,
            /// <summary>0x08=ユーザー操作による原因</summary>
            UserOperation = 1 << 3,
            /// <summary>原因なし</summary>
            None = 0,
            /// <summary>保留状態(電源による原因)</summary>
            HoldStatus = PowerOff,
            /// <summary>消耗品の不足</summary>
            InkLow = Supplies,
            /// <summary>用紙設定の相違</summary>
            DiffFrmdPaper = PaperSettings,
            /// <summary>ユーザー指定の一時停止</summary>
            NoPaper = UserOperation,
        }

        /// <summary>
        /// 処理待ちジョブの警告原因フラグ(ExcWarnningUpper)
        /// </summary>
        [Flags]
        public enum JobWarningFactorForWaitingJob : byte
        {
            /// <summary>
            /// None is zero, so a value with no bits set equals None, while HasFlag(None) is true
            /// for every value.
            /// </summary>
            None = 0,
            /// <summary>
            /// Ink1 through Ink5 use bits 0 to 4, with values 0x01, 0x02, 0x04, 0x08 and 0x10.
            /// </summary>
            Ink1 = 1 << 0,
            Ink2 = 1 << 1,
            Ink3 = 1 << 2,
            Ink4 = 1 << 3,
            Ink5 = 1 << 4,
            /// <summary>
            /// The two maintenance box bits are 0x20 and 0x40.
            /// </summary>
            MantenanceBox1 = 1 << 5,
            MantenanceBox2 = 1 << 6,
            /// <summary>
            /// Paper uses the top bit, 0x80; for example, Ink2 combined with Paper is 0x02 | 0x80 =
            /// 0x82.
            /// </summary>
            Paper = 1 << 7,
            /// <summary>
            /// All is 0xFF, so every one of the eight bits is set. (value &amp; All) == All holds
            /// only when every cause is present, and masking a byte with All leaves it unchanged.
            /// </summary>
            All = 0xFF,
        }

        /// <summary>
        /// ジョブ保留の警告情報列挙型
        /// </summary>
        public enum JobWarningInfoForHoldingJob : int
        {
            /// <summary>
            /// Members run from 0 to 20 with no gaps, and each one is a key in
            /// JobHoldingInfoToFactor. Looking up any named member succeeds, while an int cast
            /// outside that range, such as 21, is not found.
            /// </summary>
            PowerOff = 0,
            /// <summary>
            /// PowerOff and PowerCutOff both map to the factor bit 0x01, so the factor alone cannot
            /// tell them apart.
            /// </summary>
            PowerCutOff = 1,
            /// <summary>
            /// InkLowN has the value N + 1, so InkLow1 is 2 and InkLow11 is 12; all eleven map to
            /// the Supplies bit 0x02.
            /// </summary>
            InkLow1 = 2,
            InkLow2 = 3,
            InkLow3 = 4,
            InkLow4 = 5,
            InkLow5 = 6,
            InkLow6 = 7,
            InkLow7 = 8,
            InkLow8 = 9,
            InkLow9 = 10,
            InkLow10 = 11,
            InkLow11 = 12,
            /// <summary>
            /// The three maintenance box members, values 13 to 15, also map to Supplies.
            /// </summary>
            MantenanceBoxLow1 = 13,
            MantenanceBoxLow2 = 14,
            MantenanceBoxLow3 = 15,
            /// <summary>
            /// In the factor table, PaperLow counts as a supplies cause, not a paper settings
            /// cause.
            /// </summary>
            PaperLow = 16,
            /// <summary>
            /// PaperTypeDiff, PaperSrcDiff and PaperSizeDiff (17 to 19) map to PaperSettings, 0x04.
            /// OR-ing the factors of InkLow3 and PaperSizeDiff gives 0x02 | 0x04 = 0x06.
            /// </summary>
            PaperTypeDiff = 17,
            PaperSrcDiff = 18,
            PaperSizeDiff = 19,
            /// <summary>
            /// ManualHold, the highest value, is the only member that maps to UserOperation, 0x08.
            /// </summary>
            ManualHold = 20,
        }

        /// <summary>
        /// プリンタ固有情報（プリンタから取得）2 を表します。
        /// <para>スレッド安全性 : 本列挙体はイミュータブルです。
        /// </para>
        /// </summary>
        [Flags]
        public enum PrinterDeviceInfo2 : byte
        {
            /// <summary>
            /// bit3 PW設定フラグ
            /// </summary>
            PWSettingFlag = (byte)(1 << 3),

            /// <summary>
            /// bit5 巻き取り装置のUSB接続フラグ
            /// </summary>
            TakingUpUSBDeviceConnectFlag = (byte)(1 << 5),

            /// <summary>
            /// bit6 HDDオプションフラグ
            /// </summary>
            HDDOptionFlag = (byte)(1 << 6),
        };

        /// <summary>
        /// 用紙サイズIDと表示文字列の対応を表します。
        /// </summary>
        public static readonly IDictionary<UInt16, string> paperSizeIdToString = new Dictionary<UInt16, string>(){
            {0, Properties.Resources.PaperSizeText0},
            {62, Properties.Resources.PaperSizeText62},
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
        /// 用紙種類IDと表示文字列の対応を表します。
        /// </summary>
        public static readonly IDictionary<UInt16, string> papertypeIdToString = new Dictionary<UInt16, string>(){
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
            {167, Properties.Resources.PaperTypeText167},
            {142, Properties.Resources.PaperTypeText142},
            {143, Properties.Resources.PaperTypeText143},
            {148, Properties.Resources.PaperTypeText148},
            {16, Properties.Resources.PaperTypeText16},
            {39, Properties.Resources.PaperTypeText39},
            {25, Properties.Resources.PaperTypeText25},
            {169, Properties.Resources.PaperTypeText169},
            {171, Properties.Resources.PaperTypeText171}
        };

        /// <summary>
        /// インクカートリッジコードと表示文字列の対応を表します。
        /// </summary>
        public static readonly IDictionary<UInt16, string> cartridgeCodeToString = new Dictionary<UInt16, string>(){
            {1, Properties.Resources.InkName_PK},
            {3, Properties.Resources.InkName_C},
            {4, Properties.Resources.InkName_VM},
            {5, Properties.Resources.InkName_Y},
            {6, Properties.Resources.InkName_LC},
            {7, Properties.Resources.InkName_VLM},
            {10, Properties.Resources.InkName_LK},
            {11, Properties.Resources.InkName_MK},
            {13, Properties.Resources.InkName_V},
            {15, Properties.Resources.InkName_LLK},
            {16, Properties.Resources.InkName_O},
            {17, Properties.Resources.InkName_G}
        };    

        /// <summary>
        /// プリンタステータスコード列挙型
        /// </summary>
        public enum PrinterStatusCodes
        {
            /// <summary>
            /// NoSelectedPrinter (-2) and GetErr (-1) are the only negative members, and Error is
            /// 0. Numbers between named members, such as 1, 8 to 10, 14 and 16 to 18, have no name;
            /// an int cast to this enum with such a value keeps its number, and ToString returns
            /// digits.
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
            ChangingBlackInk = 13,
            PrinterInitializing = 15,
            NWStandby = 19,
            /// <summary>
            /// Standby is an alias of NWStandby with the same value, 19. The two compare equal, and
            /// Enum.ToString on 19 yields only one of the two names.
            /// </summary>
            Standby = NWStandby,
        };

        /// <summary>プリンタ警告情報列挙型</summary>
        public enum PrinterWarnningCodes
        {
            /// <summary>
            /// GerErr (-1) is the only negative member; all other codes are zero or above.
            /// </summary>
            GerErr = -1,
            PaperNearEnd = 0,
            /// <summary>
            /// Members without initializers count up from the previous one: InkLow1 is 16, InkLow2
            /// is 17, and so on up to InkLow11 at 26. Inserting or reordering a name here shifts
            /// every later value.
            /// </summary>
            InkLow1 = 16, InkLow2, InkLow3, InkLow4, InkLow5,
            InkLow6, InkLow7, InkLow8, InkLow9, InkLow10, InkLow11,
            /// <summary>
            /// By the same counting, which continues across the line break, MenteBoxLeftNearFull is
            /// 32, MentenanceRequest is 33 and MenteBoxRightNearFull is 34.
            /// </summary>
            MenteBoxLeftNearFull = 32, MentenanceRequest,
            MenteBoxRightNearFull,
            /// <summary>
            /// This member restarts the count explicitly at 36, so 35 has no name.
            /// </summary>
            MenteBoxCenterNearFull = 36,
            /// <summary>
            /// At 98, this is far above the other codes, and no member covers 37 to 97.
            /// </summary>
            CuterMentenanceWarnning = 98,
        };

        /// <summary>
        /// 警告情報変換における列挙体と警告ビットの関係(Key：警告情報enum値、Value:警告ビットの列挙体)
        /// </summary>
        /// <seealso cref="DefineConstants.JobWarningFactorForHoldingJob"/>
        /// <seealso cref="DefineConstants.JobWarningInfoForHoldingJob"/>
        public static readonly IDictionary<JobWarningInfoForHoldingJob, JobWarningFactorForHoldingJob>
            JobHoldingInfoToFactor = new Dictionary<JobWarningInfoForHoldingJob, JobWarningFactorForHoldingJob>()
            {
                // 電源による原因
                { JobWarningInfoForHoldingJob.PowerOff,           JobWarningFactorForHoldingJob.PowerOff },
                { JobWarningInfoForHoldingJob.PowerCutOff,        JobWarningFactorForHoldingJob.PowerOff },

                // 消耗品絡みの原因
                { JobWarningInfoForHoldingJob.InkLow1,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow2,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow3,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow4,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow5,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow6,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow7,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow8,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow9,            JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow10,           JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.InkLow11,           JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.MantenanceBoxLow1,  JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.MantenanceBoxLow2,  JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.MantenanceBoxLow3,  JobWarningFactorForHoldingJob.Supplies },
                { JobWarningInfoForHoldingJob.PaperLow,           JobWarningFactorForHoldingJob.Supplies },
                
                // 設定ミスによる原因
                { JobWarningInfoForHoldingJob.PaperTypeDiff,      JobWarningFactorForHoldingJob.PaperSettings },
                { JobWarningInfoForHoldingJob.PaperSrcDiff,       JobWarningFactorForHoldingJob.PaperSettings },
                { JobWarningInfoForHoldingJob.PaperSizeDiff,      JobWarningFactorForHoldingJob.PaperSettings },

                // ユーザー操作による原因
                { JobWarningInfoForHoldingJob.ManualHold,         JobWarningFactorForHoldingJob.UserOperation },
        };

        /// <summary>
        /// プリンタエラー情報列挙型
        /// </summary>
        public enum PrinterErrorCodes
        {
            /// <summary>
            /// Across both groups, every value from 0 to 68 is named exactly once, plus 72, 79, 80
            /// and GetErr at -1. Values 69 to 71 and 73 to 78 have no name, and an int cast to one
            /// of them yields an unnamed value whose ToString is just the number.
            /// </summary>
            GetErr = -1,
            /// <summary>
            /// Fatal is 0, which makes it the default value of any unset PrinterErrorCodes variable
            /// or field.
            /// </summary>
            Fatal = 0,
            OtherIFisSelected = 1,
            FrontCoverOpen = 2,
            PaperJam = 4,
            InkErr = 5,
            PaperOut = 6,
            SettingPanel = 7,
            PaperSrcError = 9,
            CutPaperSizeError = 10,
            CutPaperEjectError = 14,
            MenteBoxLeftFull = 16,
            PaperCutError = 20,
            PaperLeverError = 21,
            PaperRecognizedError = 23,
            PaperFeedError = 24,
            InkCoverOpen = 26,
            InkCartridgeError = 27,
            BlackInkMismatchError = 30,
            MenteBoxLeftOut = 34,
            CommandError = 36,
            InkMarkSensorError = 38,
            AutoAdjustError = 39,
            MenteBoxRightOut = 45,
            MenteBoxRightFull = 46,
            MenteBoxCoverOpen = 54,
            MenteBoxCenterFull = 57,
            MenteBoxCenterOut = 58,
            MenteBoxOutOfCap = 60,
            InkCartridgeNotEnough = 61,
            PaperTakingUpError = 62,
            PaperRemoveWaitError = 63,
            MeasurementError = 66,
            TakingUpDeviceError = 67,
            OutOfMemoryError = 72,
            /// <summary>
            /// Copying (79) and StrageDeviceError (80) are the two highest values in the enum.
            /// </summary>
            Copying = 79,
            StrageDeviceError = 80,
            // 表示文字列を持たないエラー
            None = 3,
            /// <summary>
            /// Reserved0 to Reserved15 are sixteen members for the values 8, 11, 19, 28, 32, 40,
            /// 42, 44, 47, 49, 50, 51, 55, 59, 64 and 65.
            /// </summary>
            Reserved0 = 8,
            Reserved1 = 11,
            VentilationFanAvtive = 12,
            VentilationFanStop = 13,
            UnknownDevice = 15,
            UnknownModel = 17,
            BlackInkPickerStop = 18,
            Reserved2 = 19,
            NotConnected2 = 22,
            PaperWidthError = 25,
            Reserved3 = 28,
            RemoteControl = 29,
            KeepOutTemp = 31,
            Reserved4 = 32,
            AlocationError = 33,
            StrageInitializeError = 35,
            StrageInitializeError2 = 37,
            Reserved5 = 40,
            DataDiscoveryError = 41,
            Reserved6 = 42,
            OutOfService = 43,
            Reserved7 = 44,
            Reserved8 = 47,
            RollingError5 = 48,
            Reserved9 = 49,
            Reserved10 = 50,
            Reserved11 = 51,
            RollingError6 = 52,
            RollingError7 = 53,
            Reserved12 = 55,
            SyustemDoesntSupportType = 56,
            Reserved13 = 59,
            Reserved14 = 64,
            Reserved15 = 65,
            /// <summary>
            /// DataPreparationError (68) is the highest value in this group. A new member needs a
            /// number unused by both groups, because reusing one would make the two names aliases.
            /// </summary>
            DataPreparationError = 68,
        }
        #endregion

        /// <summary>
        /// 長さの単位の列挙型
        /// </summary>
        public enum LengthUnitKind : int
        { Item_Mm = 1, Item_Inch = 2 };

        /// <summary>
        /// プリンタ情報・印刷予約ジョブ情報のデータ項目列挙型
        /// </summary>
        public enum JobDataType : int
        {
            /// <summary>
            /// Members count up from 0 without initializers, thirty in all, so IconData is 0 and
            /// WarnnningDatas is 29. Inserting a member shifts every value after it.
            /// </summary>
            IconData,
            JobNameData,
            JobStatusData,
            UserNameData,
            HostNameData,
            PaperSrcData,
            PaperSizeData,
            PaperUseData,
            PaperTypeData,
            PageNumData,
            /// <summary>
            /// PageNumData_2 is 10, directly after PageNumData at 9.
            /// </summary>
            PageNumData_2,
            CopyNumData,
            EntryTimeData,
            StartTimeData,
            EndTimeData,
            BeJobTimeData,
            JobTimeData,
            /// <summary>
            /// InkUseTotal is 17 and InkUseN is 17 + N, so InkUse1 is 18 and InkUse11 is 28. That
            /// gives eleven per-ink members, the same count as the InkLow members.
            /// </summary>
            InkUseTotal,
            InkUse1,
            InkUse2,
            InkUse3,
            InkUse4,
            InkUse5,
            InkUse6,
            InkUse7,
            InkUse8,
            InkUse9,
            InkUse10,
            InkUse11,
            /// <summary>
            /// WarnnningDatas, the last member, has the value 29.
            /// </summary>
            WarnnningDatas,
        };

        /// <summary>
        /// 間隔の種類を表す列挙型
        /// </summary>
        public enum SpanKind : int { Short = 21000, Default = 40000, Long = 60000 };

        /// <summary>
        /// 表示件数の列挙型
        /// </summary>
        public enum DisplaySumKind : int { Item_25 = 25, Item_50 = 50, Item_100 = 100, Item_200 = 200, Item_All = 500 };
    }
}
