/*
 * Owns a native app-manager pointer and a native install-callback pointer and frees both on an
 * explicit Dispose; a static instance field and a Mutex are declared protected alongside them.
 */
using System;
using System.Threading;
using libts.service.ios;


namespace IosManager
{
	public unsafe class DeviceAppServerManger : IDisposable
	{
		protected TSAppManager* m_pAppManager;

		protected static DeviceAppServerManger _instance;

		protected static Mutex _mut = new Mutex();

		protected DeviceAppInstallCallback* m_appInstallCallback;

		/// <summary>
		/// Frees the callback before the manager and nulls each pointer after deleting it, so a
		/// repeated call deletes nothing twice.
		/// </summary>
		private void ReleaseNativeResources()
		{
			if(m_appInstallCallback!=null)
			{
				NativeHeap.Delete(m_appInstallCallback, 8);
				m_appInstallCallback=null;
			}

			if(m_pAppManager!=null)
			{
				NativeHeap.Delete(m_pAppManager, 8);
				m_pAppManager=null;
			}
		}
		
		protected virtual void Dispose(bool disposing)
		{
			// Native memory is freed only on explicit Dispose; there is no finalizer.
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
