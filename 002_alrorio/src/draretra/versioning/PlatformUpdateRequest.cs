using System; 
using System.Collections.Generic;
using System.Runtime.Serialization; 

namespace draretra.versioning
{

    /// <summary>
    /// A data contract class to request specific update information 
    /// instead of calling overloaded functions base on operating-systems
    /// *** End users are not allowed to serialize/process requests locally ***
    /// </summary>
    [DataContract]
    public class PlatformUpdateRequest
    {

        //product_kind
        private ProductKind _product_kind;

        //operating_systems
        private List<ModuleOperatingSystem> _operating_systems = new List<ModuleOperatingSystem> { ModuleOperatingSystem.None };
        
        //file_version
        private String _file_version = "";

        //assembly_version
        private String _assembly_version = "";

        //update_level
        private UpdateLevel _update_level;

        //standard_file_name
        private String _standard_file_name = "";

        //standard_file_size
        private Int64 _standard_file_size = -1L;
        
        //specific_file_name
        private String _specific_file_name = "";

        //specific_file_size
        private Int64 _specific_file_size = -1L;

        //platform_module_id
        private Int64 _module_id = -1L;

        //platform_module_name
        private String _platform_module_name = "";

        //platform_module_instance_name
        private String _platform_module_instance_name = "";

        /// <summary>
        /// Constructs a new instance of this class. 
        /// *** End users are not allowed to make changes ***
        /// </summary>
        public PlatformUpdateRequest()
        {
        }

        /// <summary>
        /// Gets or Sets productKind
        /// </summary>
        [DataMember()]
        public ProductKind ProductKind 
        {
           // Left unset, this holds the default value of ProductKind, the enum member equal to
           // zero.
           get { return this._product_kind; }
           set { this._product_kind = value; }
        }

        /// <summary>
        /// Gets or Sets operatingSystems
        /// </summary>
        [DataMember()]
        public List<ModuleOperatingSystem> OperatingSystems
        {
            // A fresh request holds a one-item list containing ModuleOperatingSystem.None, not an
            // empty list, so callers adding systems should decide whether to clear that entry
            // first.
            get { return this._operating_systems; }
            // Replaces the whole list reference; a null assigned here replaces the default list,
            // and so does a list the deserializer creates.
            set { this._operating_systems = value; }
        }

        /// <summary>
        /// Gets or Sets fileVersion
        /// </summary>
        [DataMember()]
        public String FileVersion
        {
            get { return this._file_version; }
            set { this._file_version = value; }
        }

        /// <summary>
        /// Gets or Sets assemblyVersion
        /// </summary>
        [DataMember()]
        public String AssemblyVersion
        {
            get { return this._assembly_version; }
            set { this._assembly_version = value; }
        }

        /// <summary>
        /// Gets or Sets updateLevel
        /// </summary>
        [DataMember()]
        public UpdateLevel UpdateLevel
        {
            // Left unset, this holds the default value of UpdateLevel, the enum member equal to
            // zero.
            get { return this._update_level; }
            set { this._update_level = value; }
        }

        /// <summary>
        /// Gets or Sets standardFileName
        /// </summary>
        [DataMember()]
        public String StandardFileName
        {
            get { return this._standard_file_name; }
            set { this._standard_file_name = value; }
        }

        /// <summary>
        /// Gets or Sets standardFileSize
        /// </summary>
        [DataMember()]
        public Int64 StandardFileSize
        {
            // Sizes start at -1, so -1 marks a file whose size was never supplied, apart from a
            // real size of zero.
            get { return this._standard_file_size; }
            set { this._standard_file_size = value; }
        }

        /// <summary>
        /// Gets or Sets specificFileName
        /// </summary>
        [DataMember()]
        public String SpecificFileName
        {
            get { return this._specific_file_name; }
            set { this._specific_file_name = value; }
        }

        /// <summary>
        /// Gets or Sets specificFileSize
        /// </summary>
        [DataMember()]
        public Int64 SpecificFileSize 
        {
            // Like the standard file size, -1 means no size was set; the setter accepts any long,
            // negatives included.
            get { return this._specific_file_size; }
            set { this._specific_file_size = value; }
        }

        /// <summary>
        /// Gets or Sets moduleId
        /// </summary>
        [DataMember()]
        public Int64 ModuleId
        {
            // Starts at -1 like the other ids in these contracts, so an unset module id reads -1.
            get { return this._module_id; }
            set { this._module_id = value; }
        }

        /// <summary>
        /// Gets or Sets platformModuleName
        /// </summary>
        [DataMember()]
        public String PlatformModuleName
        {
            get { return this._platform_module_name; }
            set { this._platform_module_name = value; }
        }

        /// <summary>
        /// Gets or Sets platformModuleInstanceName
        /// </summary>
        [DataMember()]
        public String PlatformModuleInstanceName
        {
            // Empty string by default, matching the instance name field of the standard request.
            get { return this._platform_module_instance_name; }
            set { this._platform_module_instance_name = value; }
        }
    }
}
