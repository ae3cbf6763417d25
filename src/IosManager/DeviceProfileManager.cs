/*
 * CLRProfileInfo is a mutable holder for one profile's payload identifier, UUID, name,
 * description, organization, version and removal flag. DeviceProfileManager owns a native profile
 * manager and a native profile file list, and frees both only when Dispose is called explicitly.
 */
using System;
using libts.service.ios;


namespace IosManager
{
	public class CLRProfileInfo
	{
		/// <summary>
		/// Leaves every string null and both integers zero until the setters are used.
		/// </summary>
		public CLRProfileInfo()
		{
			
		}

		private String m_PayloadIdentifier;

		private String m_PayloadUUID;
		
		private String m_PayloadName;
		
		private String m_PayloadDescription;
		
		private String m_PayloadOrganization;
		
		private int m_PayloadVersion;

		/// <summary>
		/// Kept as an int rather than a bool, so whatever value a caller sets is stored unchanged.
		/// </summary>
		private int m_removalAllowed;

		public String PayloadIdentifier
		{
			get
			{
				return m_PayloadIdentifier;
			}

			set
			{
				m_PayloadIdentifier=value;
			}
		}

		public String PayloadUUID
		{
			get
			{
				return m_PayloadUUID;
			}

			set
			{
				m_PayloadUUID=value;
			}
		}

		public String PayloadName
		{
			get
			{
				return m_PayloadName;
			}
			set
			{
				m_PayloadName=value;
			}
		}


		public String PayloadDescription
		{
			get
			{
				return m_PayloadDescription;
			}
			set
			{
				m_PayloadDescription=value;
			}
		}
		
		public String PayloadOrganization
		{
			get
			{
				return m_PayloadOrganization;
			}
			set
			{
				m_PayloadOrganization=value;
			}
		}

		public int PayloadVersion
		{
			get
			{
				return m_PayloadVersion;
			}
			set
			{
				m_PayloadVersion=value;
			}
		}

		public int RemovalAllowed
		{
			get
			{
				return m_removalAllowed;
			}
			set
			{
				m_removalAllowed=value;
			}
		}
	}

	public unsafe partial class DeviceProfileManager : IDisposable
	{
		private TSProfileManager* m_pProfileManager;
		
		/// <summary>
		/// Freed before m_pProfileManager in ReleaseNativeResources.
		/// </summary>
		private ProfileFileList* m_profile_files;

		/// <summary>
		/// Deletes the file list before the manager and nulls each pointer, so a second call frees
		/// nothing.
		/// </summary>
		private void ReleaseNativeResources()
		{
			if(m_profile_files!=null)
			{
				NativeHeap.Delete(m_profile_files, 8);
				m_profile_files=null;
			}

			if(m_pProfileManager!=null)
			{
				NativeHeap.Delete(m_pProfileManager, 8);
				m_pProfileManager=null;
			}
		}
		
		/// <summary>
		/// Only the disposing path frees memory, so a manager that is never disposed keeps its
		/// native allocations.
		/// </summary>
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
