/*
 * Plain data holder for one device's handle, Ecid, Udid, name and product type, each a string that
 * any code can read and overwrite with no validation.
 */
using System;


namespace IosManager
{
	public class DeviceInfoBase
	{
		/// <summary>
		/// The handle is kept as a string, not as a native pointer.
		/// </summary>
		private String m_device_handle;
		
		private String m_ecid;
		
		private String m_udid;
		
		private String m_name;
		
		private String m_product_type;

		public String DeviceHandle
		{
			get
			{
				return m_device_handle;
			}

			set
			{
				m_device_handle=value;
			}
		}

		public String Ecid
		{
			get
			{
				return m_ecid;
			}

			set
			{
				m_ecid=value;
			}
		}

		public String Udid
		{
			get
			{
				return m_udid;
			}

			set
			{
				m_udid=value;
			}
		}
	
		public String Name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name=value;
			}
		}

		public String ProductType
		{
			get
			{
				return m_product_type;
			}

			set
			{
				m_product_type=value;
			}
		}
	}
}
