/*
 * Lists the current user's personal certificates that can be used for signing, and finds one by
 * thumbprint. A certificate qualifies when it has a private key and the current local time lies
 * strictly inside its validity dates. Unless the caller asks for all certificates, it must also
 * keep its key on a hardware device. BuscarCertificadoPorThumbprint reopens the store and rebuilds
 * the filtered list on every call.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Modelo.Certificados
{
    public class Certificados
    {
        
        /// <summary>
        /// Returns false for null. Both date checks are strict, so a certificate whose NotBefore is
        /// exactly now is rejected.
        /// </summary>
        public static bool CertificadoValido(X509Certificate2 certificado, bool mostrarTodosCertificados)
        {
            if (certificado == null)
                return false;
            var notBefore = certificado.NotBefore;
            var notAfter = certificado.NotAfter;
            var today = System.DateTime.Now;
            if (certificado.HasPrivateKey && notBefore < today && today < notAfter)
                return mostrarTodosCertificados || CertificadoEnTarjeta(certificado);

            return false;
        }
        private static bool CertificadoEnTarjeta(X509Certificate2 certificado)
        {
            if (certificado == null)
                return false;

            try
            {
                // Keys that are not CSP RSA keys are not on a card. A CryptographicException, or a
                // NotSupportedException for a key algorithm such as ECDSA, counts as not being on a card.
                var rsaCriptoSrvProv = certificado.PrivateKey as RSACryptoServiceProvider;
                if (rsaCriptoSrvProv == null)
                    return false;
                var keyContainerInfo = rsaCriptoSrvProv.CspKeyContainerInfo;
                if (keyContainerInfo != null)
                {
                    // Both conditions are needed: the key must be non-exportable and must report a
                    // hardware device.
                    return !keyContainerInfo.Exportable && keyContainerInfo.HardwareDevice;
                }
            }
            catch (CryptographicException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            return false;
        }

        public static List<X509Certificate2> ObtenerCertificados(bool mostrarTodosCertificados)
        {
            var certificados = new List<X509Certificate2>();
            // Only the CurrentUser My store is read; machine-wide certificates are never listed.
            var coleccion = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            coleccion.Open(OpenFlags.ReadOnly);
            foreach (var certificado in coleccion.Certificates)
            {
                if (CertificadoValido(certificado, mostrarTodosCertificados))
                    certificados.Add(certificado);
            }
            coleccion.Close();
            return certificados;
        }

        public static X509Certificate2 BuscarCertificadoPorThumbprint(string Thumbprint, bool mostrarTodosCertificados)
        {
            var certificados = ObtenerCertificados(mostrarTodosCertificados);
            foreach (var certificado in certificados)
            {
                // The string comparison is ordinal and case-sensitive, so the argument must use
                // the same format as X509Certificate2.Thumbprint. Returns null when nothing
                // matches or when the match is filtered out.
                if (certificado.Thumbprint == Thumbprint)
                    return certificado;
            }
            return null;
        }
    }
}
