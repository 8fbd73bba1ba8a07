using System.Collections.Generic;
using System.Xml.Serialization;
using draretra.data.entities;

namespace draretra.business.dictionaries
{
    /// <summary>
    /// The business entities of a business library.
    /// </summary>
    [XmlType("BusinessEntityDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("businessEntityDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class BusinessEntityDictionary
    {
        #region Fields
        /// <summary>The entities.</summary>
        protected List<BusinessEntity> myBusinessEntities = new List<BusinessEntity>();
        #endregion

        #region Properties
        /// <summary>Gets or sets the entities.</summary>
        [XmlElement("businessEntity")]
        public List<BusinessEntity> Entities { get { return myBusinessEntities; } set { myBusinessEntities = value; } }
        #endregion
    }
}
