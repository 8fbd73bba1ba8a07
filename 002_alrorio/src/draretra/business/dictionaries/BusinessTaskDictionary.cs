using System.Collections.Generic;
using System.Xml.Serialization;
using draretra.business.tasks;

namespace draretra.business.dictionaries
{
    /// <summary>
    /// The tasks of a business library.
    /// </summary>
    [XmlType("BusinessTaskDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("businessTaskDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class BusinessTaskDictionary
    {
        #region Fields
        /// <summary>The tasks.</summary>
        protected List<BusinessTask> myBusinessTasks = new List<BusinessTask>();
        #endregion

        #region Properties
        /// <summary>Gets or sets the tasks.</summary>
        [XmlElement("businessTask")]
        public List<BusinessTask> Tasks { get { return myBusinessTasks; } set { myBusinessTasks = value; } }
        #endregion
    }
}
