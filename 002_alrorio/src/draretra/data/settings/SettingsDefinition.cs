using System.IO;
using System.Xml.Serialization;
using draretra.system.tracking;

namespace draretra.data.settings
{
    /// <summary>
    /// Base of the settings that tell how a format is read or written.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class SettingsDefinition
    {
        #region Methods
        /// <summary>Writes the settings, as their own type, as XML.</summary>
        public string ToXml()
        {
            XmlSerializer lSerializer = new XmlSerializer(GetType());
            using (StringWriter lWriter = new StringWriter())
            {
                lSerializer.Serialize(lWriter, this);
                return lWriter.ToString();
            }
        }

        /// <summary>Checks the settings; the base has no rule, so its log holds no error.</summary>
        public virtual TaskLog CheckValidity()
        {
            return new TaskLog();
        }
        #endregion
    }
}
