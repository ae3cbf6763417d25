/*
 * Pairs a raw native recovery-manager pointer with a DeviceManager reference.
 */
using libts.service.ios;

public unsafe class DeviceRecoveryManager
{
	private TSDeviceRecoveryManager* m_pRecoveryManager;

	private IosManager.DeviceManager m_deviceManager;
}
