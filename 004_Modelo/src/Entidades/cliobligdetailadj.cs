/*
 * Adapts an attachment of a cliobligdetail record to the IAdjunto base and moves it to and from
 * the database. FromDataRow reads a row into the entity, and CrearParametros turns the entity into
 * named parameters. Both use the same eleven column names, so a renamed or added column must be
 * changed in both. As in the base mapping, titulo is stored in descripcion and ruta in adjunto.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class cliobligdetailadj : IAdjunto
    {
        #region IAdjunto Members

        /// <summary>
        /// Reads and writes descripcion directly.
        /// </summary>
        public override string titulo
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }

        /// <summary>
        /// Reads and writes adjunto directly.
        /// </summary>
        public override string ruta
        {
            get
            {
                return adjunto;
            }
            set
            {
                adjunto = value;
            }
        }

        /// <summary>
        /// Always false, because the title is kept in descripcion.
        /// </summary>
        public override bool TieneCamposTituloEnBD() { return false; }
        
        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get { return ObtenerConfiguracion.tipoDirectorio.Adjuntos; } }

        #endregion

        public int id { get; set; }
        public int id_cliobligdetail { get; set; }
        public string adjunto { get; set; }
        public string descripcion { get; set; }
        public override DateTime fecha { get; set; }
        public string ubicacion { get; set; }

        /// <summary>
        /// Builds the entity from a row. id, id_cliobligdetail and fecha go through Convert, which
        /// throws on DBNull. Every other column goes through the FactoriaConexionSqlServer nullable
        /// helpers.
        /// </summary>
        public static cliobligdetailadj FromDataRow(System.Data.DataRow fila)
        {
            cliobligdetailadj cliObligAdj = new cliobligdetailadj();

            cliObligAdj.id = Convert.ToInt32(fila["id"]);
            cliObligAdj.id_cliobligdetail = Convert.ToInt32(fila["id_cliobligdetail"]);
            cliObligAdj.adjunto = FactoriaConexionSqlServer.getNullableString(fila["adjunto"]);
            cliObligAdj.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            cliObligAdj.fecha = Convert.ToDateTime(fila["fecha"]);
            cliObligAdj.fechaFTP = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            cliObligAdj.subidoFTP = FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            cliObligAdj.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);

            // fase, tipodocumento and idcarpeta, like fechaFTP and subidoFTP above, are not
            // declared in this class.
            cliObligAdj.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            cliObligAdj.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
            cliObligAdj.idcarpeta = FactoriaConexionSqlServer.getNullableInt(fila["idcarpeta"]);

            // Runs after every explicit assignment, so any value it sets replaces the ones
            // assigned above.
            propiedadesAdjun.FillEntityWithDataRow(cliObligAdj, fila);

            return cliObligAdj;
        }

        /// <summary>
        /// Returns a new list with one Parametro per column, in the same order and under the same
        /// names that FromDataRow reads. For example, subidoFTP goes out as Int16 under
        /// "subidoftp".
        /// </summary>
        public static List<Parametro> CrearParametros(cliobligdetailadj adjunto)
        {
            List<Parametro> _oParametros = new List<Parametro>();

            
            // The id is passed as a parameter too, so the list carries the key along with the
            // data.
            _oParametros.Add(new Parametro(DbType.Int32, "id", adjunto.id));
            _oParametros.Add(new Parametro(DbType.Int32, "id_cliobligdetail", adjunto.id_cliobligdetail));
            _oParametros.Add(new Parametro(DbType.String, "adjunto", adjunto.adjunto));
            _oParametros.Add(new Parametro(DbType.String, "descripcion", adjunto.descripcion));
            _oParametros.Add(new Parametro(DbType.DateTime, "fecha", adjunto.fecha));
            _oParametros.Add(new Parametro(DbType.DateTime, "fechaftp", adjunto.fechaFTP));
            _oParametros.Add(new Parametro(DbType.Int16, "subidoftp", adjunto.subidoFTP));
            _oParametros.Add(new Parametro(DbType.String, "ubicacion", adjunto.ubicacion));
            _oParametros.Add(new Parametro(DbType.String, "fase", adjunto.fase));
            _oParametros.Add(new Parametro(DbType.String, "tipodocumento", adjunto.tipodocumento));
            _oParametros.Add(new Parametro(DbType.Int32, "idcarpeta", adjunto.idcarpeta));
            

            return _oParametros;
        }
    }
}
