namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>
	
	public class talleres
	{
	    /// <summary>
	    /// codigo: 
	    /// </summary>
	    public int codigo {get;set;}

	    /// <summary>
	    /// nombre: 
	    /// </summary>
	    public string nombre {get;set;}

	    /// <summary>
	    /// domicilio: 
	    /// </summary>
	    public string domicilio {get;set;}

	    /// <summary>
	    /// poblacion: 
	    /// </summary>
	    public string poblacion {get;set;}

	    /// <summary>
	    /// provincia: 
	    /// </summary>
	    public string provincia {get;set;}

	    /// <summary>
	    /// codpostal: 
	    /// </summary>
	    public string codpostal {get;set;}

	    /// <summary>
	    /// nif: 
	    /// </summary>
	    public string nif {get;set;}

        /// <summary>
        /// telefono1, fax and movil are free-form strings with no format check.
        /// </summary>
        public string telefono1 { get; set; }
	    public string fax {get;set;}

	    public string movil {get;set;}

	    /// <summary>
	    /// email: 
	    /// </summary>
	    public string email {get;set;}

	    /// <summary>
	    /// pagweb: 
	    /// </summary>
	    public string pagweb {get;set;}

	    /// <summary>
	    /// telefono2: 
	    /// </summary>
	    public string telefono2 {get;set;}

	    /// <summary>
	    /// telefono3: 
	    /// </summary>
	    public string telefono3 {get;set;}

	    /// <summary>
	    /// nacionalidad: 
	    /// </summary>
	    public string nacionalidad {get;set;}

	    /// <summary>
	    /// cuentabanco: 
	    /// </summary>
	    public string cuentabanco {get;set;}

        /// <summary>
        /// notas: 
        /// </summary>
        public string notas { get; set; }

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public talleres()
		{
		}
	}
}
