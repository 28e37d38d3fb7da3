/*
 * Attachment entity read from a DataRow. The ruta and titulo overrides read and write imagen and
 * descripcion, so each pair shares one stored value. FromDataRow lets the base helper fill the
 * object first, then converts each column. The fechaftp, subidoftp, descripcion, imagen and
 * ubicacion columns go through nullable helpers; the rest are converted directly.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
	/// <summary>
	/// Definición de área de trabajo
	/// </summary>
	public class attach : IAdjunto
	{
	    /// <summary>
	    /// codcolab: 
	    /// </summary>
	    public int codcolab
	    {
	        get;
            set;
	    }
        

        public override DateTime fecha { get; set; }

	    /// <summary>
	    /// linea: 
	    /// </summary>
	    public int linea
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// tipo: 
	    /// </summary>
	    public int tipo
	    {
	        get;
            set;
	    }

	    /// <summary>
	    /// imagen: 
	    /// </summary>
	    public string imagen
	    {
            get;
            set;
	    }

        /// <summary>
        /// Setting ruta changes imagen and the reverse.
        /// </summary>
        public override string ruta { get => this.imagen;  set => this.imagen = value; }

        /// <summary>
        /// descripcion: 
        /// </summary>
        public string descripcion
        {
            get;
            set;
        }

        /// <summary>
        /// Setting titulo changes descripcion and the reverse.
        /// </summary>
        public override string titulo { get => this.descripcion; set => this.descripcion = value; }

        public Nullable<DateTime> fechaFTP { get; set; }
        public Nullable<Int16> subidoftp { get; set; }
        public string ubicacion { get; set; }
        public short principal { get; set; }

        public override bool TieneCamposTituloEnBD() => false;

        /// <summary>
        /// Always reports the Adjuntos directory kind for this entity.
        /// </summary>
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get => Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos; }

        /// <summary>
        /// Declared with new, so it hides the base static method. It only runs when called as
        /// attach.FromDataRow; a call through IAdjunto reaches the base version.
        /// </summary>
        public static new attach FromDataRow(DataRow fila)
        {
            var adjunto = new attach();
            // Runs before the column reads below, so any field both steps set ends up with the
            // value assigned here.
            IAdjunto.FillEntityWithDataRow(adjunto, fila);
            // Convert.ToInt32 throws on DBNull. Columns read this way must hold values, unlike
            // those passed to the nullable helpers.
            adjunto.codcolab = Convert.ToInt32(fila["codcolab"]);
            adjunto.fecha = Convert.ToDateTime(fila["fecha"]);
            adjunto.linea = Convert.ToInt32(fila["linea"]);
            adjunto.tipo = Convert.ToInt32(fila["tipo"]);
            adjunto.fechaFTP = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            adjunto.subidoftp = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            adjunto.descripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            adjunto.imagen = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            adjunto.ubicacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            // idAdjun is assigned here after the base fill, so this column's value is the one
            // kept.
            adjunto.idAdjun = Convert.ToInt32(fila["idAdjun"]);
            adjunto.principal = Convert.ToInt16(fila["principal"]);
            return adjunto;
        }
    }
}
