using System.Runtime.Serialization; 
using System;

namespace draretra.versioning
{
    /// <summary>
    /// A data contract class carrying update information of a platform module.
    /// *** End users are not allowed to serialize/process requests locally ***
    /// </summary>
    [DataContract]
    public class UpdateInformationRequest
    {
        //platform_module_id
        private Int64 _platform_module_id = -1L;

        //module_instance_id
        private Int64 _platform_module_instance_id = -1L;

        //new_version
        private String _new_version = "";

        //setup_file_url
        private String _setup_file_url = "";

        //setup_file_size
        private String _setup_file_size = "";

        //module_published_date
        private String _creation_date = "";
        
        /// <summary>
        /// Constructs a new instance of this class. 
        /// *** End users are not allowed to make changes ***
        /// </summary>
        public UpdateInformationRequest()
        {
        }
       
        /// <summary>
        /// Gets or Sets platformModuleId
        /// </summary>
        [DataMember()]
        public Int64 PlatformModuleId
        {
            // An unset id reads -1, so the receiver can tell it apart from a real id.
            get { return this._platform_module_id; }
            set { this._platform_module_id = value; }
        }

        /// <summary>
        /// Gets or Sets platformModuleInstanceId
        /// </summary>
        [DataMember()]
        public Int64 PlatformModuleInstanceId
        {
            // Starts at -1; the setter checks nothing, so this id and the module id may be filled
            // in any order.
            get { return this._platform_module_instance_id; }
            set { this._platform_module_instance_id = value; }
        }
        
        /// <summary>
        /// Gets or Sets setupFileUrl
        /// </summary>
        [DataMember()]
        public String SetupFileUrl
        {
            get { return this._setup_file_url; }
            set { this._setup_file_url = value; }
        }

        /// <summary>
        /// Gets or Sets setupFileSize
        /// </summary>
        [DataMember()]
        public String SetupFileSize
        {
            // The size travels as a string, not a number, so a value like "1048576" must be parsed
            // by whoever uses it, and an empty string means no size was given.
            get { return this._setup_file_size; }
            set { this._setup_file_size = value; }
        }

        /// <summary>
        /// Gets or Sets creationDate
        /// </summary>
        [DataMember()]
        public String CreationDate
        {
            // The publication date is a plain string with no format set in this class, so both
            // sides must agree on its layout; it is empty until set.
            get { return this._creation_date; }
            set { this._creation_date = value; }
        }

        /// <summary>
        /// Gets or Sets newVersion
        /// </summary>
        [DataMember()]
        public String NewVersion
        {
            // The setter stores the version string unchanged and does no comparison with any
            // current version.
            get { return this._new_version; }
            set { this._new_version = value; }
        }
    }
}
