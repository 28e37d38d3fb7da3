namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents a response from a server after modifying the ImapClient's client identification information.
	/// If the struct contains all empty strings, the server did not provide an identification response.
	/// </summary>
	public struct ImapIdentification
	{
		/// <summary>
		/// The optional server application name.
		/// </summary>
		public string Name;
		/// <summary>
		/// The optional server application version.
		/// </summary>
		public string Version;
		/// <summary>
		/// The optional server operating system name.
		/// </summary>
		public string OS;
		/// <summary>
		/// The optional server operating system vendor.
		/// </summary>
		public string OSVendor;
		/// <summary>
		/// The optional server vendor name.
		/// </summary>
		public string Vendor;
		/// <summary>
		/// The optional server support URL.
		/// </summary>
		public string SupportURL;
		/// <summary>
		/// The optional server mailer address.
		/// </summary>
		public string Address;
		/// <summary>
		/// The optional server response date.
		/// </summary>
		public string Date;
		/// <summary>
		/// The optional server command executed.
		/// </summary>
		public string Command;
		/// <summary>
		/// The optional server command line arguments.
		/// </summary>
		public string Arguments;
		/// <summary>
		/// The optional server execution environment.
		/// </summary>
		public string Environment;
	}
}
