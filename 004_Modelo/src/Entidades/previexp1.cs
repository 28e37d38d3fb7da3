/*
 * Row holder like previexp, keyed by inumexp, iyear and linea, with nullable in and out amounts
 * and four nullable breakdown amounts. It has a string numero that previexp lacks. It has no
 * contpar1, contpar2, asiento, yearconta or diario, so it carries no accounting references beyond
 * ctaCajaBanco. The constructor only sets linea to 0.
 */
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class previexp1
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
	    /// dfecha: 
	    /// </summary>
	    public DateTime dfecha
	    {
	        get;
            set;
	    }

        public int linea
        {
            get;
            set;
        }

        /// <summary>
        /// sdescripcion: 
        /// </summary>
        public string sdescripcion
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// fentradaseuro: 
	    /// </summary>
	    public Nullable<decimal> fentradaseuro
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// fsalidaseuro: 
	    /// </summary>
	    public Nullable<decimal> fsalidaseuro
	    {
	        get;
            set;
	    }

        public short previrealizada { get; set; }
        /// <summary>
        /// Nullable, so a row with no date keeps null instead of DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> fecharealizada { get; set; }
        public int subusu { get; set; }
        public string Observaciones { get; set; }
        public Nullable<System.DateTime> FechaSeg { get; set; }
        public Nullable<int> LineaSeg { get; set; }
        /// <summary>
        /// Field found only in this variant among the previexp types.
        /// </summary>
        public string numero { get; set; }
        public int idTipoPrevia { get; set; }
        /// <summary>
        /// Null means no breakdown entered, which is distinct from zero.
        /// </summary>
        public Nullable<decimal> desglosePrincipal { get; set; }
        public Nullable<decimal> desgloseIntereses { get; set; }
        public Nullable<decimal> desgloseCostasAbogado { get; set; }
        public Nullable<decimal> desgloseCostasProcurador { get; set; }
        public string ctaCajaBanco { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public previexp1 ()
		{
			linea = 0;
		}
	}
}
