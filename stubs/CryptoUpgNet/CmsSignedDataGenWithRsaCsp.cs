// Stand-in for CryptoUpgNet.NonExportablePK.CmsSignedDataGenWithRsaCsp. The original signs through
// the crypto provider without taking the private key out of it; this stand-in reads the RSA key
// from the provider with DotNetUtilities and signs with BouncyCastle's own generator, so it works
// for keys that the provider lets export and fails, as the provider reports, for the rest.
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace CryptoUpgNet.NonExportablePK
{
    public class CmsSignedDataGenWithRsaCsp : CmsSignedDataGenerator
    {
        public void MyAddSigner(RSACryptoServiceProvider crProv, X509Certificate cert, AsymmetricKeyParameter privateKey,
            string encryptionOID, string digestOID, AttributeTable signedAttr, AttributeTable unsignedAttr)
        {
            if (privateKey == null)
                privateKey = DotNetUtilities.GetRsaKeyPair(crProv).Private;
            AddSigner(privateKey, cert, encryptionOID, digestOID, signedAttr, unsignedAttr);
        }
    }
}
