/*
 * Member entity that implements IMiembroSociedad. Its overrides map nombre to miembros,
 * naturalezapoder to naturalezaPoder, nif to snif, fechaNacimiento to fechaNac, num_SS to numSS
 * and sdireccion to direccion, so both names of a pair share one value. notas and linea are only
 * reached through the concrete type.
 */
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class sociemie : IMiembroSociedad
	{
	    /// <summary>
	    /// linea: 
	    /// </summary>
	    public int linea
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// miembros: 
	    /// </summary>
	    public string miembros
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// notas: 
	    /// </summary>
	    public string notas
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// naturalezaPoder: 
	    /// </summary>
	    public string naturalezaPoder
	    {
	        get;
            set;
	    }

		public string snif { get; set; }
		public DateTime? fechaNac { get; set; }
		public string numSS { get; set; }

		public string direccion { get; set; }

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public sociemie()
		{
		}

		/// <summary>
		/// Reads and writes miembros.
		/// </summary>
		public override string nombre { get => miembros; set => miembros = value; }
		/// <summary>
		/// The override and the field differ only in case; both refer to one stored value.
		/// </summary>
		public override string naturalezapoder { get => naturalezaPoder; set => naturalezaPoder = value; }
		public override string nif { get => snif; set => snif = value; }
		public override DateTime? fechaNacimiento { get => fechaNac; set => fechaNac = value; }
		public override string num_SS { get => numSS; set => numSS = value; }
		public override string sdireccion { get => this.direccion; set => this.direccion = value; }
	}
}
