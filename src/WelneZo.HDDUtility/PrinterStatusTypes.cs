/*
 * Types for printer data: a device change state enum, and structs whose fields marshal in
 * declaration order so their layout can cross to native code for printer status and media
 * information.
 */
using System;
using System.Runtime.InteropServices;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// デバイスの変更確認
    /// </summary>
    internal enum PrinterChangeState
    {
        Non = 0,
        DestroyStart = 1,
        DestroyEnd = 2,
        Created = 3
    }

   /// <summary>
   /// CharSet.Unicode with sequential layout means the string fields cross as UTF-16 and the fields
   /// keep their declared order.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct PrinterStatusStruct
    {
        /// <summary>
        /// Crosses as a pointer to a null-terminated wide string; its length is held separately in
        /// serialSize.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string serial;
        public int serialSize;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string fwVer;
        public int fwVerSize;

        public int statusCode;
        public int errCode;
        /// <summary>
        /// Stored inline as exactly 50 bytes within the struct, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] warnningCode;
        public int warnninCodeSize;
        public int warnningCount;
        public byte deviceInfo2;

        /// <summary>
        /// Stored inline as exactly 20 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] cartridgeCode;
        public int cartridgeCodeSize;
        public int cartridgeCount;
    }

    /// <summary>
    /// No StructLayout attribute is given, but C# structs default to sequential layout, so fields
    /// still marshal in order.
    /// </summary>
    public struct MediaInformationStruct
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] mediaID;

        /// <summary>
        /// Two Int32 values stored inline; mediaRemaining below uses the same layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Int32[] mediaWidth;

        public Int32 mediaLengthUnit;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Int32[] mediaRemaining;
    }
}
