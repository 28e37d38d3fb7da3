namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents the authentication methods for SMTP connections.
	/// <para>If you specify the use of the connection's local username and penname, the local username will
	/// be used to login unless it is blank, in which case the connection's default outbound username
	/// will be used instead. If the default credentials are also blank, the options not involving the
	/// use of the connection's local username will be used instead.</para>
	/// </summary>
	public enum AuthenticationMode
	{
		/// <summary>
		/// The Login authentication method sends the password unencrypted. It can support non-ASCII
		/// passwords, but can fail if the server considers the connection to be insecure.
		/// </summary>
		Login,
		/// <summary>
		/// The CRAM-MD5 authentication method uses the MD5 hashing algorithm to avoid sending the password
		/// unencrypted. It only supports ASCII passwords, but should not run into issues with security.
		/// </summary>
		CramMD5,
		/// <summary>
		/// The Plain authentication method sends a combination of the username and password unencrypted.
		/// It can support non-ASCII passwords, but can fail if the server considers the connection to be
		/// insecure.
		/// </summary>
		Plain
	}
}
