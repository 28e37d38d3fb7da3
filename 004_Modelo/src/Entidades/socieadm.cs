/*
 * Member entity that implements IMiembroSociedad. Its overrides map the shared member names onto
 * its own fields: nombre to administrador, naturalezapoder to estadoAdmin, nif to snif,
 * fechaNacimiento to fechaNac, num_SS to numSS and sdireccion to direccion. Writing either name of
 * a pair changes the same value. notas and linea are not reached through the overrides.
 */
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class socieadm : IMiembroSociedad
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
	    /// administrador: 
	    /// </summary>
	    public string administrador
	    {
			get;
			set;
	    }

	    /// <summary>
	    /// estadoAdmin: 
	    /// </summary>
	    public string estadoAdmin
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

		public string snif { get; set; }
		public DateTime? fechaNac { get; set; }
		public string numSS { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
		public socieadm()
		{
		}

        public string direccion { get; set; }

		/// <summary>
		/// Reads and writes administrador.
		/// </summary>
		public override string nombre { get => administrador; set => administrador = value; }
		/// <summary>
		/// Reads and writes estadoAdmin.
		/// </summary>
		public override string naturalezapoder { get => estadoAdmin; set => estadoAdmin = value; }
		public override string nif { get => snif; set => snif = value; }
		public override DateTime? fechaNacimiento { get => fechaNac; set => fechaNac = value; }
		public override string num_SS { get => numSS; set => numSS = value; }
        public override string sdireccion { get => this.direccion; set => this.direccion = value; }
	}
}
