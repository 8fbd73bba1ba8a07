using System; 
using System.Runtime.Serialization; 

namespace draretra.versioning
{
    /// <summary>
    /// A data contract class to request a specific platform module information in standard update process.
    /// *** End users are not allowed to serialize/process requests locally ***
    /// </summary>
    [DataContract]
    public class PlatformUpdateInformationRequest
    {
        //platform_module_id
        private Int64 _platform_module_id = -1L;

        //platform_module_instance_name
        private String _platform_module_instance_name = "";
        
        //version
        private String _current_version = "";

        /// <summary>
        /// Constructs a new instance of this class.
        /// *** End users are not allowed to make changes ***
        /// </summary>
        public PlatformUpdateInformationRequest()
        {
        }


        /// <summary>
        /// Gets or Sets platformModuleId
        /// </summary>
        [DataMember()]
        public Int64 PlatformModuleId
        {
            // Reads -1 until the caller sets an id, so -1 stands for no module chosen.
            get { return this._platform_module_id; }
            set { this._platform_module_id = value; }
        }

        /// <summary>
        /// Gets or Sets platformModuleInstanceName
        /// </summary>
        [DataMember()]
        public String PlatformModuleInstanceName
        {
            // Starts as an empty string rather than null, so a fresh request serializes an empty
            // instance name.
            get { return this._platform_module_instance_name; }
            set { this._platform_module_instance_name = value; }
        }

        /// <summary>
        /// Gets or Sets version
        /// </summary>
        [DataMember()]
        public String CurrentVersion
        {
            // Empty until set; the setter stores any string, null included, without checking its
            // form.
            get { return this._current_version; }
            set { this._current_version = value; }
        }
    }
}
