/*
 * Member entity that implements IMiembroSociedad. Its overrides map nombre to socio, nif to
 * nifsoc, fechaNacimiento to fechanacsoc, num_SS to sssoc and sdireccion to domiciliosoc. Unlike
 * the other member types, it stores no naturalezapoder. acciones, porcapital, porcapitalcalc,
 * valorpartic, fechacompra, numeracion and notas are only reached through the concrete type.
 */
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class sociesoc : IMiembroSociedad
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
	    /// socio: 
	    /// </summary>
	    public string socio
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// acciones: 
	    /// </summary>
	    public Nullable<int> acciones
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// porcapital: 
	    /// </summary>
	    public Nullable<double> porcapital
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// porcapitalcalc: 
	    /// </summary>
	    public Nullable<double> porcapitalcalc
	    {
	        get;
            set;
	    }

	    public string nifsoc { get; set; }
	    public string domiciliosoc { get; set; }
	    public DateTime? fechanacsoc { get; set; }
	    public string sssoc { get; set; }
	    public Nullable<double> valorpartic { get; set; }
	    public Nullable<System.DateTime> fechacompra { get; set; }
	    /// <summary>
	    /// numeracion: 
	    /// </summary>
	    public string numeracion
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
		/// Reads and writes socio.
		/// </summary>
		public override string nombre { get => socio; set => socio = value; }

		/// <summary>
		/// Always reads as an empty string, and the setter drops its value, so a naturalezapoder
		/// written through the base type is lost for this member kind.
		/// </summary>
		public override string naturalezapoder { get => ""; set { } }
		public override string nif { get => nifsoc; set => nifsoc = value; }

		public override DateTime? fechaNacimiento { get => fechanacsoc; set => fechanacsoc = value; }

		public override string num_SS { get => sssoc; set => sssoc = value; }

		/// <summary>
		/// Reads and writes domiciliosoc; this type has no separate direccion field.
		/// </summary>
		public override string sdireccion { get => domiciliosoc; set => domiciliosoc = value; }

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public sociesoc()
		{
		}
	}
}
