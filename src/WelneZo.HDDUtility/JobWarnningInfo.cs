/*
 * Plain holder for a job's status, two byte-sized warning values and a hold cause, each exposed
 * through a read-write property with no checks or conversion.
 */
namespace WelneZo.HDDUtility
{
    class JobWarnningInfo
    {
        private ushort _status;
        private byte _excWarnningUpper;
        private byte _excWarnningLower;
        private uint _holdCause;

        public ushort Status { get { return _status; } set { _status = value; } }
        public byte ExcWarnningUpper { get { return _excWarnningUpper; } set { _excWarnningUpper = value; } }
        public byte ExcWarnningLower { get { return _excWarnningLower; } set { _excWarnningLower = value; } }
        public uint HoldCause { get { return _holdCause; } set { _holdCause = value; } }
    }
}
