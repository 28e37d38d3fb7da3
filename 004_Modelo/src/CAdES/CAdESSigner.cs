using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using System.Configuration;
using Attribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using AttributeTable = Org.BouncyCastle.Asn1.Cms.AttributeTable;

namespace Modelo.CAdES
{
    /// <summary>
    /// Produces CMS/CAdES signatures with BouncyCastle, using a key held by the Windows crypto
    /// provider, and can add RFC 3161 timestamps.
    /// </summary>
    public static class CAdESSigner
    {
        /// <summary>
        /// When the app setting is "1", every signature uses SHA-1 whatever usarSHA1 the caller
        /// passes.
        /// </summary>
        public static bool firmarEnSHA1 = ConfigurationManager.AppSettings["FirmarEnSHA1"] == "1";


        static byte[] BouncyCastleCryptoSign(byte[] msg, X509Certificate2 cert, bool detached, bool usarSHA1)
        {
            String SignatureAlgorithm = CmsSignedGenerator.EncryptionRsa;

            String digestAlgorithm = CmsSignedGenerator.DigestSha1;
            String digestAlgorithmPsa256 = CmsSignedGenerator.DigestSha256;

            //get the bounce castle RSA parameters from the certificate privateKey
            RSACryptoServiceProvider privateKey = (RSACryptoServiceProvider)cert.PrivateKey;
            Attribute attrSigningCert;
            String signingCertId;
            // The SHA-1 route uses the ESS signing-certificate attribute (v1), which only carries
            // a SHA-1 hash. SHA-256 needs SigningCertificateV2 with an explicit algorithm
            // identifier.
            if (usarSHA1 || firmarEnSHA1)
            {
                var cs = new SHA1Managed();
                byte[] csDigest = cs.ComputeHash(cert.RawData);
                var essCertIDs = new EssCertID(csDigest);
                var signingCertv2 = new SigningCertificate(essCertIDs);
                attrSigningCert = new Attribute(PkcsObjectIdentifiers.IdAASigningCertificate, new DerSet(signingCertv2));

                signingCertId = digestAlgorithm;
            }
            else
            {
                var cs = new SHA256Managed();
                byte[] csDigest = cs.ComputeHash(cert.RawData);
                var essCertIDv2 = new EssCertIDv2(new AlgorithmIdentifier(digestAlgorithmPsa256), csDigest);
                var signingCertv2 = new SigningCertificateV2(essCertIDv2);
                attrSigningCert = new Attribute(PkcsObjectIdentifiers.IdAASigningCertificateV2, new DerSet(signingCertv2));

                signingCertId = digestAlgorithmPsa256;
            }

            Asn1EncodableVector v = new Asn1EncodableVector();
            v.Add(new Asn1Encodable[] { attrSigningCert });
            AttributeTable signedAttributes = new AttributeTable(v);

            //create the generator for creating an smime/cms message
            var gen = new CryptoUpgNet.NonExportablePK.CmsSignedDataGenWithRsaCsp();

            // This stays null because the private key is passed through the CSP object instead of
            // as a BouncyCastle key.
            AsymmetricKeyParameter keyParam = null;


            var bcCert = DotNetUtilities.FromX509Certificate(cert);

            gen.MyAddSigner(privateKey, bcCert, keyParam, SignatureAlgorithm, signingCertId, signedAttributes, null);

            //add the collection of certificates to the gen
            var certList = new System.Collections.ArrayList();
            // The signer certificate is embedded so verifiers can match it against the
            // signing-certificate attribute.
            certList.Add(bcCert);
            var coll = new X509CollectionStoreParameters(certList);
            var store = X509StoreFactory.Create("CERTIFICATE/COLLECTION", coll);
            gen.AddCertificates(store);

            var msgBytes = new CmsProcessableByteArray(msg);

            //generate the signature - detached = true (only CAdES-BES)
            var signedData = gen.Generate(msgBytes, !detached);

            // Detached output holds no message content, so the caller must keep the exact signed
            // bytes.
            byte[] signedbytes = signedData.GetEncoded();

            return signedbytes;
        }

        /// <summary>
        /// For debugging purposes
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bytes"></param>
        private static void bytesToFile(String path, byte[] bytes)
        {
            using (BinaryWriter Writer = new BinaryWriter(File.Open(path, FileMode.Create)))
            {
                Writer.Write(bytes);
            }
        }

        /// <summary>
        /// Timestamps the signature value itself, not the document, which is what a signature
        /// timestamp covers.
        /// </summary>
        private static byte[] GetTimeStampToken(byte[] sign, bool usarSHA1)
        {
            string digestAlgorithm = usarSHA1 ? Org.BouncyCastle.Tsp.TspAlgorithms.Sha1 : Org.BouncyCastle.Tsp.TspAlgorithms.Sha256;

            byte[] hashResponseData = null;
            if (usarSHA1)
            {
                // SHA1
                var cs = SHA1.Create();
                hashResponseData = cs.ComputeHash(sign);
            }
            else
            {
                // SHA256
                var cs = SHA256.Create();
                hashResponseData = cs.ComputeHash(sign);
            }

            TimeStampRequestGenerator timeStampGenerator = new TimeStampRequestGenerator();
            // Asks the authority to include its certificate in the token so the token can be
            // checked on its own.
            timeStampGenerator.SetCertReq(true);

            // Tick count is used as the nonce; Validate later checks the response echoes it.
            TimeStampRequest timestampRequest = timeStampGenerator.Generate(
                digestAlgorithm,
                hashResponseData,
                BigInteger.ValueOf(DateTime.Now.Ticks));

            byte[] timestampRequestBytes = timestampRequest.GetEncoded();

            //Create the webrequest to timestamp server and read the server's response
            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create("http://tss.accv.es:8318/tsa");

            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/timestamp-query";
            httpWebRequest.ContentLength = timestampRequestBytes.Length;

            Stream requestStream = httpWebRequest.GetRequestStream();
            requestStream.Write(timestampRequestBytes, 0, timestampRequestBytes.Length);
            requestStream.Close();

            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            // Returns null when no response arrives or the token fails validation.
            if (httpWebResponse == null)
            {
                //there was no respone -> fail and exit
                return null;
            }
            else
            {
                Stream respStream = new BufferedStream(httpWebResponse.GetResponseStream());

                var timestampResponse = new Org.BouncyCastle.Tsp.TimeStampResponse(respStream);
                respStream.Close();

                try
                {
                    // Checks that the response matches this request's hash, algorithm and nonce
                    // before the token is used.
                    timestampResponse.Validate(timestampRequest);

                    var returnToken = timestampResponse.TimeStampToken.GetEncoded();

                    return returnToken;
                }
                catch (TspException tspex)
                {
                    Console.WriteLine(tspex.Message);
                    //We couldn't confirm the timestamp so we return a null value once again
                    return null;
                }
            }
        }

        /// <summary>
        /// Sign the message using CMS CAdES (BEST) with detechted signature
        /// </summary>
        /// <param name="msg">byte[] of the message (to sign)</param>
        /// <param name="cert">x509 with private key</param>
        /// <param name="detached">False to create embeding the message on signed result, 
        /// True to no embeding the message on signed result and export to .p7s file</param>
        /// <returns></returns>
        public static byte[] SignCAdES(byte[] msg, X509Certificate2 cert, bool detached)
        {
            return SignCAdES(msg, cert, detached, false);
        }


        /// <summary>
        /// Sign the message using CMS CAdES (BEST) with detechted signature
        /// </summary>
        /// <param name="msg">byte[] of the message (to sign)</param>
        /// <param name="cert">x509 with private key</param>
        /// <param name="detached">False to create embeding the message on signed result, 
        /// True to no embeding the message on signed result and export to .p7s file</param>
        /// <returns></returns>
        public static byte[] SignCAdES(byte[] msg, X509Certificate2 cert, bool detached, bool usarSHA1)
        {
            var signedData = BouncyCastleCryptoSign(msg, cert, detached, usarSHA1);

            return signedData;
        }

        /// <summary>
        /// Adds a timestamp to each signer. Any unsigned attributes a signer already had are
        /// replaced by a table holding only the timestamp.
        /// </summary>
        public static byte[] AddTimeStampToken(byte[] signedDataArray, bool usarSHA1 = false)
        {
            // Adding time stamping from Bouncycastle signeddata obtained
            CmsSignedData signedData = new CmsSignedData(signedDataArray);

            List<SignerInformation> listSignerInformation = new List<SignerInformation>();

            // Extract signerInformation from the signed data
            SignerInformationStore signerStore = signedData.GetSignerInfos();

            // One network request per signer, so signing time grows with the number of signers.
            foreach (SignerInformation signerInformation in signerStore.GetSigners())
            {
                //Provide signed signerinformation to get timestamptoken
                var tstoken = GetTimeStampToken(signerInformation.GetSignature(), usarSHA1);

                Asn1Object asn1ObjectTstoken = Asn1Object.FromByteArray(tstoken);

                //Add timestamptoken into signerinfo object as unsigned attributes
                DerSet ds = new DerSet(asn1ObjectTstoken);

                //Add timestamptoken unsigned attributes to signerinfo
                Attribute unsignedAttributes = new Attribute(PkcsObjectIdentifiers.IdAASignatureTimeStampToken, ds);

                var unsignedAttributeDictionary = new Dictionary<Org.BouncyCastle.Asn1.DerObjectIdentifier, Attribute>();

                unsignedAttributeDictionary.Add(PkcsObjectIdentifiers.IdAASignatureTimeStampToken, unsignedAttributes);

                var attribtable = new AttributeTable(unsignedAttributeDictionary);

                SignerInformation newSignerInformation = SignerInformation.ReplaceUnsignedAttributes(signerInformation, attribtable);

                listSignerInformation.Add(newSignerInformation);
            }

            SignerInformationStore newSignerStore = new SignerInformationStore(listSignerInformation);
            // Update new signerinfo into bouncy object
            signedData = CmsSignedData.ReplaceSigners(signedData, newSignerStore);

            // return signed object with addition of time-stamp according to RFC 3161
            return signedData.GetEncoded();
        }
    }
}
