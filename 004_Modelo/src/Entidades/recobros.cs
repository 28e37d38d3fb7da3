using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class recobros
	{
	    /// <summary>
	    /// inumexp: 
	    /// </summary>
	    public int inumexp
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// iyear: 
	    /// </summary>
	    public int iyear
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// fecha: 
	    /// </summary>
	    public DateTime fecha
	    {
	        get;
            set;
	    }

        /// <summary>
        /// The line number within the case, alongside inumexp and iyear.
        /// </summary>
        public int linea
		{
			get;
            set;
		}

		/// <summary>
		/// concepto: 
		/// </summary>
		public string concepto
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// entrada: 
	    /// </summary>
	    public Nullable<decimal> entrada
	    {
	        // entrada and salida are nullable, so a line can carry only one of them.
	        get;
            set;
	    }

	    /// <summary>
	    /// salida: 
	    /// </summary>
	    public Nullable<decimal> salida
	    {
	        get;
            set;
	    }
		/// <summary>
		/// Nullable; when null, no colour is stored for the line.
		/// </summary>
		public Nullable<int> backcolor { get; set; }
		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public recobros ()
		{
		}
	}
}
