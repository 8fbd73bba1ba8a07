/*
 * Holds one setting as a module name, a setting name and a string value. The constructor
 * uppercases only the module name. GetKey uppercases the joined pair, so Sales and PageSize give
 * SALES\PAGESIZE, the same key VisitorSettings stores the object under.
 */
namespace alrorio.session
{
    using System;
    using System.Xml.Serialization;

    [XmlRoot(ElementName="visitor.settingsObject", IsNullable=false, Namespace="http://www.w3.org/2001/galdevio.xsd"), XmlType("VisitorSettingsObject", Namespace="http://www.w3.org/2001/galdevio.xsd")]
    [Serializable]
    public class VisitorSettingsObject
    {
        private string myApplicationModuleName;
        private string myName;
        private string myValue;

        public VisitorSettingsObject(string aApplicationModuleName, string aName, string aValue)
        {
            this.myApplicationModuleName = aApplicationModuleName.ToUpper();
            this.myName = aName;
            this.myValue = aValue;
        }

        public string Name
        {
            get
            {
                return this.myName;
            }
            set
            {
                this.myName = value;
            }
        }

        public string ApplicationModuleName
        {
            get
            {
                return this.myApplicationModuleName;
            }
            // Stored as given, not uppercased as the constructor does, while VisitorSettings
            // groups settings by comparing against an uppercase name.
            set
            {
                this.myApplicationModuleName = value;
            }
        }

        public string Value
        {
            get
            {
                return this.myValue;
            }
            set
            {
                this.myValue = value;
            }
        }

        /// <summary>
        /// Changing Name or ApplicationModuleName after the object is stored changes this key but
        /// not the table key it was added under.
        /// </summary>
        public string GetKey()
        {
            return (this.myApplicationModuleName + @"\" + this.myName).ToUpper();
        }
    }
}
