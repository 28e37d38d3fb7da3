using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class socielib
	{
	    /// <summary>
	    /// icodcli: 
	    /// </summary>
	    public int icodcli
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// linea: 
	    /// </summary>
	    public int linea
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
        /// libro: 
        /// </summary>
        public string libro
        {
            get;
            set;
        }

        /// <summary>
        /// tipolibro: 
        /// </summary>
        public string tipolibro
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable because a book line may have no year. It is separate from fecha.
        /// </summary>
        public Nullable<int> año { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public socielib()
        {
        }
    }
}
