/*
 * Data holder for one row, identified by inumexp, iyear and linea. It carries a date, a
 * description, the nullable amounts fentradaseuro and fsalidaseuro, accounting references
 * (yearconta, asiento, diario, contpar1, contpar2, ctaCajaBanco) and four nullable breakdown
 * amounts. Unlike previexp1, previexp2 and previexp3, this one has both diario and yearconta.
 */
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class previexp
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

        /// <summary>
        /// Set to 0 by the constructor; callers fill it in when the row is numbered.
        /// </summary>
        public int linea { get; set; }

        /// <summary>
        /// sdescripcion: 
        /// </summary>
        public string sdescripcion
	    {
	        get;
            set;
	    }

        /// <summary>
        /// contpar1: 
        /// </summary>
        public string contpar1
        {
            get;
            set;
        }

        /// <summary>
        /// contpar2: 
        /// </summary>
        public string contpar2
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

        /// <summary>
        /// yearconta: 
        /// </summary>
        public Nullable<int> yearconta
        {
            get;
            set;
        }

        public int subusu { get; set; }

        public short previrealizada { get; set; }
        /// <summary>
        /// Null while there is no date, to be read together with previrealizada.
        /// </summary>
        public Nullable<System.DateTime> fecharealizada { get; set; }
        public Nullable<int> asiento { get; set; }
        /// <summary>
        /// FechaSeg and LineaSeg are nullable and are either both set or both left null by the code
        /// that fills them; here each may be null independently.
        /// </summary>
        public Nullable<System.DateTime> FechaSeg { get; set; }
        public Nullable<int> LineaSeg { get; set; }
        public string diario { get; set; }
        public string Observaciones { get; set; }
        public int idTipoPrevia { get; set; }
        /// <summary>
        /// The four breakdown amounts are nullable, so null stays distinct from an entered zero.
        /// </summary>
        public Nullable<decimal> desglosePrincipal { get; set; }
        public Nullable<decimal> desgloseIntereses { get; set; }
        public Nullable<decimal> desgloseCostasAbogado { get; set; }
        public Nullable<decimal> desgloseCostasProcurador { get; set; }
        public string ctaCajaBanco { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public previexp ()
		{
			linea = 0;
		}
	}
}
