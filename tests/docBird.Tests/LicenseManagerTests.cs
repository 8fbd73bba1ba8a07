using System;
using System.Security.Cryptography;
using System.Text;
using swh_security_blb.classes;
using Xunit;

namespace docBird.Tests
{
    public class LicenseManagerTests
    {
        [Fact]
        public void PlaceholdersOfWindowMainGiveNoLicence()
        {
            Assert.False(new LicenseManager("LICENSE-KEY-PLACEHOLDER", "LICENSE-SIGNATURE-PLACEHOLDER", new ProductInformation { Name = "docBird" }).IsActive);
        }

        [Fact]
        public void KeySignedWithAnotherKeyIsRefused()
        {
            using (RSA lRsa = RSA.Create(2048))
            {
                string lSignature = Convert.ToBase64String(lRsa.SignData(Encoding.UTF8.GetBytes("docBird:KEY-0001"), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                Assert.False(new LicenseManager("KEY-0001", lSignature, new ProductInformation { Name = "docBird" }).IsActive);
            }
        }
    }
}
