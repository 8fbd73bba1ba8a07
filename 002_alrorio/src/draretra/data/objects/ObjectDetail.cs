using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using draretra.system.tracking;

namespace draretra.data.objects
{
    /// <summary>
    /// A set of named attributes describing an object.
    /// </summary>
    [XmlRoot("objectDetail", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class ObjectDetail
    {
        #region Properties
        /// <summary>Gets or sets the attributes.</summary>
        [XmlElement("attribute")]
        public List<ObjectAttribute> Attributes { get; set; } = new List<ObjectAttribute>();
        #endregion

        #region Methods
        /// <summary>
        /// Adds an attribute with one value (also its script for a script attribute), or replaces
        /// the value of the attribute of that name.
        /// </summary>
        public ObjectAttribute AddAttribute(string aName, string aValue, ObjectAttributeValueType aValueType)
        {
            ObjectAttribute lAttribute = GetAttribute(aName);
            if (lAttribute == null)
            {
                lAttribute = new ObjectAttribute(aName, aValueType) { Index = Attributes.Count };
                Attributes.Add(lAttribute);
            }
            lAttribute.ValueType = aValueType;
            lAttribute.SetValue(aValue);
            if (aValueType == ObjectAttributeValueType.Script)
            {
                lAttribute.Script = aValue ?? "";
            }
            return lAttribute;
        }

        /// <summary>Gets the attribute of a name, or null.</summary>
        public ObjectAttribute GetAttribute(string aName)
        {
            return Attributes.FirstOrDefault(a => a.Name == aName);
        }

        /// <summary>Gets the value of the attribute of a name, or null when there is none.</summary>
        public string GetAttributeValue(string aName)
        {
            ObjectAttribute lAttribute = GetAttribute(aName);
            return lAttribute == null ? null : lAttribute.GetStringValue();
        }

        /// <summary>Gets the value of the attribute of a name, or "" when there is none.</summary>
        public string GetAttributeStringValue(string aName)
        {
            return GetAttributeValue(aName) ?? "";
        }

        /// <summary>Writes the detail as XML.</summary>
        public string ToXml()
        {
            XmlSerializer lSerializer = new XmlSerializer(typeof(ObjectDetail));
            using (StringWriter lWriter = new StringWriter())
            {
                lSerializer.Serialize(lWriter, this);
                return lWriter.ToString();
            }
        }

        /// <summary>
        /// Reads a detail written by <see cref="ToXml"/>. A text that does not parse gives null
        /// and an error in <paramref name="aTaskLog"/>.
        /// </summary>
        public static ObjectDetail LoadFromXmlString(string aXml, bool aIsCheckXml, TaskLog aTaskLog)
        {
            try
            {
                XmlSerializer lSerializer = new XmlSerializer(typeof(ObjectDetail));
                using (StringReader lReader = new StringReader(aXml))
                {
                    return (ObjectDetail)lSerializer.Deserialize(lReader);
                }
            }
            catch (Exception lException)
            {
                if (aTaskLog != null)
                {
                    aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, "ObjectDetail.LoadFromXmlString");
                }
                return null;
            }
        }
        #endregion
    }
}
