using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>

	public class reglasmail
	{
	    /// <summary>
	    /// id: 
	    /// </summary>
	    public int id
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// idoperador: 
	    /// </summary>
	    public Nullable<int> idoperador
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// idcondicion: 
	    /// </summary>
	    public Nullable<int> idcondicion
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// condicion: 
	    /// </summary>
	    public string condicion
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// idaccion: 
	    /// </summary>
	    public Nullable<int> idaccion
	    {
	        get;
            set;
	    }

		/// <summary>
		/// idFolder: 
		/// </summary>
		public string idFolder
		{
			// The folder id is a string, not an int like the other ids.
			get;
			set;
		}

		/// <summary>
		/// emails: 
		/// </summary>
		public string emails
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// nombreRegla: 
	    /// </summary>
	    public string nombreRegla
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// habilitada: 
	    /// </summary>
	    public bool habilitada
	    {
	        // Defaults to false, so a newly created rule is disabled until set.
	        get;
            set;
	    }

	    /// <summary>
	    /// orden: 
	    /// </summary>
	    public int orden
	    {
	        // The position of the rule among the others. This class does not check it for
	        // uniqueness.
	        get;
            set;
	    }

        public short opcionAccion
	    {
            get;
            set;
	    }

        public short opcion2Accion
        {
            get;
            set;
        }

        public short opcionTrabajadorAccion
        {
            get;
            set;
        }

		/// <summary>
		/// Which mail direction a rule applies to. The short values match what is stored.
		/// </summary>
		public enum enumCondicionesReglas { DireccionDestinatario = 1 }

		public enum enumAccionesReglas { AsociarExpediente = 2 }

		public enum enumAplicarA : short
		{
			Recibidos = 0,
			Enviados = 1,
			Todos = 2
		}

		/// <summary>
		/// Defaults to Recibidos (0) when not set.
		/// </summary>
		public enumAplicarA aplicarA { get; set; }

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public reglasmail ()
		{
		}
	}
}
