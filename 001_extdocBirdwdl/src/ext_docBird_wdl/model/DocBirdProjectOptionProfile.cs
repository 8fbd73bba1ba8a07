using System.Xml.Serialization;
using draretra.data.objects;

namespace ext_docBird_wdl.model
{
    /// <summary>
    /// An option profile of a project: where its input is read from and its output written to
    /// (each a stored repository file with its configuration), and the mapping between them.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DocBirdProjectOptionProfile
    {
        #region Properties
        /// <summary>Gets or sets the id.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the id of the mapping ("" for none).</summary>
        [XmlAttribute("mappingId")]
        public string MappingId { get; set; } = "";

        /// <summary>Gets or sets the input: its value is the XML of a repository file.</summary>
        [XmlElement("input")]
        public ObjectAttribute Input { get; set; }

        /// <summary>Gets or sets the output: its value is the XML of a repository file.</summary>
        [XmlElement("output")]
        public ObjectAttribute Output { get; set; }
        #endregion
    }
}
