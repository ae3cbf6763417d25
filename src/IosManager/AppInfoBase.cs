/*
 * Holds an app's name and signer identity as strings that any code can read but only this assembly
 * can set.
 */
using System;


namespace IosManager
{
	public class AppInfoBase
	{
		private String m_appName;

		private String m_signerIdentity;


		public String AppName
		{
			get
			{
				return m_appName;
			}

			internal set
			{
				m_appName=value;
			}
		}

		public String SignerIdentity
		{
			get
			{
				return m_signerIdentity;
			}

			internal set
			{
				m_signerIdentity=value;
			}
		}

	}
}
