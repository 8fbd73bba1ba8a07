using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace draretra.data.@global
{
    /// <summary>
    /// A text given per variant (for instance per language); the value without a variant id is
    /// the default label.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class GlobalObjectAttribute
    {
        #region Nested classes
        /// <summary>
        /// The text of one variant.
        /// </summary>
        [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
        public class GlobalObjectAttributeValue
        {
            /// <summary>Gets or sets the variant id ("" for the default).</summary>
            [XmlAttribute("variant")]
            public string VariantId { get; set; } = "";

            /// <summary>Gets or sets the text.</summary>
            [XmlText]
            public string Value { get; set; } = "";
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the texts by variant.</summary>
        [XmlElement("value")]
        public List<GlobalObjectAttributeValue> Values { get; set; } = new List<GlobalObjectAttributeValue>();
        #endregion

        #region Methods
        /// <summary>
        /// Gets the default label: the text without a variant id, else the first text, else "".
        /// </summary>
        public string GetLabel()
        {
            GlobalObjectAttributeValue lValue = Values.FirstOrDefault(v => string.IsNullOrEmpty(v.VariantId)) ?? Values.FirstOrDefault();
            return lValue == null ? "" : lValue.Value;
        }

        /// <summary>Gets the text of a variant, falling back to the default label.</summary>
        public string GetLabel(string aVariantId)
        {
            GlobalObjectAttributeValue lValue = Values.FirstOrDefault(v => v.VariantId == aVariantId);
            return lValue == null ? GetLabel() : lValue.Value;
        }

        /// <summary>Sets the default label.</summary>
        public void SetValue(string aValue)
        {
            SetValue("", aValue);
        }

        /// <summary>Sets the text of a variant.</summary>
        public void SetValue(string aVariantId, string aValue)
        {
            GlobalObjectAttributeValue lValue = Values.FirstOrDefault(v => v.VariantId == (aVariantId ?? ""));
            if (lValue == null)
            {
                lValue = new GlobalObjectAttributeValue { VariantId = aVariantId ?? "" };
                Values.Add(lValue);
            }
            lValue.Value = aValue ?? "";
        }

        /// <summary>
        /// Drops the texts of variants that are not in the given list; the default label stays.
        /// </summary>
        public void ClearValues(IEnumerable<string> aVariantIds)
        {
            List<string> lKept = aVariantIds == null ? new List<string>() : aVariantIds.ToList();
            Values.RemoveAll(v => !string.IsNullOrEmpty(v.VariantId) && !lKept.Contains(v.VariantId));
        }
        #endregion
    }
}
