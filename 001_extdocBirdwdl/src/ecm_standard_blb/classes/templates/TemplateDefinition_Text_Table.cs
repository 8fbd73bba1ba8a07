using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using draretra.data.@global;
using draretra.data.objects;
using draretra.data.templates;

namespace ecm_standard_blb.classes.templates
{
    /// <summary>
    /// The template of a table: its fields in column order (by Index) and the variants (for
    /// instance languages) their titles are given in.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class TemplateDefinition_Text_Table : TemplateDefinition
    {
        #region Nested classes
        /// <summary>
        /// A variant the texts of the template are given in.
        /// </summary>
        [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
        public class TemplateDefinition_Text_Table_Variant
        {
            /// <summary>Gets or sets the id of the variant.</summary>
            [XmlAttribute("id")]
            public string Id { get; set; }

            /// <summary>Gets or sets the title of the variant.</summary>
            [XmlElement("title")]
            public GlobalObjectAttribute Title { get; set; } = new GlobalObjectAttribute();
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the id.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets when the template was last changed ("yyyy-MM-dd HH:mm:ss.fff").</summary>
        [XmlAttribute("lastModificationDate")]
        public string LastModificationDate { get; set; }

        /// <summary>Gets or sets the fields; their Index gives the column order.</summary>
        [XmlElement("dataField")]
        public List<ObjectAttribute> DataFields { get; set; } = new List<ObjectAttribute>();

        /// <summary>Gets or sets the variants.</summary>
        [XmlElement("variant")]
        public List<TemplateDefinition_Text_Table_Variant> Variants { get; set; } = new List<TemplateDefinition_Text_Table_Variant>();
        #endregion

        #region Methods
        /// <summary>Gets the ids of the variants.</summary>
        public List<string> GetVariantIds()
        {
            return Variants.Select(v => v.Id).ToList();
        }

        /// <summary>Gets the names of the fields in column order.</summary>
        public List<string> GetFieldNames()
        {
            return DataFields.OrderBy(f => f.Index).Select(f => f.Name).ToList();
        }

        /// <summary>Marks the template as changed now.</summary>
        public void DeclareUpdate()
        {
            LastModificationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        #endregion
    }
}
