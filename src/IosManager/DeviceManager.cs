/*
 * Lazily creates a single DeviceManager per process behind a Mutex with a double null check, and
 * keeps a duplicate-free list of connect callbacks. The native factory, context and device-manager
 * pointers start null and are deleted only through Dispose. GetDeviceManager hands out the raw
 * device-manager pointer, which no longer points at live memory once Dispose has run.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using libts.service.ios;


namespace IosManager
{
	public unsafe partial class DeviceManager : IDisposable
	{
		private TSSystemFactory* m_pFactory;
		
		private TSDeviceManager* m_pDeviceManager;
		
		private TSSystemContext* m_pContext;

		private List<IDeviceConnectCallback> m_callbacks;

		private static DeviceManager _instance;

		private static Mutex _mut = new Mutex();

		public static DeviceManager Instance()
		{
			// The outer check skips the Mutex once the instance exists; the inner check stops a
			// thread that was waiting on the Mutex from building a second instance.
			if(_instance==null)
			{
				_mut.WaitOne();
				try
				{
					if(_instance==null)
					{
						_instance=new DeviceManager();
					}
				}
				finally
				{
					// Released in finally so that an exception from the constructor does not leave
					// the Mutex held.
					_mut.ReleaseMutex();
				}
			}

			return _instance;
		}

		public void RegisterConnectCallback(IDeviceConnectCallback callback)
		{
			// Contains compares by the callback's Equals, so registering the same object twice
			// leaves one entry.
			if(!m_callbacks.Contains(callback))
			{
				m_callbacks.Add(callback);
			}
		}

		public void UnRegisterConnectCallback(IDeviceConnectCallback callback)
		{
			if(m_callbacks.Contains(callback))
			{
				m_callbacks.Remove(callback);
			}
		}

		public TSDeviceManager* GetDeviceManager()
		{
			return m_pDeviceManager;
		}

		private DeviceManager()
		{
			m_pFactory=null;
		
			m_pDeviceManager=null;
		
			m_pContext=null;

			m_callbacks=new List<IDeviceConnectCallback>();
		}

		/// <summary>
		/// Deletes the device manager, the context, then the factory and nulls each pointer, so a
		/// second call frees nothing.
		/// </summary>
		private void ReleaseNativeResources()
		{
			if(m_pDeviceManager!=null)
			{
				NativeHeap.Delete(m_pDeviceManager, 8);
				m_pDeviceManager=null;
			}

			if(m_pContext!=null)
			{
				NativeHeap.Delete(m_pContext, 8);
				m_pContext=null;
			}

			if(m_pFactory!=null)
			{
				NativeHeap.Delete(m_pFactory, 8);
				m_pFactory=null;
			}
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) 
			{
				ReleaseNativeResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
