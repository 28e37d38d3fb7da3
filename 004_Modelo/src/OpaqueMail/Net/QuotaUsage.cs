namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents the usage and maximum allowed consumption of an account's disk space. The server must
	/// support the QUOTA extension and must have storage quotas enabled.
	/// </summary>
	public struct QuotaUsage
	{
		/// <summary>
		/// The amount of disk space in KB currently used by the account. Both QUOTA extension support and
		/// quotas must be enabled on the server.
		/// </summary>
		public int Usage;
		/// <summary>
		/// The maximum amount of disk space in KB allocated to the account. Both QUOTA extension support
		/// and quotas must be enabled on the server.
		/// </summary>
		public int QuotaMaximum;
	}
}
