using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace draretra.data.serialization
{
    /// <summary>
    /// Loads XML schemas held as manifest resources of an assembly.
    /// </summary>
    public static class XsdLoader
    {
        #region Methods
        /// <summary>
        /// Gets the compiled set of the named schema resources of an assembly; a missing resource
        /// throws <see cref="FileNotFoundException"/>.
        /// </summary>
        public static XmlSchemaSet GetXmlSchemaSet(Assembly aAssembly, List<string> someResourceNames)
        {
            XmlSchemaSet lSchemaSet = new XmlSchemaSet();
            foreach (string tResourceName in someResourceNames)
            {
                Stream lStream = aAssembly.GetManifestResourceStream(tResourceName);
                if (lStream == null)
                {
                    throw new FileNotFoundException("The schema resource is missing from " + aAssembly.GetName().Name + ".", tResourceName);
                }
                using (lStream)
                {
                    lSchemaSet.Add(null, XmlReader.Create(lStream));
                }
            }
            lSchemaSet.Compile();
            return lSchemaSet;
        }
        #endregion
    }
}
