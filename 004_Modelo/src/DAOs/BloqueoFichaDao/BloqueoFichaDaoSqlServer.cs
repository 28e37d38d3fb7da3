/*
 * Keeps record locks as rows of the bloqueos table, identified by a table tag ("clientes" or
 * "expedien") and a string key. The public per-entity methods turn their ids into that key and
 * pass it to private helpers that create, release, refresh or read a lock. Each helper opens the
 * company connection from the instance name and company number. A lock row stores a session id
 * built from the local clock, the machine name and the operator. Refreshing stamps drenova with
 * the server time. Reading a lock returns its age and the minutes since its last refresh. The
 * three obtener* configuration methods supply limits that can be compared against those figures,
 * falling back to the constants below.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.BloqueoFichaDao
{
    public class BloqueoFichaDaoSqlServer
    {
        /// <summary>
        /// These are the fallbacks used when the "bloqueos" configuration section has no value: 120
        /// seconds between refreshes, 10 minutes without a refresh, and 60 minutes of total lock
        /// time.
        /// </summary>
        private const short MIN_SEGUNDOS_REFRESCO = 120;
        private const short MAX_MINUTOS_SIN_REFRESCO = 10;
        private const short MAX_MINUTOS_BLOQUEO = 60;

        /// <summary>
        /// Uses the local clock with no zero padding. For example, 9:05:03.007 gives the time part
        /// "9:5:3:7", so different times can produce ids of different lengths. Two calls within the
        /// same millisecond return the same id.
        /// </summary>
        public string crearIdSesion() {
            DateTime now = DateTime.Now;
            return String.Format("{0}_{1}_{2}_{3}:{4}:{5}:{6}", now.Year,
                                                                now.Month,
                                                                now.Day,
                                                                now.Hour,
                                                                now.Minute,
                                                                now.Second,
                                                                now.Millisecond);
        }

        public int obtenerSegundosRefrescoBloqueo(string instancia)
        {
            return obtenerValorConfiguracion(instancia, "bloqueos", "refresco", MIN_SEGUNDOS_REFRESCO);
        }

        public int obtenerMaxMinutosSinRefresco(string instancia)
        {
            return obtenerValorConfiguracion(instancia, "bloqueos", "liberar", MAX_MINUTOS_SIN_REFRESCO);
        }

        public int obtenerMaxMinutosBloqueo(string instancia)
        {
            return obtenerValorConfiguracion(instancia, "bloqueos", "minutos", MAX_MINUTOS_BLOQUEO);
        }


        /// <summary>
        /// Reads the setting as a nullable int. Only a null result falls back to valorDefecto, so a
        /// configured 0 is returned as 0.
        /// </summary>
        private int obtenerValorConfiguracion(string instancia, string seccion, string identidad, int valorDefecto)
        {
            int? refreshTime = ServicioComun.obtenerConfiguracion<int?>(instancia, seccion, identidad);
            if (refreshTime != null)
            {
                return (int)refreshTime;
            }
            else
            {
                return valorDefecto;
            }
        }
        /// <summary>
        /// The key is the decimal text of icodcli. The check ignores the operator, so a lock held
        /// by anyone counts as existing.
        /// </summary>
        public bool existeBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli) {
            return existeBloqueo(instancia, numEmpresa, "clientes", Convert.ToString(icodcli));
        }

        public bloqueoFicha obtenerBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli)
        {
            return obtenerBloqueoFicha(instancia, numEmpresa, "clientes", Convert.ToString(icodcli));
        }
        public void crearBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli, string operador){
            //insertamos el nuevo bloqueo
            crearBloqueoFicha(instancia, numEmpresa, "clientes", Convert.ToString(icodcli), operador);
            
        }

        public void liberarFichaCliente(string instancia, int numEmpresa, int icodcli, string operador){
            liberarFicha(instancia, numEmpresa, "clientes", Convert.ToString(icodcli), operador);            
        }

        public void refrescarBloqueoCliente(string instancia, int numEmpresa, int icodcli, string operador)
        {
            refrescarBloqueoFicha(instancia, numEmpresa, "clientes", Convert.ToString(icodcli), operador);
        }
         


        public bool existeBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return existeBloqueo(instancia, numEmpresa, "expedien", claveExpediente(inumexp, iyear));
        }

        public bloqueoFicha obtenerBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return obtenerBloqueoFicha(instancia, numEmpresa, "expedien", claveExpediente(inumexp, iyear));
        }
        public void crearBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador){
            //insertamos el nuevo bloqueo
            crearBloqueoFicha(instancia, numEmpresa, "expedien", claveExpediente(inumexp, iyear), operador);
        }

        public void liberarFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador)
        {
            liberarFicha(instancia, numEmpresa, "expedien", claveExpediente(inumexp, iyear), operador);
        }

        public void refrescarBloqueoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador)
        {
            refrescarBloqueoFicha(instancia, numEmpresa, "expedien", claveExpediente(inumexp, iyear), operador);
        }

        /// <summary>
        /// Inserts the row without first checking for an existing lock on the same table and key.
        /// Callers that need exclusivity must check existeBloqueo first. The sequipo column gets
        /// the name of the machine running this code, not the client's.
        /// </summary>
        private void crearBloqueoFicha(string instancia, int numEmpresa, string tabla, string clave, string operador) {
            string consulta = "INSERT INTO bloqueos ";
            consulta += "(idsesion, sequipo, stabla, sclave, soperador) VALUES ";
            consulta += "(@idsesion, @equipo, @tabla, @clave, @operador)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idsesion", crearIdSesion()));
            parametros.Add(new Parametro(DbType.String, "equipo", Environment.MachineName));
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "clave", clave));
            parametros.Add(new Parametro(DbType.String, "operador", operador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros); 
        }

        /// <summary>
        /// Matches on table, key and operator only, so it removes that operator's rows for the
        /// record from every session and machine at once.
        /// </summary>
        private void liberarFicha(string instancia, int numEmpresa, string tabla, string clave, string operador) {
            string consulta = "DELETE FROM bloqueos ";
            consulta += "WHERE stabla = @tabla AND sclave = @clave AND soperador = @operador";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "clave", clave));
            parametros.Add(new Parametro(DbType.String, "operador", operador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros); 
        }

        private void refrescarBloqueoFicha(string instancia, int numEmpresa, string tabla, string clave, string operador)
        {
            // GETDATE uses the database server's clock, so later age figures do not depend on the
            // calling machine's time. Only rows owned by the given operator are refreshed, so a
            // refresh by another operator changes nothing.
            string consulta = "UPDATE bloqueos SET drenova = GETDATE() ";
            consulta += "WHERE stabla = @tabla AND sclave = @clave AND soperador = @operador";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "clave", clave));
            parametros.Add(new Parametro(DbType.String, "operador", operador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Expects exactly the column aliases produced by the query in obtenerBloqueoFicha,
        /// minutosEdad and minutosRefresco included, so the two must change together.
        /// </summary>
        private bloqueoFicha getBloqueoDesdeDataRow(DataRow fila)
        {
            bloqueoFicha bloqueo = new bloqueoFicha();
            bloqueo.idsesion = Convert.ToString(fila["idsesion"]);
            bloqueo.sequipo = Convert.ToString(fila["sequipo"]);
            bloqueo.stabla = Convert.ToString(fila["stabla"]);
            bloqueo.sclave = Convert.ToString(fila["sclave"]);

            bloqueo.minutosEdad = Convert.ToInt32(fila["minutosEdad"]);

            bloqueo.soperador = Convert.ToString(fila["soperador"]);

            bloqueo.minutosRefresco = Convert.ToInt32(fila["minutosRefresco"]);

            return bloqueo;
        }

        private bloqueoFicha obtenerBloqueoFicha(string instancia, int numEmpresa, string tabla, string clave)
        {
            // DATEDIFF(minute) counts minute boundaries crossed rather than elapsed time. For
            // example, 10:00:59 to 10:01:00 gives 1. minutosEdad is measured from the timestamp
            // column, and minutosRefresco from the last drenova update.
            string consulta = "SELECT idsesion, sequipo, stabla, sclave, DATEDIFF(minute, timestamp, GETDATE()) as minutosEdad, soperador, DATEDIFF(minute, drenova, GETDATE()) as minutosRefresco FROM bloqueos WHERE stabla = @tabla AND sclave = @clave";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "clave", clave));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // If several rows share a table and key, only the first returned is mapped, and
                // the query sets no order.
                return getBloqueoDesdeDataRow(dt.Rows[0]);
            }

            return null;

        }
        private bool existeBloqueo(string instancia, int numEmpresa, string tabla, string clave)
        {
            string consulta = "SELECT COUNT(*) FROM bloqueos WHERE stabla = @tabla AND sclave = @clave";

            //parámetros
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "clave", clave));

            //ejecutamos la consulta
            object obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // COUNT(*) always yields one value. Any count above zero means at least one lock row
            // exists for the record, whatever its owner.
            return Convert.ToInt32(obj) > 0;
        }

        public bool existenBloqueos(string instancia, int numEmpresa)
        {
            return obtenerNumeroBloqueos(instancia, numEmpresa) > 0;
        }

        /// <summary>
        /// Counts every lock in the company database, across all tables and operators.
        /// </summary>
        public int obtenerNumeroBloqueos(string instancia, int numEmpresa)
        {
            string consulta = "SELECT COUNT(*) FROM bloqueos";

            object obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null);

            return Convert.ToInt32(obj);            
        }
        /// <summary>
        /// Matches all five stored fields, so it deletes only the exact lock previously read. If
        /// that lock was released and then taken again under a new session id, nothing is deleted.
        /// </summary>
        public void eliminarBloqueo(string instancia, int numEmpresa, bloqueoFicha bloqueo) {
            string consulta = "DELETE FROM bloqueos ";
            consulta += "WHERE idsesion = @idsesion AND sequipo = @equipo AND stabla = @tabla ";
            consulta += "AND sclave = @clave AND soperador = @operador";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idsesion", bloqueo.idsesion));
            parametros.Add(new Parametro(DbType.String, "equipo", bloqueo.sequipo));
            parametros.Add(new Parametro(DbType.String, "tabla", bloqueo.stabla));
            parametros.Add(new Parametro(DbType.String, "clave", bloqueo.sclave));
            parametros.Add(new Parametro(DbType.String, "operador", bloqueo.soperador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);  
        }

        /// <summary>
        /// Removes every lock in the company database, whatever its owner or age.
        /// </summary>
        public void eliminarTodosLosBloqueos(string instancia, int numEmpresa)
        {
            string consulta = "DELETE FROM bloqueos";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null);
        }

        /// <summary>
        /// Joins the number and the year with an underscore. For example, inumexp 15 and iyear 7
        /// give "15_7". Every expediente lock method builds its key here, so a change must keep
        /// existing rows readable.
        /// </summary>
        private string claveExpediente(int inumexp, int iyear)
        {
            return String.Format("{0}_{1}", inumexp, iyear);
        }
    }
}
