using System;

namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents bitwise flags for optional processing to be performed when a ReadOnlyMailMessage
	/// object is constructed.
	/// </summary>
	[Flags]
	public enum ReadOnlyMailMessageProcessingFlags
	{
		/// <summary>
		/// No optional processing will be performed.
		/// </summary>
		None = 0,
		/// <summary>
		/// The ReadOnlyMailMessage object will contain the entire raw message headers embedded in the Headers member.
		/// </summary>
		IncludeRawHeaders = 1,
		/// <summary>
		/// The ReadOnlyMailMessage object will contain the entire raw source code embedded in the SourceBody member.
		/// </summary>
		IncludeRawBody = 2,
		/// <summary>
		/// The ReadOnlyMailMessage object will attempt to process message attachments that are themselves email messages.
		/// </summary>
		IncludeNestedRFC822Messages = 128,
		/// <summary>
		/// The ReadOnlyMailMessage object will decode winmail.dat attachments and will provide the extracted files as part of the attachment collection.
		/// </summary>
		IncludeWinMailData = 256,
		/// <summary>
		/// The ReadOnlyMailMessage object will decode S/MiME signed messages and will extract original attachments as part of the attachment collection.
		/// </summary>
		IncludeSmimeSignedData = 512,
		/// <summary>
		/// The ReadOnlyMailMessage object will decode S/MiME encrypted messages and will extract original attachments as part of the attachment collection.
		/// </summary>
		IncludeSmimeEncryptedEnvelopeData = 1024
	}
}
