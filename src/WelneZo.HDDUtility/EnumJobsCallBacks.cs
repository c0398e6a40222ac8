/*
 * Callback delegates for native code: one receives a byte buffer sized by its second argument, the
 * other takes nothing and returns a bool.
 */
using System.Runtime.InteropServices;

namespace WelneZo.HDDUtility
{
    internal delegate bool CallBackEnumJobs(
        [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data,
        int size);

    internal delegate bool CallBackIsCancelFunc();
}
