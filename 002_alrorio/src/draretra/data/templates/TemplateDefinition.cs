using System.Xml.Serialization;

namespace draretra.data.templates
{
    /// <summary>
    /// Base of the templates that describe the fields of a document.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class TemplateDefinition
    {
    }
}
