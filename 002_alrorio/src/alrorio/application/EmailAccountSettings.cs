/*
 * A plain container for one outgoing mail account's host, port, SSL flag, timeout, credential mode
 * and login. Its public parameterless constructor and read/write properties fit XmlSerializer.
 * Nothing is validated: unset numbers are 0, flags are false and strings are null.
 */
using System.Xml.Serialization;

namespace alrorio.application
{	
	public class EmailAccountSettings
	{
		private string _mailerDaemonId;
		private string _host;
		private int _port;
		private bool _enableSsl;
		private int _timeout;
		private bool _useDefaultCredentials;
		private string _login;
		private string _password;

		public EmailAccountSettings()
		{
		}

		/// <summary>
		/// Id reads and writes the _mailerDaemonId field.
		/// </summary>
		public string Id
		{
			get { return _mailerDaemonId; }
			set { _mailerDaemonId = value; }
		}

		public string Host
		{
			get { return _host; }
			set { _host = value; }
		}

		public int Port
		{
			get { return _port; }
			set { _port = value; }
		}

		public bool IsSslEnabled
		{
			get { return _enableSsl; }
			set { _enableSsl = value; }
		}

		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		public bool IsDefaultCredentialsUsed
		{
			get { return _useDefaultCredentials; }
			set { _useDefaultCredentials = value; }
		}

		public string Login
		{
			get { return _login; }
			set { _login = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}
	}
}
