namespace Modelo.Tuplas {
    /// <summary>
    /// Key of a file line: file number, year and line number; the fields are private and only set
    /// by the constructor.
    /// </summary>
    public struct TuplaExpalumnos {
		/// <summary>
		/// numexp del expediente
		/// </summary>
		private int inumexp {get;set;}
		
		/// <summary>
		/// Año del expediente
		/// </summary>
		private int iyear {get;set;}
		
		/// <summary>
		/// Numero de la linea
		/// </summary>
		private int linea {get;set;}
		
		/// <summary>
		/// Constructor de la Tupla
		/// </summary>
		/// <param name="inumexp">numexp del expediente</param>
		/// <param name="iyear">Año del expediente</param>
		/// <param name="linea">Linea del expediente</param>
		public TuplaExpalumnos(int inumexp, int iyear, int linea) {
			this.inumexp = inumexp;
            this.iyear = iyear;
            this.linea = linea;
		}
    }
}
