/*
 * Holds print job data in three plain containers with no logic of their own: a pair of a job data
 * kind and an untyped value, paper size and source figures, and status, warning and hold codes. No
 * method here checks or converts any value, so callers must keep the fields consistent.
 */
using System;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// Data型、値ペアクラス
    /// </summary>
    internal class DataTypeValuePair
    {
        public DefineConstants.JobDataType JobDataType
        {
            get; 
            set;
        }

        /// <summary>
        /// The value is typed as object, so readers must cast it according to JobDataType; nothing
        /// here ensures the two match.
        /// </summary>
        public object JobDataValue
        {
            get; 
            set; 
        }

        public string TargetPrinterModelName
        {
            get; 
            set;
        }

        /// <summary>
        /// 自分自身を指すprop。
        /// ※Indercorに対して、PrintオブジェクトをBildする場合に値がnullだと型判断できず落ちる事に対応
        /// </summary>
        public DataTypeValuePair Mine
        {
            get;
            set;
        }

        public DataTypeValuePair()
        {
            // Setting Mine here makes it non-null for every new instance, so binding always has a
            // typed object even when JobDataValue is null; it stays that way unless a caller
            // reassigns it.
            Mine = this;
        }

        /// <summary>
        /// OptionInfo is untyped and starts as null, and this class never reads it.
        /// </summary>
        public object OptionInfo { get; set; }
    }
    /// <summary>
    /// 用紙サイズ情報
    /// </summary>
    internal class JobPaperSizeInfo
    {
        public JobPaperSizeInfo()
        { 
        
        }

        /// <summary>
        /// The size fields are 16-bit unsigned, so they hold 0 to 65535 and start at 0; no range is
        /// enforced.
        /// </summary>
        private UInt16 _frmdPaperSize;
        public  UInt16 FrmdPaperSize
        {
            get { return _frmdPaperSize; }
            set { _frmdPaperSize = value;} 
        }
        private UInt16 _paperUseW;
        public  UInt16 PaperUseW
        {
            get { return _paperUseW; }
            set { _paperUseW = value;}
        }
        private UInt16 _paperUseH;
        public  UInt16 PaperUseH
        {
            get { return _paperUseH; }
            set { _paperUseH = value;}
        }
        private UInt16 _bePaperUseW;
        public  UInt16 BePaperUseW
        {
            get { return _bePaperUseW; }
            set { _bePaperUseW = value;}
        }
        private UInt16 _bePaperUseH;
        public  UInt16 BePaperUseH
        {
            get { return _bePaperUseH; }
            set { _bePaperUseH = value;}
        }
        private UInt16 _papersrc;
        public UInt16 PaperSrc
        {
            get { return _papersrc; }
            set { _papersrc = value;}
        }
        /// <summary>
        /// The unit starts as Item_Mm, so an object that never sets it reports millimetres.
        /// </summary>
        private DefineConstants.LengthUnitKind _lengthUnitKind = DefineConstants.LengthUnitKind.Item_Mm;
        public DefineConstants.LengthUnitKind LengthUnitKind
        {
            get { return _lengthUnitKind; }
            set { _lengthUnitKind = value; }
        }
    }
    /// <summary>
    /// 詳細エラー情報
    /// </summary>
    internal class JobWarnningInfo
    {
        public JobWarnningInfo()
        { 

        }
        private UInt16 _status;
        public UInt16 Status
        {
            get { return _status; }
            set {  _status = value; }
        }

        /// <summary>
        /// Each warning and hold code is stored as separate upper and lower bytes; this class never
        /// combines them into one value.
        /// </summary>
        private Byte _excWarnningUpper;
        public Byte ExcWarnningUpper
        {
            get { return _excWarnningUpper; }
            set { _excWarnningUpper = value; }
        }
        private Byte _excWarnningLower;
        public Byte ExcWarnningLower
        {
            get { return _excWarnningLower; }
            set { _excWarnningLower = value; }
        }
        private Byte _holdCauseUpper;

        public Byte HoldCauseUpper
        {
            get { return _holdCauseUpper; }
            set { _holdCauseUpper = value; }
        }
        private Byte _holdCauseLower;

        public Byte HoldCauseLower
        {
            get { return _holdCauseLower; }
            set { _holdCauseLower = value; }
        }
    }
}
