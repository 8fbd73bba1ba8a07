// STAND-IN KEY (see README, "Stand-ins"): the public key below was generated for this rebuild and
// its private key was thrown away at once, so no valid signature exists and no licence is active.
using System;
using System.Security.Cryptography;
using System.Text;

namespace swh_security_blb.classes
{
    /// <summary>
    /// Checks a licence: the signature must be an RSA-SHA256 (PKCS#1 v1.5) signature of
    /// "product name:licence key" under the public key below.
    /// </summary>
    public class LicenseManager
    {
        #region fields
        private const string myPublicKey = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAuEuBAXZ7diZM5H7rYW+OSioSuIC1w0cEcPRaNGOkhND/IGcQWLDuLDKIpWtDtc7+Gk09HqnSnCTd4yrK3kg5KamFIWJhoxbs8/ZT473N5aaP59ilhvwjc+YO+H8qDlAs6NNicbOP/8WUAqPye0BQcF+49cxFlLHJ03lKNcR2wGE+p5vrm/SCwydKJCaycWdClUPQ1kGScN3pSCS1j7ufvvbaV+YLZkYVY4M/ivwFbgX/+DegXYmySFqBNCKv1NErBywnfi5WSPIVz+8c07ubri3rs8V9HQOGwIcfix/rV5OX7+jkJU7DFThnMOx5ZZbdF0kCaL1U9JC916RQdS3UnQIDAQAB";
        #endregion

        #region constructors
        /// <summary>
        /// Checks the key and its signature for the product; the result is IsActive.
        /// </summary>
        public LicenseManager(string aLicenseKey, string aLicenseSignature, ProductInformation aProductInformation)
        {
            IsActive = Check(aLicenseKey, aLicenseSignature, aProductInformation);
        }
        #endregion

        #region properties
        /// <summary>
        /// True only if the signature is valid for the key and the product name.
        /// </summary>
        public bool IsActive { get; private set; }
        #endregion

        #region methods
        private static bool Check(string aLicenseKey, string aLicenseSignature, ProductInformation aProductInformation)
        {
            if (string.IsNullOrEmpty(aLicenseKey) || string.IsNullOrEmpty(aLicenseSignature) || aProductInformation == null) return false;
            byte[] lSignature = new byte[aLicenseSignature.Length];
            if (!Convert.TryFromBase64String(aLicenseSignature, lSignature, out int lLength)) return false;
            using (RSA lRsa = RSA.Create())
            {
                lRsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(myPublicKey), out _);
                byte[] lData = Encoding.UTF8.GetBytes(aProductInformation.Name + ":" + aLicenseKey);
                return lRsa.VerifyData(lData, lSignature.AsSpan(0, lLength), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }
        #endregion
    }
}
