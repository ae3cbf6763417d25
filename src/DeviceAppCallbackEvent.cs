/*
 * Declares callback signatures for the stages of an app install and holds one public static
 * delegate field per stage; each field stays null until some code assigns a handler to it.
 */
using System.Runtime.InteropServices;

public delegate void AppInstallBeginDelegate();

public delegate void AppInstallingDelegate();

public delegate void AppInstallSucessDelegate();

public delegate void AppInstallErrorDelegate(string errorStr);

public delegate void AppInstallFinishDelegate(string stateStr);

/// <summary>
/// The return value is marshalled as a one-byte boolean, rather than the default four-byte Win32
/// BOOL, when this delegate crosses to native code.
/// </summary>
[return:MarshalAs(UnmanagedType.U1)]
public delegate bool AppInstallPutFileProgressDelegate(int proNum);

public class DeviceAppCallbackEvent
{
    // Events.  
    public static AppInstallBeginDelegate AppInstallBeginEvent;

    public static AppInstallingDelegate AppInstallingEvent;

    public static AppInstallSucessDelegate AppInstallSucessEvent;

    public static AppInstallErrorDelegate AppInstallErrorEvent;

    public static AppInstallFinishDelegate AppInstallFinishEvent;

    public static AppInstallPutFileProgressDelegate AppInstallPutFileProgressEvent;
}
