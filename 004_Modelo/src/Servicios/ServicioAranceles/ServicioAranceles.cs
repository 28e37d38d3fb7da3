/*
 * Exposes arancel, arancel table, table line and IPC operations for a named instancia by
 * forwarding each call to the ArancelesDaoSqlServer from FactoriaDAOs. Every method has the same
 * shape: it passes its arguments through unchanged and returns the DAO's result. On any exception
 * it writes the full exception text through LogManager.RecordError and rethrows with throw;, so
 * the original stack trace is kept and callers still see the failure. No validation or
 * transformation happens in this layer.
 */
using Modelo.DAOs.ArancelesDao;
using Modelo.Entidades.Aranceles;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioAranceles
{
    public class ServicioAranceles
    {
        /// <summary>
        /// Resolved from the factory once, when the service is constructed; every method below uses
        /// this same reference.
        /// </summary>
        private ArancelesDaoSqlServer ArancelesDao = FactoriaDAOs.ArancelesDaoSqlServer;

        public decimal ObtenerIPC(string instancia)
        {
            try
            {
                // The DAO's decimal is returned as is; a failure is logged and rethrown, never
                // replaced by a default value.
                return ArancelesDao.ObtenerIPC(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ObtenerIPC: " + e.ToString());
                throw;
            }
        }

        public void GuardarIPC(string instancia, decimal valor)
        {
            try
            {
                // valor is stored exactly as given; no range or sign check is applied here.
                ArancelesDao.GuardarIPC(instancia, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en GuardarIPC: " + e.ToString());
                throw;
            }
        }

        public void ComprobarBaseDeDatos(string instancia)
        {
            try
            {
                // Returns nothing, so success is signalled only by the absence of an exception;
                // failures are logged with the text "Error al ComprobarBaseDatos".
                ArancelesDao.ComprobarBaseDeDatos(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al ComprobarBaseDatos: " + e.ToString());
                throw;
            }
        }

        public bool ExisteTabla(string instancia, string tabla)
        {
            try
            {
                // An exception from the DAO is logged and rethrown rather than reported as false.
                return ArancelesDao.ExisteTabla(instancia, tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ExisteTabla: " + e.ToString());
                throw;
            }
        }

        public void CrearTabla(string instancia, string comandoSQL)
        {
            try
            {
                // comandoSQL is forwarded untouched; this layer neither builds nor inspects the
                // SQL text.
                ArancelesDao.CrearTabla(instancia, comandoSQL);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en CrearTabla: " + e.ToString());
                throw;
            }
        }

        public DataTable ObtenerListadoAranceles(string instancia)
        {
            try
            {
                return ArancelesDao.ObtenerListadoAranceles(instancia);
            }
            catch (Exception e)
            {
                // Failures here are logged under the label ObtenerDatosAranceles, not this
                // method's name, which matters when searching the log.
                LogManager.RecordError("Error en ObtenerDatosAranceles: " + e.ToString());
                throw;
            }
        }

        public DataTable ObtenerDatosArancelesConFiltro(string instancia, string filtro)
        {
            try
            {
                // filtro reaches the DAO exactly as received.
                return ArancelesDao.ObtenerDatosArancelesConFiltro(instancia, filtro);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ObtenerDatosArancelesConFiltro: " + e.ToString());
                throw;
            }
        }

        public arancel BuscarArancel(string instancia, int idArancel)
        {
            try
            {
                // Whatever arancel object the DAO gives back is returned, with no null check here.
                return ArancelesDao.BuscarArancel(instancia, idArancel);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en BuscarArancel: " + e.ToString());
                throw;
            }
        }

        public int ActualizarArancel(string instancia, arancel arancel)
        {
            try
            {
                // The int from the DAO is returned unchanged; its meaning is defined by the DAO.
                return ArancelesDao.ActualizarArancel(instancia, arancel);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ActualizarArancel: " + e.ToString());
                throw;
            }
        }

        public DataTable ObtenerListadoTablasArancel(string instancia)
        {
            try
            {
                return ArancelesDao.ObtenerListadoTablasArancel(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ObtenerListadoTablasArancel: " + e.ToString());
                throw;
            }
        }

        public tablaArancel BuscarTablaArancel(string instancia, int idTabla)
        {
            try
            {
                // As with BuscarArancel, the DAO's tablaArancel result is returned without any
                // check.
                return ArancelesDao.BuscarTablaArancel(instancia, idTabla);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en BuscarTablaArancel: " + e.ToString());
                throw;
            }
        }

        public void ActualizarTablaArancel(string instancia, tablaArancel tablaArancel)
        {
            try
            {
                ArancelesDao.ActualizarTablaArancel(instancia, tablaArancel);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ActualizarTablaArancel: " + e.ToString());
                throw;
            }
        }

        public decimal BuscarEurosEnTablaArancel(string instancia, int idTabla, decimal cantidad)
        {
            try
            {
                // cantidad is passed unchanged, and the decimal the DAO finds for that table is
                // returned as is.
                return ArancelesDao.BuscarEurosEnTablaArancel(instancia, idTabla, cantidad);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en BuscarEurosEnTablaArancel: " + e.ToString());
                throw;
            }
        }

        public DataTable ObtenerDatosDeTablaArancel(string instancia, int idTabla)
        {
            try
            {
                return ArancelesDao.ObtenerDatosDeTablaArancel(instancia, idTabla);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ObtenerDatosDeTablaArancel: " + e.ToString());
                throw;
            }
        }

        public int CrearTablaLinea(string instancia, int idTabla)
        {
            try
            {
                // Returns the DAO's int unchanged.
                return ArancelesDao.CrearTablaLinea(instancia, idTabla);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en CrearTablaLinea: " + e.ToString());
                throw;
            }
        }

        public void ActualizarTablaLinea(string instancia, int idLinea, string campo, decimal? valor)
        {
            try
            {
                // campo and the nullable valor, including null, are passed through without checks.
                ArancelesDao.ActualizarTablaLinea(instancia, idLinea, campo, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ActualizarTablaLinea: " + e.ToString());
                throw;
            }
        }

        public void EliminarTablaLinea(string instancia, int idLinea)
        {
            try
            {
                // Failures are logged and rethrown like in every other method, so a caller
                // removing lines sees each error.
                ArancelesDao.EliminarTablaLinea(instancia, idLinea);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en EliminarTablaLinea: " + e.ToString());
                throw;
            }
        }

        public decimal ObtenerMaxHastaTabla(string instancia, int idTabla)
        {
            try
            {
                // Like the rest, it keeps the original stack trace by using throw; instead of
                // rethrowing the caught variable.
                return ArancelesDao.ObtenerMaxHastaTabla(instancia, idTabla);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error en ObtenerMaxHastaTabla: " + e.ToString());
                throw;
            }
        }
    }
}
