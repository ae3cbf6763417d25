using System;
using IosManager;

/// <summary>
/// Uses the library as a caller does: the shared device manager with a connect callback, and the
/// install handlers called in the order the native installer calls them.
/// </summary>
public unsafe class Program
{
	private class ConnectCallback : IDeviceConnectCallback
	{
	}

	/// <summary>
	/// Each argument that is a whole number is handed to the progress handler; any other goes to the
	/// error handler.
	/// </summary>
	public static void Main(string[] args)
	{
		DeviceManager manager=DeviceManager.Instance();
		ConnectCallback callback=new ConnectCallback();
		manager.RegisterConnectCallback(callback);
		Console.WriteLine("native device manager attached: "+(manager.GetDeviceManager()!=null));

		DeviceAppCallbackEvent.AppInstallBeginEvent=()=>Console.WriteLine("install begin");
		DeviceAppCallbackEvent.AppInstallingEvent=()=>Console.WriteLine("installing");
		DeviceAppCallbackEvent.AppInstallPutFileProgressEvent=proNum=>
		{
			Console.WriteLine("progress: "+proNum);
			return true;
		};
		DeviceAppCallbackEvent.AppInstallErrorEvent=errorStr=>Console.WriteLine("install error: "+errorStr);
		DeviceAppCallbackEvent.AppInstallSucessEvent=()=>Console.WriteLine("install success");
		DeviceAppCallbackEvent.AppInstallFinishEvent=stateStr=>Console.WriteLine("install finish: "+stateStr);

		DeviceAppCallbackEvent.AppInstallBeginEvent();
		DeviceAppCallbackEvent.AppInstallingEvent();
		foreach(string arg in args)
		{
			int proNum;
			if(int.TryParse(arg, out proNum))
			{
				DeviceAppCallbackEvent.AppInstallPutFileProgressEvent(proNum);
			}
			else
			{
				DeviceAppCallbackEvent.AppInstallErrorEvent("not a progress value: "+arg);
			}
		}
		DeviceAppCallbackEvent.AppInstallSucessEvent();
		DeviceAppCallbackEvent.AppInstallFinishEvent("done");

		manager.UnRegisterConnectCallback(callback);
		manager.Dispose();
	}
}
