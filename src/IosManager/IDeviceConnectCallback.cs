namespace IosManager
{
	/// <summary>
	/// A caller's handler for device connection, held by DeviceManager at most once.
	/// </summary>
	public interface IDeviceConnectCallback
	{
	}
}
