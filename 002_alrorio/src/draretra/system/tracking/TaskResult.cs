using System;
using System.Linq;
using System.Xml.Linq;
using draretra.data.@global;
using draretra.data.objects;

namespace draretra.system.tracking
{
    /// <summary>
    /// One entry of a <see cref="TaskLog"/>: a message, checkpoint, warning, error or exception.
    /// </summary>
    public class TaskResult
    {
        #region Enums
        /// <summary>
        /// How serious a result is. Names that the code spells two ways share one value.
        /// </summary>
        public enum TaskResultCriticality
        {
            None = 0,
            Minor = 1,
            NotBlocking = 2,
            Alert = 3,
            Forced = 4,
            MandatoryKO = 5,
            Stop = 6,
            Error = 7,
            error = Error,
            Critical = 8,
            CRITICALITY_CRITICAL = Critical,
            Exception = 9,
            Fatal = 10
        }

        /// <summary>
        /// The overall level of a log; as a number (SetResultLevel(int)), 1 is Ok and 0 is Error.
        /// </summary>
        public enum TaskResultLevel
        {
            Error = 0,
            Ok = 1
        }

        /// <summary>
        /// The kind of a result, which tells the list of the log it is kept in.
        /// </summary>
        public enum TaskResultKind
        {
            Message,
            Checkpoint,
            Warning,
            Error,
            Exception
        }
        #endregion

        #region Fields
        private TaskResultKind myKind;
        private TaskResultCriticality myCriticality;
        private GlobalObjectAttribute myTitle = new GlobalObjectAttribute();
        private string mySource = "";
        private string myMessage = "";
        private DateTime myDate = DateTime.Now;
        private ObjectDetail myDetail = new ObjectDetail();
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a result of the given kind.
        /// </summary>
        public TaskResult(TaskResultKind aKind, string aTitle, TaskResultCriticality aCriticality, string aSource, string aMessage)
        {
            myKind = aKind;
            myTitle.SetValue(aTitle ?? "");
            myCriticality = aCriticality;
            mySource = aSource ?? "";
            myMessage = aMessage ?? "";
        }
        #endregion

        #region Properties
        /// <summary>Gets the kind of the result.</summary>
        public TaskResultKind Kind { get { return myKind; } }

        /// <summary>Gets or sets how serious the result is.</summary>
        public TaskResultCriticality Criticality { get { return myCriticality; } set { myCriticality = value; } }

        /// <summary>Gets the title (the short text) of the result.</summary>
        public GlobalObjectAttribute Title { get { return myTitle; } }

        /// <summary>Gets or sets where the result comes from.</summary>
        public string Source { get { return mySource; } set { mySource = value; } }

        /// <summary>Gets or sets the detailed text of the result.</summary>
        public string Message { get { return myMessage; } set { myMessage = value; } }

        /// <summary>Gets the time the result was made.</summary>
        public DateTime Date { get { return myDate; } }

        /// <summary>Gets the named details attached to the result.</summary>
        public ObjectDetail Detail { get { return myDetail; } }
        #endregion

        #region Xml
        /// <summary>
        /// Writes the result as an element of a log document.
        /// </summary>
        public XElement ToXElement()
        {
            XNamespace lNs = TaskLog.XmlNamespace;
            return new XElement(lNs + "result",
                new XAttribute("kind", myKind.ToString()),
                new XAttribute("criticality", myCriticality.ToString()),
                new XAttribute("date", myDate.ToString("o")),
                new XElement(lNs + "title", myTitle.GetLabel()),
                new XElement(lNs + "source", mySource),
                new XElement(lNs + "message", myMessage),
                new XElement(lNs + "detail", XElement.Parse(myDetail.ToXml())));
        }

        /// <summary>
        /// Reads a result written by <see cref="ToXElement"/>.
        /// </summary>
        public static TaskResult FromXElement(XElement aElement)
        {
            XNamespace lNs = TaskLog.XmlNamespace;
            TaskResult lResult = new TaskResult(
                Enum.Parse<TaskResultKind>((string)aElement.Attribute("kind")),
                (string)aElement.Element(lNs + "title"),
                Enum.Parse<TaskResultCriticality>((string)aElement.Attribute("criticality")),
                (string)aElement.Element(lNs + "source"),
                (string)aElement.Element(lNs + "message"));
            lResult.myDate = DateTime.Parse((string)aElement.Attribute("date"), null, System.Globalization.DateTimeStyles.RoundtripKind);
            XElement lDetail = aElement.Element(lNs + "detail");
            if (lDetail != null && lDetail.HasElements)
            {
                lResult.myDetail = ObjectDetail.LoadFromXmlString(lDetail.Elements().First().ToString(), false, null) ?? new ObjectDetail();
            }
            return lResult;
        }
        #endregion
    }
}
