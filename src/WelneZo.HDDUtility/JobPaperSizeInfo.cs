namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Plain holder of paper size values as raw ushort (0 to 65535); nothing here checks or
    /// converts them between units.
    /// </summary>
    class JobPaperSizeInfo
    {
        private ushort   _frmdPaperSize;
        private ushort   _paperUseW;
        private ushort   _paperUseH;
        private ushort   _bePaperUseW;
        private ushort   _bePaperUseH;
        private ushort   _papersrc;

        /// <summary>
        /// Set / Get FrmdPaperSize
        /// </summary>
        public ushort FrmdPaperSize { get { return _frmdPaperSize; } set { _frmdPaperSize = value; } }
        /// <summary>
        /// Set / Get PaperUseW
        /// </summary>
        public ushort PaperUseW { get { return _paperUseW; } set { _paperUseW = value; } }
        /// <summary>
        /// Set / Get PaperUseH
        /// </summary>
        public ushort PaperUseH { get { return _paperUseH; } set { _paperUseH = value; } }
        /// <summary>
        /// Set / Get BePaperUseW
        /// </summary>
        public ushort BePaperUseW { get { return _bePaperUseW; } set { _bePaperUseW = value; } }
        /// <summary>
        /// Set / Get BePaperUseH
        /// </summary>
        public ushort BePaperUseH { get { return _bePaperUseH; } set { _bePaperUseH = value; } }
        /// <summary>
        /// Set / Get PaperSrc
        /// </summary>
        public ushort PaperSrc { get { return _papersrc; } set { _papersrc = value; } }
        /// <summary>
        /// Set / Get Length Unit
        /// </summary>
        public DefineConstants.LengthUnitKind LengthUnitKind { get { return _lengthUnitKind; } set { _lengthUnitKind = value; } }
        /// <summary>
        /// Until a caller sets another kind, the unit stays Item_Mm.
        /// </summary>
        private DefineConstants.LengthUnitKind _lengthUnitKind = DefineConstants.LengthUnitKind.Item_Mm;
    }
}
