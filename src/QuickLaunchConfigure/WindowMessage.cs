/*
 * Win32 message codes and a parameter value, cast to int when sending.
 */
namespace QuickLaunchConfigure
{
    public enum WindowMessage
    {
        WM_COPYDATA = 0x004A,
        WM_POWERBROADCAST = 0x0218
    }

    public enum WindowMessageParameter
    {
        PBT_APMSUSPEND = 0x0004
    }
}
