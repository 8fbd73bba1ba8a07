/*
 * Builds one application instance's settings from an APPLICATIONINSTANCE row. It copies the row's
 * ack period and its execution level, state and status, and it parses the row's option XML into an
 * ObjectDetail. It also pushes the row's id, name and execution level into the given
 * ApplicationManager. When the row is null, the ack period is zero, the option detail is empty and
 * the enums keep their defaults. The XmlElement names define the serialized form.
 */
using System;
using System.Xml.Serialization;
using draretra.data.objects;
using draretra.system.tasks;
using draretra.system.tracking;
using alrorio.data.platform;

namespace alrorio.application
{
	public class LocalApplicationSettings
	{
		private ApplicationManager _application;
		private PlatformLocalDataset.APPLICATIONINSTANCERow _applicationInstanceRow;
		private ApplicationManager.ApplicationExecutionLevel _applicationExecutionLevel;
		private Task.TaskExecutionState _applicationExecutionState;
		private Task.TaskExecutionStatus _applicationExecutionStatus;
		private TimeSpan _ackPeriod = new TimeSpan();
		private ObjectDetail _optionDetail = new ObjectDetail();

		/// <summary>
		/// Either argument may be null. Manager updates are skipped when no manager is given, and
		/// everything is skipped when no row is given.
		/// </summary>
		public LocalApplicationSettings(
			ApplicationManager aApplicationManager,
			PlatformLocalDataset.APPLICATIONINSTANCERow aApplicationInstanceRow)
		{
			_application = aApplicationManager;
			ApplicationInstanceRow = aApplicationInstanceRow;
			if (aApplicationInstanceRow != null)
			{
				if (_application != null)
				{
					// The row ID is stored on the manager as a string.
					_application.Id = aApplicationInstanceRow.ID.ToString();
					_application.ApplicationInstanceName = aApplicationInstanceRow.NAME;
				}
				_ackPeriod = aApplicationInstanceRow.ACKPERIOD;
				// The raw EXECUTIONLEVEL column is converted through
				// ApplicationManager.GetExecutionLevel. STATE and STATUS below are converted
				// through the matching Task helpers.
				_applicationExecutionLevel = ApplicationManager.GetExecutionLevel(aApplicationInstanceRow.EXECUTIONLEVEL);
				if (aApplicationManager != null)
				{
					aApplicationManager.ExecutionLevel = _applicationExecutionLevel;
				}
				_applicationExecutionState = Task.GetTaskExecutionState(aApplicationInstanceRow.STATE);
				_applicationExecutionStatus = Task.GetTaskExecutionStatus(aApplicationInstanceRow.STATUS);
				// Load errors go to the manager's log when one is given.
				var lLog = (_application != null) ? _application.TaskLog : new TaskLog();
				// A null OPTIONVALUES column leaves the empty ObjectDetail created by the field
				// initializer.
				if (!aApplicationInstanceRow.IsOPTIONVALUESNull())
				{
					_optionDetail = ObjectDetail.LoadFromXmlString(aApplicationInstanceRow.OPTIONVALUES, false, lLog);
				}
			}
		}

		[XmlElement("applicationInstanceRow")]
		public PlatformLocalDataset.APPLICATIONINSTANCERow ApplicationInstanceRow
		{
			get { return _applicationInstanceRow; }
			set { _applicationInstanceRow = value; }
		}

		/// <summary>
		/// The setter changes only this copy. It does not update the manager or the row.
		/// </summary>
		[XmlElement("executionLevel")]
		public ApplicationManager.ApplicationExecutionLevel ExecutionLevel
		{
			get { return _applicationExecutionLevel; }
			set { _applicationExecutionLevel = value; }
		}

		[XmlElement("executionState")]
		public Task.TaskExecutionState ExecutionState
		{
			get { return _applicationExecutionState; }
			set { _applicationExecutionState = value; }
		}

		[XmlElement("executionStatus")]
		public Task.TaskExecutionStatus ExecutionStatus
		{
			get { return _applicationExecutionStatus; }
			set { _applicationExecutionStatus = value; }
		}

		[XmlElement("ackPeriod")]
		public TimeSpan AckPeriod
		{
			get { return _ackPeriod; }
			set { _ackPeriod = value; }
		}

		[XmlElement("optionDetail")]
		public ObjectDetail OptionDetail
		{
			get { return _optionDetail; }
			set { _optionDetail = value; }
		}
	}
}
