/*
 * Holds one id's UI preferences: theme, default culture, provider domain id and application
 * instance name, with plain get/set properties. Both constructors start the provider domain id at
 * -1 and the instance name at null. The parameterless one keeps the other strings at "".
 */
using System.Xml.Serialization;

namespace alrorio.application
{
	public class UISetting
	{
		public UISetting()
		{
		}

		public UISetting(string aID, string aTheme, string aDefaultUICulture)
		{
			Id = aID;
			Theme = aTheme;
			DefaultUICulture = aDefaultUICulture;
			// The field initializers already set these two values, so these lines only restate
			// them.
			_providerDomainId = -1;
			_applicationInstanceName = null;
		}

		private string _applicationInstanceName;
		private string _id = "";
		private string _theme = "";
		private string _defaultUiCulture = "";
		private long _providerDomainId = -1;

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Theme
		{
			get { return _theme; }
			set { _theme = value; }
		}

		public string DefaultUICulture
		{
			get { return _defaultUiCulture; }
			set { _defaultUiCulture = value; }
		}

		public long ProviderDomainId
		{
			get { return _providerDomainId; }
			set { _providerDomainId = value; }
		}

		public string ApplicationInstanceName
		{
			get { return _applicationInstanceName; }
			set { _applicationInstanceName = value; }
		}
	}
}
