namespace WelneZo.Cymbal.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WelneZo.Cymbal.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ApplicationTitleText {
            get {
                return ResourceManager.GetString("ApplicationTitleText", resourceCulture);
            }
        }
        
        public static string ConfirmCancelMessageText {
            get {
                return ResourceManager.GetString("ConfirmCancelMessageText", resourceCulture);
            }
        }
        
        public static string ConfirmDelMessageText {
            get {
                return ResourceManager.GetString("ConfirmDelMessageText", resourceCulture);
            }
        }
        
        public static string CopyrightText {
            get {
                return ResourceManager.GetString("CopyrightText", resourceCulture);
            }
        }
        
        public static string DeatailText {
            get {
                return ResourceManager.GetString("DeatailText", resourceCulture);
            }
        }
        
        public static string DeleteButtonMessage {
            get {
                return ResourceManager.GetString("DeleteButtonMessage", resourceCulture);
            }
        }
        
        public static string DeleteButtonText {
            get {
                return ResourceManager.GetString("DeleteButtonText", resourceCulture);
            }
        }
        
        public static string DeleteCommandText {
            get {
                return ResourceManager.GetString("DeleteCommandText", resourceCulture);
            }
        }
        
        public static string DetailButtonText {
            get {
                return ResourceManager.GetString("DetailButtonText", resourceCulture);
            }
        }
        
        public static string DetailCommandText {
            get {
                return ResourceManager.GetString("DetailCommandText", resourceCulture);
            }
        }
        
        public static string DetailWindowInfoText {
            get {
                return ResourceManager.GetString("DetailWindowInfoText", resourceCulture);
            }
        }
        
        public static string Error_Text_Connection {
            get {
                return ResourceManager.GetString("Error_Text_Connection", resourceCulture);
            }
        }
        
        public static string Error_Text_JobOperation {
            get {
                return ResourceManager.GetString("Error_Text_JobOperation", resourceCulture);
            }
        }
        
        public static string Error_Text_LaunchSTM {
            get {
                return ResourceManager.GetString("Error_Text_LaunchSTM", resourceCulture);
            }
        }
        
        public static string Error_Unknown {
            get {
                return ResourceManager.GetString("Error_Unknown", resourceCulture);
            }
        }
        
        public static string ExitAppCommandText {
            get {
                return ResourceManager.GetString("ExitAppCommandText", resourceCulture);
            }
        }
        
        public static string FrmdPaperSizeText {
            get {
                return ResourceManager.GetString("FrmdPaperSizeText", resourceCulture);
            }
        }
        
        public static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }
        
        public static string HoldButtonText {
            get {
                return ResourceManager.GetString("HoldButtonText", resourceCulture);
            }
        }
        
        public static string HoldCancelButtonText {
            get {
                return ResourceManager.GetString("HoldCancelButtonText", resourceCulture);
            }
        }
        
        public static string HoldCancelCommandText {
            get {
                return ResourceManager.GetString("HoldCancelCommandText", resourceCulture);
            }
        }
        
        public static string HoldCommandText {
            get {
                return ResourceManager.GetString("HoldCommandText", resourceCulture);
            }
        }
        
        public static string HoldReason_1 {
            get {
                return ResourceManager.GetString("HoldReason_1", resourceCulture);
            }
        }
        
        public static string HoldReason_2 {
            get {
                return ResourceManager.GetString("HoldReason_2", resourceCulture);
            }
        }
        
        public static string HoldReason_3 {
            get {
                return ResourceManager.GetString("HoldReason_3", resourceCulture);
            }
        }
        
        public static string HoldReason_4 {
            get {
                return ResourceManager.GetString("HoldReason_4", resourceCulture);
            }
        }
        
        public static string HostNameText {
            get {
                return ResourceManager.GetString("HostNameText", resourceCulture);
            }
        }
        
        public static string InkName_C {
            get {
                return ResourceManager.GetString("InkName_C", resourceCulture);
            }
        }
        
        public static string InkName_M {
            get {
                return ResourceManager.GetString("InkName_M", resourceCulture);
            }
        }
        
        public static string InkName_MK {
            get {
                return ResourceManager.GetString("InkName_MK", resourceCulture);
            }
        }
        
        public static string InkName_PK {
            get {
                return ResourceManager.GetString("InkName_PK", resourceCulture);
            }
        }
        
        public static string InkName_Y {
            get {
                return ResourceManager.GetString("InkName_Y", resourceCulture);
            }
        }
        
        public static string InkUseText {
            get {
                return ResourceManager.GetString("InkUseText", resourceCulture);
            }
        }
        
        public static string InstallerText {
            get {
                return ResourceManager.GetString("InstallerText", resourceCulture);
            }
        }
        
        public static string InstallerVersionValue {
            get {
                return ResourceManager.GetString("InstallerVersionValue", resourceCulture);
            }
        }
        
        public static string JobBeTimeText {
            get {
                return ResourceManager.GetString("JobBeTimeText", resourceCulture);
            }
        }
        
        public static string JobCancelButtonText {
            get {
                return ResourceManager.GetString("JobCancelButtonText", resourceCulture);
            }
        }
        
        public static string JobCancelCommandText {
            get {
                return ResourceManager.GetString("JobCancelCommandText", resourceCulture);
            }
        }
        
        public static string JobEndTimeText {
            get {
                return ResourceManager.GetString("JobEndTimeText", resourceCulture);
            }
        }
        
        public static string JobEntryTimeText {
            get {
                return ResourceManager.GetString("JobEntryTimeText", resourceCulture);
            }
        }
        
        public static string JobExcMessage_1 {
            get {
                return ResourceManager.GetString("JobExcMessage_1", resourceCulture);
            }
        }
        
        public static string JobKindHistory {
            get {
                return ResourceManager.GetString("JobKindHistory", resourceCulture);
            }
        }
        
        public static string JobKindInHDD {
            get {
                return ResourceManager.GetString("JobKindInHDD", resourceCulture);
            }
        }
        
        public static string JobKindInQue {
            get {
                return ResourceManager.GetString("JobKindInQue", resourceCulture);
            }
        }
        
        public static string JobNameText {
            get {
                return ResourceManager.GetString("JobNameText", resourceCulture);
            }
        }
        
        public static string JobStatus1Text {
            get {
                return ResourceManager.GetString("JobStatus1Text", resourceCulture);
            }
        }
        
        public static string JobStatus2Text {
            get {
                return ResourceManager.GetString("JobStatus2Text", resourceCulture);
            }
        }
        
        public static string JobStatus3Text {
            get {
                return ResourceManager.GetString("JobStatus3Text", resourceCulture);
            }
        }
        
        public static string JobStatus4Text {
            get {
                return ResourceManager.GetString("JobStatus4Text", resourceCulture);
            }
        }
        
        public static string JobStatus5Text {
            get {
                return ResourceManager.GetString("JobStatus5Text", resourceCulture);
            }
        }
        
        public static string JobStatus6Text {
            get {
                return ResourceManager.GetString("JobStatus6Text", resourceCulture);
            }
        }
        
        public static string JobStrtTimeText {
            get {
                return ResourceManager.GetString("JobStrtTimeText", resourceCulture);
            }
        }
        
        public static string JobTimeText {
            get {
                return ResourceManager.GetString("JobTimeText", resourceCulture);
            }
        }
        
        public static string JobWarnningMessage_1 {
            get {
                return ResourceManager.GetString("JobWarnningMessage_1", resourceCulture);
            }
        }
        
        public static string LaunchBWSRCommandText {
            get {
                return ResourceManager.GetString("LaunchBWSRCommandText", resourceCulture);
            }
        }
        
        public static string LaunchHelpCommandText {
            get {
                return ResourceManager.GetString("LaunchHelpCommandText", resourceCulture);
            }
        }
        
        public static string LaunchSTMCommandText {
            get {
                return ResourceManager.GetString("LaunchSTMCommandText", resourceCulture);
            }
        }
        
        public static string LaunchVersionDlgCommandText {
            get {
                return ResourceManager.GetString("LaunchVersionDlgCommandText", resourceCulture);
            }
        }
        
        public static string MainMeneFile {
            get {
                return ResourceManager.GetString("MainMeneFile", resourceCulture);
            }
        }
        
        public static string MainMeneHelp {
            get {
                return ResourceManager.GetString("MainMeneHelp", resourceCulture);
            }
        }
        
        public static string MainMeneJob {
            get {
                return ResourceManager.GetString("MainMeneJob", resourceCulture);
            }
        }
        
        public static string MainMenuDisplay {
            get {
                return ResourceManager.GetString("MainMenuDisplay", resourceCulture);
            }
        }
        
        public static string MainMenuTool {
            get {
                return ResourceManager.GetString("MainMenuTool", resourceCulture);
            }
        }
        
        public static string MentenanceBoxName_0 {
            get {
                return ResourceManager.GetString("MentenanceBoxName_0", resourceCulture);
            }
        }
        
        public static string MentenanceBoxName_1 {
            get {
                return ResourceManager.GetString("MentenanceBoxName_1", resourceCulture);
            }
        }
        
        public static string MentenanceBoxName_2 {
            get {
                return ResourceManager.GetString("MentenanceBoxName_2", resourceCulture);
            }
        }
        
        public static string PageSumText {
            get {
                return ResourceManager.GetString("PageSumText", resourceCulture);
            }
        }

        public static string Paper_Text {
            get {
                return ResourceManager.GetString("Paper_Text", resourceCulture);
            }
        }
        
        public static string PaperSizeText0 {
            get {
                return ResourceManager.GetString("PaperSizeText0", resourceCulture);
            }
        }
        
        public static string PaperSizeText1 {
            get {
                return ResourceManager.GetString("PaperSizeText1", resourceCulture);
            }
        }
        
        public static string PaperSizeText12 {
            get {
                return ResourceManager.GetString("PaperSizeText12", resourceCulture);
            }
        }
        
        public static string PaperSizeText128 {
            get {
                return ResourceManager.GetString("PaperSizeText128", resourceCulture);
            }
        }
        
        public static string PaperSizeText129 {
            get {
                return ResourceManager.GetString("PaperSizeText129", resourceCulture);
            }
        }
        
        public static string PaperSizeText130 {
            get {
                return ResourceManager.GetString("PaperSizeText130", resourceCulture);
            }
        }
        
        public static string PaperSizeText131 {
            get {
                return ResourceManager.GetString("PaperSizeText131", resourceCulture);
            }
        }
        
        public static string PaperSizeText132 {
            get {
                return ResourceManager.GetString("PaperSizeText132", resourceCulture);
            }
        }
        
        public static string PaperSizeText133 {
            get {
                return ResourceManager.GetString("PaperSizeText133", resourceCulture);
            }
        }
        
        public static string PaperSizeText134 {
            get {
                return ResourceManager.GetString("PaperSizeText134", resourceCulture);
            }
        }
        
        public static string PaperSizeText135 {
            get {
                return ResourceManager.GetString("PaperSizeText135", resourceCulture);
            }
        }
        
        public static string PaperSizeText136 {
            get {
                return ResourceManager.GetString("PaperSizeText136", resourceCulture);
            }
        }
        
        public static string PaperSizeText137 {
            get {
                return ResourceManager.GetString("PaperSizeText137", resourceCulture);
            }
        }
        
        public static string PaperSizeText138 {
            get {
                return ResourceManager.GetString("PaperSizeText138", resourceCulture);
            }
        }
        
        public static string PaperSizeText139 {
            get {
                return ResourceManager.GetString("PaperSizeText139", resourceCulture);
            }
        }
        
        public static string PaperSizeText140 {
            get {
                return ResourceManager.GetString("PaperSizeText140", resourceCulture);
            }
        }
        
        public static string PaperSizeText141 {
            get {
                return ResourceManager.GetString("PaperSizeText141", resourceCulture);
            }
        }
        
        public static string PaperSizeText142 {
            get {
                return ResourceManager.GetString("PaperSizeText142", resourceCulture);
            }
        }
        
        public static string PaperSizeText143 {
            get {
                return ResourceManager.GetString("PaperSizeText143", resourceCulture);
            }
        }
        
        public static string PaperSizeText144 {
            get {
                return ResourceManager.GetString("PaperSizeText144", resourceCulture);
            }
        }
        
        public static string PaperSizeText145 {
            get {
                return ResourceManager.GetString("PaperSizeText145", resourceCulture);
            }
        }
        
        public static string PaperSizeText146 {
            get {
                return ResourceManager.GetString("PaperSizeText146", resourceCulture);
            }
        }
        
        public static string PaperSizeText150 {
            get {
                return ResourceManager.GetString("PaperSizeText150", resourceCulture);
            }
        }
        
        public static string PaperSizeText151 {
            get {
                return ResourceManager.GetString("PaperSizeText151", resourceCulture);
            }
        }
        
        public static string PaperSizeText152 {
            get {
                return ResourceManager.GetString("PaperSizeText152", resourceCulture);
            }
        }
        
        public static string PaperSizeText153 {
            get {
                return ResourceManager.GetString("PaperSizeText153", resourceCulture);
            }
        }
        
        public static string PaperSizeText154 {
            get {
                return ResourceManager.GetString("PaperSizeText154", resourceCulture);
            }
        }
        
        public static string PaperSizeText155 {
            get {
                return ResourceManager.GetString("PaperSizeText155", resourceCulture);
            }
        }
        
        public static string PaperSizeText156 {
            get {
                return ResourceManager.GetString("PaperSizeText156", resourceCulture);
            }
        }
        
        public static string PaperSizeText5 {
            get {
                return ResourceManager.GetString("PaperSizeText5", resourceCulture);
            }
        }
        
        public static string PaperSizeText61 {
            get {
                return ResourceManager.GetString("PaperSizeText61", resourceCulture);
            }
        }
        
        public static string PaperSizeText62 {
            get {
                return ResourceManager.GetString("PaperSizeText62", resourceCulture);
            }
        }
        
        public static string PaperSizeText63 {
            get {
                return ResourceManager.GetString("PaperSizeText63", resourceCulture);
            }
        }
        
        public static string PaperSizeText64 {
            get {
                return ResourceManager.GetString("PaperSizeText64", resourceCulture);
            }
        }
        
        public static string PaperSizeText65 {
            get {
                return ResourceManager.GetString("PaperSizeText65", resourceCulture);
            }
        }
        
        public static string PaperSizeText66 {
            get {
                return ResourceManager.GetString("PaperSizeText66", resourceCulture);
            }
        }
        
        public static string PaperSizeText67 {
            get {
                return ResourceManager.GetString("PaperSizeText67", resourceCulture);
            }
        }
        
        public static string PaperSizeText68 {
            get {
                return ResourceManager.GetString("PaperSizeText68", resourceCulture);
            }
        }
        
        public static string PaperSizeText69 {
            get {
                return ResourceManager.GetString("PaperSizeText69", resourceCulture);
            }
        }
        
        public static string PaperSizeText70 {
            get {
                return ResourceManager.GetString("PaperSizeText70", resourceCulture);
            }
        }
        
        public static string PaperSizeTextHorizontal {
            get {
                return ResourceManager.GetString("PaperSizeTextHorizontal", resourceCulture);
            }
        }
        
        public static string PaperSizeTextVertical {
            get {
                return ResourceManager.GetString("PaperSizeTextVertical", resourceCulture);
            }
        }
        
        public static string PaperSrcText {
            get {
                return ResourceManager.GetString("PaperSrcText", resourceCulture);
            }
        }
        
        public static string PaperSrcText1 {
            get {
                return ResourceManager.GetString("PaperSrcText1", resourceCulture);
            }
        }
        
        public static string PaperSrcText2 {
            get {
                return ResourceManager.GetString("PaperSrcText2", resourceCulture);
            }
        }
        
        public static string PaperTypeText {
            get {
                return ResourceManager.GetString("PaperTypeText", resourceCulture);
            }
        }
        
        public static string PaperTypeText0 {
            get {
                return ResourceManager.GetString("PaperTypeText0", resourceCulture);
            }
        }
        
        public static string PaperTypeText11 {
            get {
                return ResourceManager.GetString("PaperTypeText11", resourceCulture);
            }
        }
        
        public static string PaperTypeText12 {
            get {
                return ResourceManager.GetString("PaperTypeText12", resourceCulture);
            }
        }
        
        public static string PaperTypeText128 {
            get {
                return ResourceManager.GetString("PaperTypeText128", resourceCulture);
            }
        }
        
        public static string PaperTypeText13 {
            get {
                return ResourceManager.GetString("PaperTypeText13", resourceCulture);
            }
        }
        
        public static string PaperTypeText130 {
            get {
                return ResourceManager.GetString("PaperTypeText130", resourceCulture);
            }
        }
        
        public static string PaperTypeText133 {
            get {
                return ResourceManager.GetString("PaperTypeText133", resourceCulture);
            }
        }
        
        public static string PaperTypeText134 {
            get {
                return ResourceManager.GetString("PaperTypeText134", resourceCulture);
            }
        }
        
        public static string PaperTypeText135 {
            get {
                return ResourceManager.GetString("PaperTypeText135", resourceCulture);
            }
        }
        
        public static string PaperTypeText136 {
            get {
                return ResourceManager.GetString("PaperTypeText136", resourceCulture);
            }
        }
        
        public static string PaperTypeText137 {
            get {
                return ResourceManager.GetString("PaperTypeText137", resourceCulture);
            }
        }
        
        public static string PaperTypeText138 {
            get {
                return ResourceManager.GetString("PaperTypeText138", resourceCulture);
            }
        }
        
        public static string PaperTypeText139 {
            get {
                return ResourceManager.GetString("PaperTypeText139", resourceCulture);
            }
        }
        
        public static string PaperTypeText140 {
            get {
                return ResourceManager.GetString("PaperTypeText140", resourceCulture);
            }
        }
        
        public static string PaperTypeText141 {
            get {
                return ResourceManager.GetString("PaperTypeText141", resourceCulture);
            }
        }
        
        public static string PaperTypeText144 {
            get {
                return ResourceManager.GetString("PaperTypeText144", resourceCulture);
            }
        }
        
        public static string PaperTypeText145 {
            get {
                return ResourceManager.GetString("PaperTypeText145", resourceCulture);
            }
        }
        
        public static string PaperTypeText146 {
            get {
                return ResourceManager.GetString("PaperTypeText146", resourceCulture);
            }
        }
        
        public static string PaperTypeText147 {
            get {
                return ResourceManager.GetString("PaperTypeText147", resourceCulture);
            }
        }
        
        public static string PaperTypeText149 {
            get {
                return ResourceManager.GetString("PaperTypeText149", resourceCulture);
            }
        }
        
        public static string PaperTypeText15 {
            get {
                return ResourceManager.GetString("PaperTypeText15", resourceCulture);
            }
        }
        
        public static string PaperTypeText150 {
            get {
                return ResourceManager.GetString("PaperTypeText150", resourceCulture);
            }
        }
        
        public static string PaperTypeText151 {
            get {
                return ResourceManager.GetString("PaperTypeText151", resourceCulture);
            }
        }
        
        public static string PaperTypeText161 {
            get {
                return ResourceManager.GetString("PaperTypeText161", resourceCulture);
            }
        }
        
        public static string PaperTypeText162 {
            get {
                return ResourceManager.GetString("PaperTypeText162", resourceCulture);
            }
        }
        
        public static string PaperTypeText164 {
            get {
                return ResourceManager.GetString("PaperTypeText164", resourceCulture);
            }
        }
        
        public static string PaperTypeText167 {
            get {
                return ResourceManager.GetString("PaperTypeText167", resourceCulture);
            }
        }
        
        public static string PaperTypeText29 {
            get {
                return ResourceManager.GetString("PaperTypeText29", resourceCulture);
            }
        }
        
        public static string PrintButtonText {
            get {
                return ResourceManager.GetString("PrintButtonText", resourceCulture);
            }
        }
        
        public static string PrintCommandText {
            get {
                return ResourceManager.GetString("PrintCommandText", resourceCulture);
            }
        }
        
        public static string PrintCpyText {
            get {
                return ResourceManager.GetString("PrintCpyText", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_0 {
            get {
                return ResourceManager.GetString("PrinterDStatus_0", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_1 {
            get {
                return ResourceManager.GetString("PrinterDStatus_1", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_10 {
            get {
                return ResourceManager.GetString("PrinterDStatus_10", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_11 {
            get {
                return ResourceManager.GetString("PrinterDStatus_11", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_12 {
            get {
                return ResourceManager.GetString("PrinterDStatus_12", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_13 {
            get {
                return ResourceManager.GetString("PrinterDStatus_13", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_14 {
            get {
                return ResourceManager.GetString("PrinterDStatus_14", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_2 {
            get {
                return ResourceManager.GetString("PrinterDStatus_2", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_3 {
            get {
                return ResourceManager.GetString("PrinterDStatus_3", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_4 {
            get {
                return ResourceManager.GetString("PrinterDStatus_4", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_5 {
            get {
                return ResourceManager.GetString("PrinterDStatus_5", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_6 {
            get {
                return ResourceManager.GetString("PrinterDStatus_6", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_7 {
            get {
                return ResourceManager.GetString("PrinterDStatus_7", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_8 {
            get {
                return ResourceManager.GetString("PrinterDStatus_8", resourceCulture);
            }
        }
        
        public static string PrinterDStatus_9 {
            get {
                return ResourceManager.GetString("PrinterDStatus_9", resourceCulture);
            }
        }
        
        public static string PrinterStatus_0 {
            get {
                return ResourceManager.GetString("PrinterStatus_0", resourceCulture);
            }
        }
        
        public static string PrinterStatus_1 {
            get {
                return ResourceManager.GetString("PrinterStatus_1", resourceCulture);
            }
        }
        
        public static string PrinterStatus_2 {
            get {
                return ResourceManager.GetString("PrinterStatus_2", resourceCulture);
            }
        }
        
        public static string PrinterStatus_3 {
            get {
                return ResourceManager.GetString("PrinterStatus_3", resourceCulture);
            }
        }
        
        public static string PrinterStatus_4 {
            get {
                return ResourceManager.GetString("PrinterStatus_4", resourceCulture);
            }
        }
        
        public static string PrinterStatus_NoSelected {
            get {
                return ResourceManager.GetString("PrinterStatus_NoSelected", resourceCulture);
            }
        }
        
        public static string PrinterStatus_SP {
            get {
                return ResourceManager.GetString("PrinterStatus_SP", resourceCulture);
            }
        }
        
        public static string PrinterWarnning_0 {
            get {
                return ResourceManager.GetString("PrinterWarnning_0", resourceCulture);
            }
        }
        
        public static string PrinterWarnning_1 {
            get {
                return ResourceManager.GetString("PrinterWarnning_1", resourceCulture);
            }
        }
        
        public static string PrinterWarnning_2 {
            get {
                return ResourceManager.GetString("PrinterWarnning_2", resourceCulture);
            }
        }
        
        public static string PrinterWarnning_3 {
            get {
                return ResourceManager.GetString("PrinterWarnning_3", resourceCulture);
            }
        }
        
        public static string PrinterWarnning_4 {
            get {
                return ResourceManager.GetString("PrinterWarnning_4", resourceCulture);
            }
        }
        
        public static string PrintingBeJobTimeAddText {
            get {
                return ResourceManager.GetString("PrintingBeJobTimeAddText", resourceCulture);
            }
        }
        
        public static string PrintWindowCancelBtnText {
            get {
                return ResourceManager.GetString("PrintWindowCancelBtnText", resourceCulture);
            }
        }
        
        public static string PrintWindowOKBtnText {
            get {
                return ResourceManager.GetString("PrintWindowOKBtnText", resourceCulture);
            }
        }
        
        public static string PrintWindowPrintCpySetText {
            get {
                return ResourceManager.GetString("PrintWindowPrintCpySetText", resourceCulture);
            }
        }
        
        public static string PrintWindowPrintMessage {
            get {
                return ResourceManager.GetString("PrintWindowPrintMessage", resourceCulture);
            }
        }
        
        public static string PrintWindowPrintSetText {
            get {
                return ResourceManager.GetString("PrintWindowPrintSetText", resourceCulture);
            }
        }
        
        public static string PrintWindowTitleText {
            get {
                return ResourceManager.GetString("PrintWindowTitleText", resourceCulture);
            }
        }
        
        public static string ProductText {
            get {
                return ResourceManager.GetString("ProductText", resourceCulture);
            }
        }
        
        public static string ProductVersionValue {
            get {
                return ResourceManager.GetString("ProductVersionValue", resourceCulture);
            }
        }
        
        public static string SelectOperationTitleText {
            get {
                return ResourceManager.GetString("SelectOperationTitleText", resourceCulture);
            }
        }
        
        public static string StatusText {
            get {
                return ResourceManager.GetString("StatusText", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayInterval {
            get {
                return ResourceManager.GetString("SubMenuDisplayInterval", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayInterval_L {
            get {
                return ResourceManager.GetString("SubMenuDisplayInterval_L", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayInterval_N {
            get {
                return ResourceManager.GetString("SubMenuDisplayInterval_N", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayInterval_S {
            get {
                return ResourceManager.GetString("SubMenuDisplayInterval_S", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayLenU {
            get {
                return ResourceManager.GetString("SubMenuDisplayLenU", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayLenU_INCH {
            get {
                return ResourceManager.GetString("SubMenuDisplayLenU_INCH", resourceCulture);
            }
        }
        
        public static string SubMenuDisplayLenU_MM {
            get {
                return ResourceManager.GetString("SubMenuDisplayLenU_MM", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum_100 {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum_100", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum_200 {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum_200", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum_25 {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum_25", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum_50 {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum_50", resourceCulture);
            }
        }
        
        public static string SubMenuDisplaySum_ALL {
            get {
                return ResourceManager.GetString("SubMenuDisplaySum_ALL", resourceCulture);
            }
        }
        
        public static string UnknownText {
            get {
                return ResourceManager.GetString("UnknownText", resourceCulture);
            }
        }
        
        public static string UpdateButtonText {
            get {
                return ResourceManager.GetString("UpdateButtonText", resourceCulture);
            }
        }
        
        public static string UpdateCommandText {
            get {
                return ResourceManager.GetString("UpdateCommandText", resourceCulture);
            }
        }
        
        public static string UserNameText {
            get {
                return ResourceManager.GetString("UserNameText", resourceCulture);
            }
        }
        
        public static string ValueNAString {
            get {
                return ResourceManager.GetString("ValueNAString", resourceCulture);
            }
        }
        
        public static string VersionDialogTitleText {
            get {
                return ResourceManager.GetString("VersionDialogTitleText", resourceCulture);
            }
        }
        
        public static string VersionText {
            get {
                return ResourceManager.GetString("VersionText", resourceCulture);
            }
        }
    }
}
