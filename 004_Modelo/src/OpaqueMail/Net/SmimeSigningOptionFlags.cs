using System;

namespace OpaqueMail.Net
{
	/// <summary>
	/// Bitflags affecting the behavior of S/MIME message signing.
	/// </summary>
	[Flags]
	public enum SmimeSigningOptionFlags
	{
		/// <summary>
		/// Indicates no unique behavior when attempting to sign messages.
		/// </summary>
		None = 0,
		/// <summary>
		/// Indicates that the signing time will be added as an attribute to the signed message.
		/// </summary>
		SignTime = 1
	}
}
