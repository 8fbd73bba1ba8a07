using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using draretra.data.@global;
using draretra.data.configuration;
using draretra.data.information;
using draretra.system.script;

namespace draretra.data.objects
{
    /// <summary>
    /// A named attribute of an object: its values, or the script that gives its value, with a
    /// title and a description.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class ObjectAttribute
    {
        #region Constructors
        /// <summary>Creates an empty attribute.</summary>
        public ObjectAttribute()
        {
        }

        /// <summary>Creates an attribute with a name and a value type.</summary>
        public ObjectAttribute(string aName, ObjectAttributeValueType aValueType)
        {
            Name = aName;
            ValueType = aValueType;
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the position of the attribute among its siblings.</summary>
        [XmlAttribute("index")]
        public int Index { get; set; }

        /// <summary>Gets or sets what the value holds.</summary>
        [XmlAttribute("valueType")]
        public ObjectAttributeValueType ValueType { get; set; }

        /// <summary>Gets or sets the values.</summary>
        [XmlElement("value")]
        public List<string> Values { get; set; } = new List<string>();

        /// <summary>Gets or sets the script that gives the value.</summary>
        [XmlElement("script")]
        public string Script { get; set; } = "";

        /// <summary>Gets or sets the title.</summary>
        [XmlElement("title")]
        public GlobalObjectAttribute Title { get; set; } = new GlobalObjectAttribute();

        /// <summary>Gets or sets the description.</summary>
        [XmlElement("description")]
        public GlobalObjectAttribute Description { get; set; } = new GlobalObjectAttribute();

        /// <summary>Gets or sets whether entering the value is helped (a template field's data entry helper).</summary>
        [XmlAttribute("dataEntryHelper"), DefaultValue(false)]
        public bool DataEntryHelper { get; set; }

        /// <summary>Gets or sets what carries the information the attribute locates.</summary>
        [XmlAttribute("informationCarrier")]
        public InformationCarrier InformationCarrier { get; set; }

        /// <summary>Gets or sets the configuration of the information the attribute locates.</summary>
        [XmlElement("configuration")]
        public InformationConfigurationStatement Configuration { get; set; }

        /// <summary>Gets the stored value.</summary>
        [XmlIgnore]
        public string Value { get { return GetStringValue(); } }

        /// <summary>Gets the script that gives the value.</summary>
        [XmlIgnore]
        public string Expression { get { return Script; } }

        /// <summary>Gets the field a "#Name#" script reads, or "".</summary>
        [XmlIgnore]
        public string InputExpression
        {
            get
            {
                string lScript = (Script ?? "").Trim();
                return lScript.Length > 1 && lScript.StartsWith("#") && lScript.EndsWith("#") ? lScript.Substring(1, lScript.Length - 2) : "";
            }
        }

        /// <summary>Gets the field the attribute gives its value to: its name.</summary>
        [XmlIgnore]
        public string OutputExpression { get { return Name; } }
        #endregion

        #region Methods
        /// <summary>Gets the first value, or "" when there is none.</summary>
        public string GetStringValue()
        {
            return Values.Count == 0 ? "" : Values[0] ?? "";
        }

        /// <summary>Gets the value as the given kind asks: the script for a script kind, else the first value.</summary>
        public string GetStringValue(DataExpressionKind aKind)
        {
            if (aKind == DataExpressionKind.Script || aKind == DataExpressionKind.TransformationScript)
            {
                return Script ?? "";
            }
            return GetStringValue();
        }

        /// <summary>
        /// Gets the value for the given kind: a script attribute's script evaluated with the
        /// interpreter and variables, else the stored value whatever the kind.
        /// </summary>
        public string GetStringValue(DataExpressionKind aKind, ScriptInterpreter aScriptInterpreter, Hashtable someVariables)
        {
            if (ValueType == ObjectAttributeValueType.Script)
            {
                return new DataExpression(Script).GetValue(aKind, aScriptInterpreter, someVariables);
            }
            return GetStringValue();
        }

        /// <summary>Sets the only value.</summary>
        public void SetValue(string aValue)
        {
            Values = new List<string> { aValue ?? "" };
        }

        /// <summary>Gets a deep copy.</summary>
        public ObjectAttribute Clone()
        {
            ObjectAttribute lClone = (ObjectAttribute)MemberwiseClone();
            lClone.Values = new List<string>(Values);
            lClone.Title = CloneLabel(Title);
            lClone.Description = CloneLabel(Description);
            return lClone;
        }

        private static GlobalObjectAttribute CloneLabel(GlobalObjectAttribute aLabel)
        {
            if (aLabel == null)
            {
                return null;
            }
            GlobalObjectAttribute lClone = new GlobalObjectAttribute();
            foreach (GlobalObjectAttribute.GlobalObjectAttributeValue lValue in aLabel.Values)
            {
                lClone.SetValue(lValue.VariantId, lValue.Value);
            }
            return lClone;
        }
        #endregion
    }
}
