/*
 * Manages the lawyers on case files (expedientes). Own lawyers live in expropro lines and opposing
 * ones in exabocon lines, while the expediente keeps the main one of each in codpropro and
 * codabocon. Most methods pass straight to the lawyers DAO. Those that add or remove a lawyer from
 * an expediente also read and update the expediente through the expedientes DAO, so the
 * main-lawyer fields stay consistent with the lines. Wrapped calls log the full exception and
 * rethrow a new exception with only a short Spanish message.
 */
using System.Collections.Generic;
using System;
using System.Data;

using Modelo.DAOs.AbogadosDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioAbogados
{
    /// <summary>
    /// Servicio de abogados propios (expropro) y contrarios (exabocon) de los expedientes.
    /// </summary>
    public class ServicioAbogados
    {
        /// <summary>
        /// Both DAOs are taken from FactoriaDAOs when the service is built and are shared by every
        /// call on this instance.
        /// </summary>
        AbogadosDaoEntityFramework AbogadosDao = FactoriaDAOs.AbogadosDAO;
        ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;

        public int crearAbogado(string instancia, int numEmpresa, abogados abogado)
        {
            try
            {
                return AbogadosDao.crearAbogados(instancia, numEmpresa, abogado);
            }
            catch (Exception ex)
            {
                // The logged text holds the full exception with its stack trace; the thrown
                // exception carries only the message and no inner exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear abogado");
            }
        }

        public void actualizarAbogado(string instancia, int numEmpresa, abogados abogado)
        {
            try
            {
                AbogadosDao.actualizarAbogados(instancia, numEmpresa, abogado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar abogado");
            }
        }

        public abogados buscarAbogado(string instancia, int numEmpresa, int icodabo)
        {
            try
            {
                return AbogadosDao.buscarAbogados(instancia, numEmpresa, icodabo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar abogado");
            }
        }

        public DataTable obtenerListaAbogadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            try
            {
                return AbogadosDao.obtenerListaAbogadosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de abogados");
            }
        }

        public DataTable obtenerAbogadosPropiosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            try
            {
                return AbogadosDao.obtenerAbogadosPropiosExpediente(instancia, numEmpresa, inumexp, anho);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los abogados del expediente");
            }
        }

        /// <summary>
        /// Lista de abogados propios del expediente con la columna "principal", que marca el abogado
        /// guardado en codpropro del expediente.
        /// </summary>
        public DataTable obtenerAbogadosPropiosConMarcaPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            DataTable dt = obtenerAbogadosPropiosExpediente(instancia, numEmpresa, inumexp, anho);
            DataColumn col = new DataColumn();
            col.DataType = typeof(bool);
            col.ColumnName = "principal";
            dt.Columns.Add(col);
            // The main own lawyer is read after the list is loaded; a null codpropro leaves every
            // row marked false.
            int? codPrincipal = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true).codpropro;
            foreach (DataRow row in dt.Rows)
                row["principal"] = codPrincipal.HasValue && int.Parse(row["icodpro"].ToString()) == codPrincipal;
            return dt;
        }

        public DataTable obtenerAbogadosContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            try
            {
                return AbogadosDao.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, inumexp, anho);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los abogados contrarios del expediente");
            }
        }

        /// <summary>
        /// Quita el abogado contrario de la línea del expediente y sus relaciones con los contrarios
        /// de ese expediente.
        /// </summary>
        public int borrarAbogadoContrarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodabo)
        {
            try
            {
                // The line is deleted before the main lawyer is recalculated, so the list read
                // afterwards no longer contains it.
                AbogadosDao.borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea);
                // Relations between this lawyer and the expediente's opposing parties are removed
                // by lawyer code, not by line number.
                AbogadosDao.eliminarRelacionAbogadosConContrarios(instancia, numEmpresa, inumexp, iyear, icodabo);
                // Returns the new main opposing lawyer, -2 if none remain, or -1 if the removed
                // lawyer was not the main one.
                return ActualizarPrincipalTrasBorrar(instancia, numEmpresa, inumexp, iyear, icodabo, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar el abogado contrario del expediente");
            }
        }

        /// <summary>
        /// This and the following entity-taking methods pass the entity straight to the DAO,
        /// without the logging wrapper and without touching the main-lawyer fields.
        /// </summary>
        public void actualizarExabocon(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
        {
            AbogadosDao.actualizarExabocon(instancia, numEmpresa, exabocon);
        }

        public void actualizarExpropro(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
        {
            AbogadosDao.actualizarExpropro(instancia, numEmpresa, expropro);
        }

        public void anhadirAbogadoContrarioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
        {
            AbogadosDao.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, exabocon);
        }

        /// <summary>
        /// This overload only inserts the line; the overload taking codes also sets the main lawyer
        /// when the expediente has none.
        /// </summary>
        public void anhadirAbogadoPropioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
        {
            AbogadosDao.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, expropro);
        }

        /// <summary>
        /// Añade el abogado propio al expediente; si el expediente no tiene principal pasa a serlo. Devuelve el nuevo principal o -1.
        /// </summary>
        public int anhadirAbogadoPropioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodabo, bool evitarDuplicados = false)
        {
            // With evitarDuplicados, an existing line for the same lawyer stops the insertion and
            // returns -1, the same value returned when a main lawyer already exists.
            if (evitarDuplicados && ExpedientesDao.contieneAbogadoPropio(instancia, numEmpresa, inumexp, anho, icodabo))
                return -1;
            AbogadosDao.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, new expropro() { inumexp = inumexp, iyear = anho, icodpro = icodabo });
            expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
            // Both null and -1 in codpropro count as having no main lawyer.
            if (!expediente.codpropro.HasValue || expediente.codpropro == -1)
            {
                expediente.codpropro = icodabo;
                ExpedientesDao.Update(instancia, numEmpresa, expediente);
                return icodabo;
            }
            return -1;
        }

        /// <summary>
        /// Añade el abogado contrario al expediente; si el expediente no tiene principal pasa a serlo. Devuelve el nuevo principal o -1.
        /// </summary>
        public int anhadirAbogadoContrarioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodabo, bool evitarDuplicados = false)
        {
            // Follows the same flow as the own-lawyer overload, applied to exabocon lines and
            // codabocon.
            if (evitarDuplicados && ExpedientesDao.contieneAbogadoContrario(instancia, numEmpresa, inumexp, anho, icodabo))
                return -1;
            AbogadosDao.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, new exabocon() { inumexp = inumexp, iyear = anho, icodabo = icodabo });
            expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
            if (!expediente.codabocon.HasValue || expediente.codabocon == -1)
            {
                expediente.codabocon = icodabo;
                ExpedientesDao.Update(instancia, numEmpresa, expediente);
                return icodabo;
            }
            return -1;
        }

        /// <summary>
        /// Quita el abogado propio de la línea del expediente. Si era el principal, pasa a serlo el primero que quede
        /// (devuelto), o -2 si no queda ninguno; si no era el principal devuelve -1.
        /// </summary>
        public int borrarAbogadoPropioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodabo)
        {
            try
            {
                // Unlike the opposing case, no relation rows are removed before the main lawyer is
                // recalculated.
                AbogadosDao.borrarAbogadoPropioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea);
                return ActualizarPrincipalTrasBorrar(instancia, numEmpresa, inumexp, iyear, icodabo, true);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar el abogado propio del expediente");
            }
        }

        /// <summary>
        /// Shared by both removal methods: propio selects codpropro and the own-lawyer list,
        /// otherwise codabocon and the opposing list. It must run after the line is deleted, or the
        /// removed lawyer could be chosen again.
        /// </summary>
        private int ActualizarPrincipalTrasBorrar(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo, bool propio)
        {
            expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
            // A null main field compares as different, so -1 is returned and nothing is written.
            if ((propio ? expediente.codpropro : expediente.codabocon) != icodabo)
                return -1;
            DataTable dt = propio ? obtenerAbogadosPropiosExpediente(instancia, numEmpresa, inumexp, iyear) : obtenerAbogadosContrariosExpediente(instancia, numEmpresa, inumexp, iyear);
            // The new main lawyer is the first row in the order the DAO returns. Example: main 7
            // removed with rows 9 and 4 left gives 9; with no rows left the field becomes null and
            // -2 is returned.
            int? nuevo = dt.Rows.Count != 0 ? Convert.ToInt32(dt.Rows[0][propio ? "icodpro" : "icodabo"]) : (int?)null;
            if (propio) expediente.codpropro = nuevo; else expediente.codabocon = nuevo;
            ExpedientesDao.Update(instancia, numEmpresa, expediente);
            return nuevo ?? -2;
        }

        /// <summary>
        /// Lookups by line number or by lawyer code go straight to the DAO, without the logging
        /// wrapper.
        /// </summary>
        public Modelo.Entidades.exabocon buscarExabocon(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return AbogadosDao.buscarExabocon(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public Modelo.Entidades.exabocon buscarExaboconPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo)
        {
            return AbogadosDao.buscarExaboconPorCodAbogado(instancia, numEmpresa, inumexp, iyear, icodabo);
        }

        public Modelo.Entidades.expropro buscarExpropro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return AbogadosDao.buscarExpropro(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public Modelo.Entidades.expropro buscarExproproPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int codabo)
        {
            return AbogadosDao.buscarExproproPorCodAbogado(instancia, numEmpresa, inumexp, iyear, codabo);
        }

        public DataTable obtenerListaAbogados(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            try
            {
                return AbogadosDao.obtenerListaAbogados(instancia, numEmpresa, false, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de abogados");
            }
        }

        public void eliminarAbogado(string instancia, int numEmpresa, int icodabo)
        {
            try
            {
                // Every expediente line where the lawyer appears as an own lawyer is deleted,
                // using its inumexp, iyear and linea.
                foreach (DataRow fila in AbogadosDao.obtenerExpedientesAbogadoPropio(instancia, numEmpresa, icodabo).Rows)
                    AbogadosDao.borrarAbogadoPropioDeExpediente(instancia, numEmpresa, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), Convert.ToInt32(fila["linea"]));

                foreach (DataRow fila in AbogadosDao.obtenerExpedientesAbogadoContrario(instancia, numEmpresa, icodabo).Rows)
                {
                    // For opposing lines, the relations with opposing parties are removed before
                    // the line itself, the same order used in borrarAbogadoContrarioDeExpediente.
                    AbogadosDao.eliminarRelacionAbogadosConContrarios(instancia, numEmpresa, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), icodabo);
                    AbogadosDao.borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), Convert.ToInt32(fila["linea"]));
                }

                // The email addresses and then the lawyer record are deleted last, once every
                // expediente line that refers to the lawyer is gone.
                AbogadosDao.EliminarDiremailAbogados(instancia, numEmpresa, icodabo);
                AbogadosDao.eliminarAbogados(instancia, numEmpresa, icodabo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar abogado");
            }
        }

        /// <summary>
        /// Relaciona el cliente con el abogado como tercero, si no lo estaba ya.
        /// </summary>
        public void anhadirAboTercero(string instancia, int numEmpresa, int icodabo, int icodcli)
        {
            AbogadosDao.anhadirAboTercero(instancia, numEmpresa, icodabo, icodcli);
        }

        public void eliminarAboTercero(string instancia, int numEmpresa, int icodabo, int icodcli)
        {
            AbogadosDao.eliminarAboTercero(instancia, numEmpresa, icodabo, icodcli);
        }

        /// <summary>
        /// Returns the clients linked to the lawyer as third parties, the same links that
        /// anhadirAboTercero adds and eliminarAboTercero removes.
        /// </summary>
        public DataTable obtenerTercerosAbogado(string instancia, int numEmpresa, int icodabo)
        {
            return AbogadosDao.obtenerTercerosAbogado(instancia, numEmpresa, icodabo);
        }
    }
}
