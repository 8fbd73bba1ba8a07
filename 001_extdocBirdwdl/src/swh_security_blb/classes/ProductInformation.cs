namespace swh_security_blb.classes
{
    /// <summary>
    /// The description of a product: name, version, maker, copyright, purchase address and help file.
    /// </summary>
    public class ProductInformation
    {
        #region properties
        /// <summary>The product name; it is part of the signed licence text.</summary>
        public string Name { get; set; }

        /// <summary>The product version.</summary>
        public string Version { get; set; }

        /// <summary>The maker.</summary>
        public string Company { get; set; }

        /// <summary>The maker's web address.</summary>
        public string CompanyUrl { get; set; }

        /// <summary>The copyright year.</summary>
        public string CopyrightYear { get; set; }

        /// <summary>The copyright holder.</summary>
        public string CopyrightStatement { get; set; }

        /// <summary>The address where a licence is bought.</summary>
        public string ProductPurchaseUrl { get; set; }

        /// <summary>The name of the help file.</summary>
        public string HelpFileName { get; set; }
        #endregion
    }
}
