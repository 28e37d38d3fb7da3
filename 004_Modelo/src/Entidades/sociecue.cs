using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class sociecue
	{
	    /// <summary>
	    /// icodcli: 
	    /// </summary>
	    public int icodcli
	    {
	        // The record is keyed per client by icodcli and linea.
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
	        // A non-nullable date, so it defaults to DateTime.MinValue if never set.
	        get;
            set;
	    }

	    /// <summary>
	    /// cuentas: 
	    /// </summary>
	    public string cuentas
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// presentado: 
	    /// </summary>
	    public string presentado
	    {
	        get;
            set;
	    }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public sociecue()
        {
        }
    }
}
