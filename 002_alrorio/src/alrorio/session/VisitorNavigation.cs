using System.Globalization;
using System.Threading;

namespace alrorio.session
{
    /// <summary>
    /// Where a visitor is: the module being used, the top-level module it belongs to, and the UI
    /// culture.
    /// </summary>
    public class VisitorNavigation
    {
        #region Members

        Visitor myVisitor;
        VisitorApplicationModule myCurrentApplicationModule;
        string myUICulture = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Navigation of a visitor, on no module yet.
        /// </summary>
        public VisitorNavigation(Visitor aVisitor)
        {
            myVisitor = aVisitor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Module the visitor is using, or null.
        /// </summary>
        public VisitorApplicationModule CurrentApplicationModule
        {
            get { return myCurrentApplicationModule; }
            set { myCurrentApplicationModule = value; }
        }

        /// <summary>
        /// Top-level module of the current module, or null.
        /// </summary>
        public VisitorApplicationModule CurrentBaseApplicationModule
        {
            get
            {
                VisitorApplicationModule lModule = myCurrentApplicationModule;
                while (lModule != null && lModule.Parent != null)
                    lModule = lModule.Parent;

                return lModule;
            }
        }

        /// <summary>
        /// UI culture last set through DoChangeUICulture, "" before.
        /// </summary>
        public string UICulture
        {
            get { return myUICulture; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Name of the current module, "" without one.
        /// </summary>
        public string GetCurrentApplicationModuleName()
        {
            return myCurrentApplicationModule == null ? "" : myCurrentApplicationModule.Name;
        }

        /// <summary>
        /// Name of the current top-level module, "" without one.
        /// </summary>
        public string GetCurrentBaseApplicationModuleName()
        {
            VisitorApplicationModule lModule = CurrentBaseApplicationModule;
            return lModule == null ? "" : lModule.Name;
        }

        /// <summary>
        /// Sets the UI culture of the current thread and remembers it.
        /// </summary>
        public void DoChangeUICulture(string aUICulture)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(aUICulture);
            myUICulture = aUICulture;
        }

        #endregion
    }
}
