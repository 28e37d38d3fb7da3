using System;

namespace OpaqueMail.Net
{
	/// <summary>
	/// Bitflags affecting the behavior of S/MIME message encryption.
	/// </summary>
	[Flags]
	public enum SmimeEncryptionOptionFlags
	{
		/// <summary>
		/// Indicates no unique behavior when attempting to encrypt messages.
		/// </summary>
		None = 0,
		/// <summary>
		/// Indicates that certificate status will be verified against Microsoft's certificate revocation
		/// list when validating certificates.
		/// </summary>
		RequireCertificateVerification = 1,
		/// <summary>
		/// Indicates that only certificates having the Key Usage extension value "Data Encipherment" will be considered suitable.
		/// </summary>
		RequireKeyUsageOfDataEncipherment = 2,
		/// <summary>
		/// Indicates that only certificates having the Enhanced Key Usage extension value "Secure Email" will be considered suitable.
		/// </summary>
		RequireEnhancedKeyUsageofSecureEmail = 4,
		/// <summary>
		/// Indicates that the subject of the outbound message will be encrypted. Does not guarantee that all mail agents will display the encrypted version.
		/// </summary>
		EncryptSubject = 256
	}
}
