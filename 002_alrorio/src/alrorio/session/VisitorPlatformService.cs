using System;

namespace alrorio.session
{
    /// <summary>
    /// A service of the platform offered to a visitor through one of its modules.
    /// </summary>
    public class VisitorPlatformService
    {
        /// <summary>
        /// Whether the service is listed; an INDEXATION that names neither reads as Enabled.
        /// </summary>
        public enum VisitorPlatformServiceIndexation { Enabled, Disabled }

        #region Members

        string myName;
        VisitorPlatformServiceIndexation myIndexation;

        #endregion

        #region Constructors

        /// <summary>
        /// The service of a visitor's module: its name and the module's INDEXATION.
        /// </summary>
        public VisitorPlatformService(Visitor aVisitor, VisitorApplicationModule aApplicationModule)
        {
            myName = aApplicationModule.Name;
            Enum.TryParse(Convert.ToString(aApplicationModule.ApplicationModuleRow["INDEXATION"]), true, out myIndexation);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the service, the name of its module.
        /// </summary>
        public string Name
        {
            get { return myName; }
        }

        /// <summary>
        /// Whether the service is listed.
        /// </summary>
        public VisitorPlatformServiceIndexation Indexation
        {
            get { return myIndexation; }
        }

        #endregion
    }
}
