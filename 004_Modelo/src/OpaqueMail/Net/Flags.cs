using System;

namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents available standard message flags that may be set by inbound IMAP servers.
	/// </summary>
	[Flags]
	public enum Flags
	{
		/// <summary>
		/// The message is unflagged.
		/// </summary>
		None = 0,
		/// <summary>
		/// The message has been seen.
		/// </summary>
		Seen = 1,
		/// <summary>
		/// The message has been answered. 
		/// </summary>
		Answered = 2,
		/// <summary>
		/// The message has been flagged.
		/// </summary>
		Flagged = 4,
		/// <summary>
		/// The message has been marked for deletion.
		/// </summary>
		Deleted = 8,
		/// <summary>
		/// The message is in draft and has not been submitted.
		/// </summary>
		Draft = 16,
		/// <summary>
		/// The message is new to the server.
		/// </summary>
		Recent = 32
	}
}
