/*
 * Reads and updates electronic-signature state in SQL Server through FactoriaConexionSqlServer.
 * Each call chooses either the shared common-table connection or a per-company connection obtained
 * from BaseDatos. Attachment queries join adjuntos with propiedadesAdjun and are assembled from
 * caller-supplied SQL fragments. Signature-state updates on propiedadesAdjun go either by guid or
 * by origin attachment id. For activities linked to a mail, a generated UNION query locates the
 * segcli or segexp row, updates its state and, when it belongs to an opportunity, also updates
 * oporcli. Signing settings are read as key/value rows and mapped to configDocSign, with defaults
 * for any missing keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.Windows.Forms;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using MySql.Data.MySqlClient;
using BaseDatos = Modelo.Configuracion.ObtenerConfiguracion;

namespace Modelo.DocSign.DAOs
{
    public class DocSignDaoSqlServer
    {
        /// <summary>
        /// Obtiene los adjuntos que han sido seleccionados para hacer DocSign
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerAdjuntosDocSign(string instancia, int numEmpresa, List<string> filtros, string camposExtra = "", string tablasExtra = "")
            {
            // The directory is prefixed to each file name inside the SQL itself, so the result
            // already carries the full location.
            String directorio = BaseDatos.directorioMail(instancia);
            // Single quotes in the directory are doubled so it can sit inside a SQL string
            // literal, and null becomes an empty prefix; e.g. carpeta'1\ is emitted as
            // 'carpeta''1\' and ubicacion becomes carpeta'1\ followed by adj.Archivo.
            string consulta = string.Format(@"SELECT adj.Id, adj.Descripcion AS nombreReal, adj.Archivo AS nombrecarta, '{0}'+adj.Archivo as ubicacion, adj.ContentID, adj.oculto, pa.idAdjun, pa.idAdjunOrigen", (directorio ?? string.Empty).Replace("'", "''"))
                + string.Format(@", pa.guid, pa.fechaHora, pa.estadoFirma, pa.seleccionado, pa.idTablaOrigen AS idTabla, pa.color, '{0}' as origen, pa.fechaFirma, pa.tipoRuta ", "Adjunto Doc Sign");
            // camposExtra is raw SQL appended after a comma, so the caller must pass a valid
            // select-list fragment without a leading comma.
            if(camposExtra != "")
                consulta = consulta + " ," + camposExtra;
            consulta = consulta + " FROM adjuntos adj INNER JOIN propiedadesAdjun pa ON adj.idAdjun=pa.idAdjunOrigen";
            // tablasExtra is appended with no separator, so the caller's text must begin with a
            // space, e.g. " LEFT JOIN ...".
            if (tablasExtra != "") 
                consulta += tablasExtra;
            // Only attachments that have a signature state are returned; both NULL and the empty
            // string are excluded.
            consulta += " WHERE pa.estadoFirma is not null AND pa.estadoFirma<>''";
            // Each filter is raw SQL text joined with AND; a null or empty list adds no condition.
            if(filtros != null && filtros.Count > 0)
            {
                string strFiltros = string.Empty;
                foreach (string filtro in filtros)
                    strFiltros += " AND " + filtro;
                consulta += strFiltros;
            }
            // The query runs on the common-table connection for the instance.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(BaseDatos.getConexionTablaComun(instancia), consulta);
        }
        /// <summary>
        /// Sets the signature state of the propiedadesAdjun row with this guid and stamps
        /// fechaFirma with the local current time.
        /// </summary>
        public void actualizarEstadoFirma(string instancia, int? numEmpresa, string guid, string estado)
        {
            string consulta = "UPDATE propiedadesAdjun SET estadoFirma=@estado, fechaFirma=@fecha WHERE guid=@guid";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "estado", estado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "guid", guid));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecha", DateTime.Now));
            // With a company number the per-company connection string is used; otherwise the
            // common-table connection is used.
            if (numEmpresa.HasValue)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(BaseDatos.getCadenaConexion(instancia, numEmpresa.Value), consulta, parametros);
            else
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(BaseDatos.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Same update as the guid overload, but it matches every propiedadesAdjun row sharing this
        /// origin attachment id.
        /// </summary>
        public void actualizarEstadoFirma(string instancia, int? numEmpresa, int idAdjunOrigen, string estado)
        {
            string consulta = "UPDATE propiedadesAdjun SET estadoFirma=@estado, fechaFirma=@fecha WHERE idAdjunOrigen=@idAdjunOrigen";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "estado", estado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "idAdjunOrigen", idAdjunOrigen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecha", DateTime.Now));
            if (numEmpresa.HasValue)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(BaseDatos.getCadenaConexion(instancia, numEmpresa.Value), consulta, parametros);
            else
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(BaseDatos.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Genera la consulta que obtiene las actuaciones (segcli y segexp) asociadas a un correo con el estado de firma indicado.
        /// </summary>
        /// <returns></returns>
        private string consultaIdsActusFromIdCorreo(string instancia, int numEmpresa, AuxDocSign.EstadoFirma estadoFirma, string pIdMail = "id", bool soloID = false)
        {
            // Builds a UNION over segcli (mail associations with origen 5) and segexp (origen 1).
            // Each branch reads the database named by instancia, then advAboUsu, then numEmpresa;
            // e.g. instancia "srv_" and company 3 give srv_advAboUsu3.dbo.segcli. Both branches
            // reference the same parameter name @pIdMail, so a single parameter serves both. The
            // state is embedded as its integer value. segexp rows report codopor -1 because they
            // have no opportunity.
            return String.Format(
                @"select s.id, s.icodopor as codopor, 'segcli' as tabla from {0}advAboUsu{1}.dbo.segcli s
				left join mailasociacion ma
				on ma.origen = 5 and s.icodcli = ma.dcto and s.linea = ma.lineaseg and s.dfechaact = ma.fechaseg
				left join mail m
				on m.id = ma.idmail
				where m.id = @{2} and s.estadoFirma = {3}
				UNION
				select se.id, -1  as codopor, 'segexp' as tabla from {4}advAboUsu{5}.dbo.segexp se
				left join mailasociacion ma2
				on ma2.origen = 1 and se.inumexp = ma2.dcto and se.iyear = ma2.ano and se.linea = ma2.lineaseg and se.dfechaact = ma2.fechaseg
				left join mail m2
				on m2.id = ma2.idmail
				where m2.id = @{6} and se.estadoFirma = {7}",
                instancia, numEmpresa,
                pIdMail, (int)estadoFirma,
                instancia, numEmpresa,
                pIdMail, (int)estadoFirma);

        }


        public void actualizarEstadoFirmaActuacion(string instancia, int numEmpresa, int idMail, 
            AuxDocSign.EstadoFirma estadoOld = AuxDocSign.EstadoFirma.pendiente, 
            AuxDocSign.EstadoFirma estadoFirma = AuxDocSign.EstadoFirma.firmadoWeb)
        {
            // The lookup searches for activities still in the old state (pending by default),
            // using the parameter name "id".
            var consulta = consultaIdsActusFromIdCorreo(instancia, numEmpresa, estadoOld, "id",
                false);

            // The activity lookup runs on the common-table connection, while the update below goes
            // through the company connection.
            DataTable t = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                BaseDatos.getConexionTablaComun(instancia),
                consulta, new List<Parametro>() {
                        new Parametro(DbType.Int32, "id", idMail)
                },null);

            // Only the first matching activity is updated, even when the UNION returns several
            // rows.
            if (t.Rows.Count > 0)
            {

                DataRow dr = t.Rows[0];

                //Actualizar la actuación como firmada
                string tabla = dr["tabla"].ToString();
                // The table name comes from the query result ("segcli" or "segexp") and is
                // formatted into the statement; the new state is embedded as a short.
                consulta = string.Format("UPDATE {0} SET estadoFirma = {1} WHERE id = @id",
                    tabla, (short)estadoFirma);
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                    BaseDatos.getConexionEmpresa(instancia, numEmpresa),
                    consulta, new List<Parametro>() {
                        new Parametro(DbType.Int32, "id", Convert.ToInt32(dr["id"]))
                    });

                //Comprobar si es una actuación asociada a una oportunidad para también actualizar la oportunidad
                int codOpor = -1;
                // Concatenating with "" turns a DBNull into an empty string, so TryParse fails and
                // no opportunity update happens. segexp rows carry -1 and are also skipped by the
                // > 0 check.
                if (Int32.TryParse("" + dr["codopor"], out codOpor) && codOpor > 0)
                    actualizarEstadoFirmaOpor(instancia, numEmpresa, codOpor, AuxDocSign.EstadoFirma.firmadoWeb);
            }
        }

        public void actualizarEstadoFirmaOpor(string instancia, int numEmpresa, int codOpor, AuxDocSign.EstadoFirma estadoFirma = AuxDocSign.EstadoFirma.pendiente)
        {
            // Updates the opportunity by icodopor on the company connection; if no state is given
            // it is reset to pending.
            string consulta = string.Format("UPDATE oporcli SET estadoFirma = {0} WHERE icodopor = @id",
                    (short)estadoFirma);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                BaseDatos.getConexionEmpresa(instancia, numEmpresa),
                consulta, new List<Parametro>() {
                        new Parametro(DbType.Int32, "id", codOpor)
                });
        }

        /// <summary>
        /// Obtiene la configuracion de DocSign
        /// </summary>
        /// <returns></returns>
        public configDocSign obtenerConfigDocSign(string instancia){
            // Reads every key/value pair of the "docsign" section from the configuracion table on
            // the common-table connection.
            string consulta = "SELECT identidad, valor FROM configuracion WHERE seccion=@seccion";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "seccion", "docsign"));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(BaseDatos.getConexionTablaComun(instancia), consulta, parametros);
            // Returns null when the section has no rows at all; otherwise missing individual keys
            // fall back to the defaults applied below.
            if (dt.Rows.Count>0)
                return getConfigDocSignFromDataTable(dt);
            else
                return null;
        }

        private configDocSign getConfigDocSignFromDataTable(DataTable dt)
        {
            // Each setting is looked up by its identidad and the first match wins. Defaults when
            // absent: caducidad 24, mostrarAceptacion true, mostrarNombre true, mostrarNif false,
            // mostrarFirma true. A present value that Convert cannot read throws.
            configDocSign configuracion = new configDocSign();
            DataRow[] DrSel;
            DrSel = dt.Select("identidad = 'caducidad'");
            configuracion.caducidad = DrSel.Length != 0 ? Convert.ToInt32(DrSel[0]["valor"]) : 24;

            DrSel = dt.Select("identidad = 'mostrarAceptacion'");
            configuracion.mostrarAceptacion = DrSel.Length != 0 ? Convert.ToBoolean(DrSel[0]["valor"]) : true;

            DrSel = dt.Select("identidad = 'mostrarNombre'");
            configuracion.mostrarNombre = DrSel.Length != 0 ? Convert.ToBoolean(DrSel[0]["valor"]) : true;

            DrSel = dt.Select("identidad = 'mostrarNif'");
            configuracion.mostrarNif = DrSel.Length != 0 ? Convert.ToBoolean(DrSel[0]["valor"]) : false;

            DrSel = dt.Select("identidad = 'mostrarFirma'");
            configuracion.mostrarFirma = DrSel.Length != 0 ? Convert.ToBoolean(DrSel[0]["valor"]) : true;

            return configuracion;
        }

    }
}
