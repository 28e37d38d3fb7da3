using System;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    /// <summary>
    /// Holds one adjunto record and reads it from a DataRow. It overrides members of the IAdjunto
    /// base: it reports that title fields are not stored in the database and that its documents use
    /// the Adjuntos directory type.
    /// </summary>
    public class socieAdjuntos : IAdjunto
    {
		public Int32 id { get; set; }

		public Int32 icodcli { get; set; }

		public Int32 linea { get; set; }

		public Int32 tipo { get; set; }

		public override DateTime fecha { get; set; }

		public override String ruta { get; set; }

		public override String titulo { get; set; }

		/// <summary>
		/// Returns a constant false whatever the row contains.
		/// </summary>
		public override Boolean TieneCamposTituloEnBD()
        {
            return false;
        }

        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get { return ObtenerConfiguracion.tipoDirectorio.Adjuntos; }
        }

		/// <summary>
		/// Reads columns by literal names rather than DB constants; icodcli, linea and fecha go
		/// through Convert and so must not be DBNull.
		/// </summary>
		public static socieAdjuntos FromDataRow(System.Data.DataRow fila)
        {
            socieAdjuntos socieAdjuntos = new socieAdjuntos();
			socieAdjuntos.icodcli = Convert.ToInt32(fila["icodcli"]);
			socieAdjuntos.linea = Convert.ToInt32(fila["linea"]);
			socieAdjuntos.fecha = Convert.ToDateTime(fila["fecha"]);
			// A null id or tipo becomes 0 through ??, so 0 stands for an absent value in these two
			// fields.
			socieAdjuntos.id = FactoriaConexionSqlServer.getNullableInt(fila["id"]) ?? 0;
			socieAdjuntos.ruta = FactoriaConexionSqlServer.getNullableString(fila["ruta"]);
			socieAdjuntos.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]) ?? 0;
			socieAdjuntos.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
			// idcarpeta is not declared in this class and receives a nullable value, so it is an
			// inherited nullable member of the IAdjunto base.
			socieAdjuntos.idcarpeta = FactoriaConexionSqlServer.getNullableInt(fila["idCarpeta"]);
			// propiedadesAdjun receives the object last, after every direct assignment above.
			propiedadesAdjun.FillEntityWithDataRow(socieAdjuntos, fila);
			
            return socieAdjuntos;
        }
		#region "Métodos genéricos"
        #endregion
	}
}
