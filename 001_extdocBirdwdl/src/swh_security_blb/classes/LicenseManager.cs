// STAND-IN (see README, "Stand-ins"): the maker's licence check is not at hand. This plain
// stand-in holds no key and checks nothing: it refuses every key, so the program runs as the
// free version.
namespace swh_security_blb.classes
{
    /// <summary>
    /// Stand-in of the licence check: no licence is ever active.
    /// </summary>
    public class LicenseManager
    {
        #region constructors
        /// <summary>
        /// Takes the key, its signature and the product; refuses them all.
        /// </summary>
        public LicenseManager(string aLicenseKey, string aLicenseSignature, ProductInformation aProductInformation)
        {
            IsActive = false;
        }
        #endregion

        #region properties
        /// <summary>
        /// Always false: the stand-in accepts no key.
        /// </summary>
        public bool IsActive { get; private set; }
        #endregion
    }
}
