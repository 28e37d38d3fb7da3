using System;
using System.Data;
using Modelo.Auxiliar;
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    /// <summary>
    /// Client attachment that maps its own columns onto the shared attachment members.
    /// </summary>
    public class contadjun: IAdjunto
    {
        /// <summary>
        /// Código del cliente
        /// </summary>
        public int icodclicon { get; set; }
        /// <summary>
        /// Línea en la tabla de Adjuntos a clientes
        /// </summary>
        public int linea { get; set; }
        /// <summary>
        /// Solo se usa cuando se almacena el adjunto en un FTP, ya que indica la fecha en la que se copio el archivo a la direccion ftp
        /// </summary>
        public DateTime? fechaftp { get; set; }
        /// <summary>
        /// Solo se usa cuando se almacena el adjunto en un FTP, ya que indica -1 si el fichero se copio correctamente, -2 si algo ha fallado
        /// </summary>
        public short? subidoftp { get; set; }
        /// <summary>
        /// Descripción del adjunto. Este valor se mapea encima de titulo
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Ruta del adjunto. Este valor se mapea encima de ruta
        /// </summary>
        public string imagen { get; set; }
        /// <summary>
        /// Equivale a titulo, pero solo tiene sentido cuando la propiedad ubicacion != null
        /// </summary>
        public string ubicacion { get; set; }

        #region Mapeados sobre el objeto base IAdjunto

        /// <summary>
        /// Plain stored value, unlike titulo and ruta, which forward to other properties.
        /// </summary>
        public override DateTime fecha
        {
            get;
            set;
        }

        /// <summary>
        /// Writing titulo overwrites descripcion, since both hold the same value.
        /// </summary>
        public override string titulo
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        /// <summary>
        /// Writing ruta overwrites imagen.
        /// </summary>
        public override string ruta
        {
            get
            {
                return imagen;
            }
            set
            {
                imagen = value;
            }
        }

        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get { return ObtenerConfiguracion.tipoDirectorio.Adjuntos; }
        }

        /// <summary>
        /// The title is not a separate column; it comes from descripcion.
        /// </summary>
        public override bool TieneCamposTituloEnBD()
        {
            return false;
        }

        /// <summary>
        /// Builds the object from a query row. icodclicon, fecha, linea and idAdjun are converted
        /// directly, so a DBNull in them throws; the other columns go through the nullable helpers.
        /// </summary>
        public static contadjun FromDataRow(DataRow fila)
        {
            contadjun ctAdjun = new contadjun();
            ctAdjun.icodclicon = Convert.ToInt32(fila["icodclicon"]);
            ctAdjun.fecha = Convert.ToDateTime(fila["fecha"]);
            ctAdjun.linea = Convert.ToInt32(fila["linea"]);
            ctAdjun.fechaftp = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            ctAdjun.subidoftp = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            ctAdjun.descripcion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            ctAdjun.imagen = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            ctAdjun.ubicacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            ctAdjun.idAdjun = Convert.ToInt32(fila["idAdjun"]);
            // Runs last so the shared attachment properties are read from the same row after the
            // class's own fields are set.
            propiedadesAdjun.FillEntityWithDataRow(ctAdjun, fila);

            return ctAdjun;
        }

        #endregion
    }
}
