namespace Modelo.Tuplas {
    /// <summary>
    /// Key of a file by number and year; the fields are only set by the constructor.
    /// </summary>
    public struct TuplaExpedien {
		
		/// <summary>
		/// NUMEXP.NUMEXP
		/// </summary>
		private int inumexp {get;set;}
		
		/// <summary>
		/// NUMEXP.YEAR
		/// </summary>
		private int iyear {get;set;}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inumexp">NUMEXP.NUMEXP</param>
		/// <param name="iyear">NUMEXP.YEAR</param>
		public TuplaExpedien(int inumexp, int iyear) {
			this.inumexp = inumexp;
            this.iyear = iyear;
		}
    }
}
