using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using draretra.data.objects;
using draretra.data.templates;

namespace ecm_standard_blb.classes.templates
{
    /// <summary>
    /// Maps input tables to an output table: its statement holds one attribute per output field,
    /// whose value is a constant or a script such as "#Column#" reading a field of the input row.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class TemplateDefinition_DataMapping_Table : TemplateDefinition
    {
        #region Properties
        /// <summary>Gets or sets the id.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the position of the mapping in the project's list.</summary>
        [XmlAttribute("index")]
        public int Index { get; set; }

        /// <summary>Gets or sets the filter on the input rows, in DataColumn expression syntax ("" keeps every row).</summary>
        [XmlElement("columnFilterExpression")]
        public string ColumnFilter_Expression { get; set; } = "";

        /// <summary>Gets or sets when the mapping was created ("yyyy-MM-dd HH:mm:ss.fff").</summary>
        [XmlAttribute("creationDate")]
        public string CreationDate { get; set; }

        /// <summary>Gets or sets when the mapping was last changed ("yyyy-MM-dd HH:mm:ss.fff").</summary>
        [XmlAttribute("lastModificationDate")]
        public string LastModificationDate { get; set; }

        /// <summary>Gets or sets the ids of the input templates; the first one is used.</summary>
        [XmlElement("inputTemplateId")]
        public List<string> InputTemplateIds { get; set; } = new List<string>();

        /// <summary>Gets or sets the id of the output template.</summary>
        [XmlAttribute("outputTemplateId")]
        public string OutputTemplateId { get; set; }

        /// <summary>Gets or sets the statement: one attribute per output field, named as the field.</summary>
        [XmlElement("mappingStatement")]
        public ObjectDetail MappingStatement { get; set; } = new ObjectDetail();
        #endregion

        #region Methods
        /// <summary>
        /// Makes the template the output template and rebuilds the statement from its fields:
        /// the attribute of a field keeps its mapping when one of that name exists; a null
        /// template leaves no attribute.
        /// </summary>
        public void UpdateOutputTemplate(TemplateDefinition_Text_Table aTemplate)
        {
            OutputTemplateId = aTemplate == null ? null : aTemplate.Id;
            List<ObjectAttribute> lAttributes = new List<ObjectAttribute>();
            if (aTemplate != null)
            {
                foreach (ObjectAttribute tField in aTemplate.DataFields.OrderBy(f => f.Index))
                {
                    ObjectAttribute lAttribute = MappingStatement == null ? null : MappingStatement.GetAttribute(tField.Name);
                    if (lAttribute == null)
                    {
                        lAttribute = new ObjectAttribute(tField.Name, ObjectAttributeValueType.Value);
                    }
                    lAttribute.Index = tField.Index;
                    lAttributes.Add(lAttribute);
                }
            }
            MappingStatement = new ObjectDetail { Attributes = lAttributes };
        }

        /// <summary>Marks the mapping as changed now.</summary>
        public void DeclareUpdate()
        {
            LastModificationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        /// <summary>Gets a deep copy (same id).</summary>
        public TemplateDefinition_DataMapping_Table Clone()
        {
            TemplateDefinition_DataMapping_Table lClone = (TemplateDefinition_DataMapping_Table)MemberwiseClone();
            lClone.InputTemplateIds = new List<string>(InputTemplateIds);
            lClone.MappingStatement = MappingStatement == null ? null : new ObjectDetail { Attributes = MappingStatement.Attributes.Select(a => a.Clone()).ToList() };
            return lClone;
        }
        #endregion
    }
}
