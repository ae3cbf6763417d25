// Stand-in for the native iOS device-service library libts.service.ios, which can't be had here:
// its types are declared as opaque unmanaged structs, since this library only holds pointers to them.

namespace libts.service.ios
{
	public struct TSSystemFactory
	{
	}

	public struct TSSystemContext
	{
	}

	public struct TSDeviceManager
	{
	}

	public struct TSDeviceRecoveryManager
	{
	}

	public struct TSAppManager
	{
	}

	public struct DeviceAppInstallCallback
	{
	}

	public struct TSProfileManager
	{
	}

	public struct ProfileFileList
	{
	}
}
