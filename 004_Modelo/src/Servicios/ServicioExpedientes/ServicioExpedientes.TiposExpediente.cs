/*
 * Service operations for case types (tipoexp), matter types (tipoasun), procedure types (procedi),
 * their groups, case phases and case-number counters, plus a dispatcher that picks one filtered
 * case search. Most methods forward to the static ExpedientesDao and pass instancia and numEmpresa
 * through unchanged. Most also wrap the call in a try/catch that logs through LogManager and then
 * either rethrows the original exception or throws a new Exception with a fixed Spanish message.
 * Tab visibility per case type lives in the comma-separated tbexpedien string: a tab listed there
 * counts as inactive, so activating removes it and deactivating appends it. The bulk tab methods
 * load every type with obtenerTiposExpediente, edit each one in memory and save each one with
 * actualizarTipoexp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

using Modelo.Logs;
using Modelo.Configuracion;
using Modelo.Utilidades;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos.Carpetas;
using Modelo;
using Modelo.DAOs;
using Modelo.Factorias;
using System.Text.RegularExpressions;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.ComunDao;

namespace Modelo.Servicios.ServicioExpedientes
{
    /// <summary>
    /// clase para manejar el proceso de expedientes
    /// </summary>
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Chooses one ExpedientesDao search by tipo and passes nombre as the search text, together
        /// with the company, soloWeb, the centre filter and filtroAdicional. Only the cliente and
        /// contrario searches receive camposAdicionales. Only cliente, procuradorpropio,
        /// referenciaprocuradorpropio, procuradorcontrario and contrario receive cargaLigeraExp.
        /// The other cases ignore both of those arguments.
        /// </summary>
        public DataTable obtenerExpedientesFiltrados(string instancia, int numEmpresa, tipoFiltroExpedientes tipo, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp = false, string camposAdicionales = null, string filtroAdicional = null)
        {
            try
            {
                switch (tipo)
                {
                    case tipoFiltroExpedientes.cliente:
                        return ExpedientesDao.obtenerExpedientesPorNombreCliente(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, camposAdicionales, filtroAdicional);

                    case tipoFiltroExpedientes.abogadopropio:
                        return ExpedientesDao.obtenerExpedientesPorAbogadoPropio(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);

                    case tipoFiltroExpedientes.abogadocontrario:
                        return ExpedientesDao.obtenerExpedientesPorAbogadoContrario(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);

                    case tipoFiltroExpedientes.procuradorpropio:
                        return ExpedientesDao.obtenerExpedientesPorProcuradorPropio(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, filtroAdicional);

                    case tipoFiltroExpedientes.referenciaprocuradorpropio:
                        return ExpedientesDao.obtenerExpedientesPorReferenciaProcuradorPropio(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, filtroAdicional);

                    case tipoFiltroExpedientes.procuradorcontrario:
                        return ExpedientesDao.obtenerExpedientesPorProcuradorContrario(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, filtroAdicional);

                    case tipoFiltroExpedientes.contrario:
                        return ExpedientesDao.obtenerExpedientesPorContrario(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, camposAdicionales, filtroAdicional);

                    case tipoFiltroExpedientes.juzgado:
                        return ExpedientesDao.obtenerExpedientesPorJuzgado(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);

                    case tipoFiltroExpedientes.numeroautos:
                        return ExpedientesDao.obtenerExpedientesPorNumAutos(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);

                    case tipoFiltroExpedientes.referenciaclientepropio:
                        return ExpedientesDao.obtenerExpedientesPorNumeroReferenciaCliente(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);
                    case tipoFiltroExpedientes.alumnos:
                        return ExpedientesDao.obtenerExpedientesPorAlumno(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);
                    case tipoFiltroExpedientes.referenciacontrario:
                        return ExpedientesDao.obtenerExpedientesPorReferenciaContrario(instancia, numEmpresa, nombre, soloWeb, filtroCentros, filtroAdicional);

                    // Any tipoFiltroExpedientes value without a case above ends here and returns
                    // null, not an empty table, and no log entry is written for it.
                    default:
                        return null;
                }
                
                
            }
            catch (Exception ex)
            {
                // Logs with the instance name, then rethrows with throw; so the caller still sees
                // the original exception and its stack trace.
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards to the light client-name lookup. Unlike the cliente case of
        /// obtenerExpedientesFiltrados, it takes no soloWeb, centre or extra-filter arguments.
        /// </summary>
        public DataTable obtenerExpedientesClientesActuRapida(string instancia, int numEmpresa, string nombreCli)
        {
            try
            {
                return ExpedientesDao.obtenerExpDescripPorNombreCliLigera(instancia, numEmpresa, nombreCli);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Hands filtroWhere to the DAO without altering it; the form it must take is set by
        /// ExpedientesDao.obtenerTodosExpDeTodosTiposCli.
        /// </summary>
        public System.Data.DataTable obtenerTodosExpDeTodosTiposCli(string instancia, int numEmpresa, string filtroWhere)
        {
            try
            {
                return ExpedientesDao.obtenerTodosExpDeTodosTiposCli(instancia, numEmpresa, filtroWhere);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// This method and asignarGrupoTipoProcedimiento have no try/catch, so a DAO failure
        /// reaches the caller without being logged by this layer.
        /// </summary>
        public void asignarGrupoTipoAsunto(string instancia, int numEmpresa, int codigo, int indice)
        {
            ExpedientesDao.asignarGrupoTipoAsunto(instancia, numEmpresa, codigo, indice);
        }

        public void asignarGrupoTipoProcedimiento(string instancia, int numEmpresa, int codproce, int indice)
        {
            ExpedientesDao.asignarGrupoTipoProcedimiento(instancia, numEmpresa, codproce, indice);
        }

        /// <summary>
        /// Returns the int that ExpedientesDao.crearTipoProcedimiento yields for the inserted
        /// procedi; on failure it logs and rethrows the original exception.
        /// </summary>
        public int crearTipoProcedimiento(string instancia, int numEmpresa, Modelo.Entidades.procedi procedimiento)
        {
            try
            {
                return ExpedientesDao.crearTipoProcedimiento(instancia, numEmpresa, procedimiento);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the group names for procedure types. When ObtenerConfiguracion.multipleEmpresa
        /// is set, the groups come from the combo-value store for table procedi, field tabProcedi.
        /// Otherwise they come from ExpedientesDao.obtenerGruposTipoProcedi.
        /// </summary>
        public List<string> obtenerGruposTipoProcedimiento(string instancia)
        {
            try
            {
                if (ObtenerConfiguracion.multipleEmpresa)
                {
                    List<string> grupos = new List<string>();
                    string campo = "tabProcedi";
                    string tabla = "procedi";


                    // This method receives no numEmpresa, and the company argument is the constant
                    // -1; the trailing false is passed as is.
                    grupos = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, -1, tabla, campo, false);

                    // First-use case: when no groups are stored, a General entry is written
                    // through crearComboValores and added to the returned list, so this branch
                    // returns at least one group. The id that crearComboValores returns is set on
                    // the entity but is not part of the result.
                    if (grupos.Count == 0)
                    {
                        Modelo.Entidades.combovalores nuevo = new Modelo.Entidades.combovalores();
                        nuevo.tabla = tabla;
                        nuevo.campo = campo;
                        nuevo.valor = "General";

                        nuevo.id = Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, nuevo);
                        grupos.Add(nuevo.valor);
                    }


                    return grupos;
                }
                else
                {
                    // Single-company path: the DAO list is returned as it comes, and no General
                    // default is added here.
                    return ExpedientesDao.obtenerGruposTipoProcedi(instancia);
                }
            }
            catch (Exception ex)
            {
                // This log call omits instancia, unlike the per-instance logging in the type-level
                // methods of this class.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Returns the DAO's bool for the insert. No check for a duplicate nombre happens in this
        /// layer. These group maintenance methods always go to ExpedientesDao, also in
        /// multi-company mode, where obtenerGruposTipoProcedimiento reads the combo-value store
        /// instead.
        /// </summary>
        public bool AñadirGrupoTipoProcedimiento(string instancia, string nombre)
        {
            try
            {
                return ExpedientesDao.AñadirGrupoTipoProcedi(instancia, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// linea identifies the group row to remove, and the DAO's bool is passed back unchanged.
        /// </summary>
        public bool EliminarGrupoTipoProcedimiento(string instancia, int linea)
        {
            try
            {
                return ExpedientesDao.EliminarGrupoTipoProcedi(instancia, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Renames the group at linea to nombre and returns the DAO's bool; errors are logged
        /// without instancia and then rethrown.
        /// </summary>
        public bool ModificarGrupoTipoProcedimiento(string instancia, int linea, string nombre)
        {
            try
            {
                return ExpedientesDao.ModificarGrupoTipoProcedi(instancia, linea, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Same shape as crearTipoProcedimiento, applied to matter types.
        /// </summary>
        public int crearTipoAsunto(string instancia, int numEmpresa, Modelo.Entidades.tipoasun tipoasunto)
        {
            try
            {
                return ExpedientesDao.crearTipoAsunto(instancia, numEmpresa, tipoasunto);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Mirror of obtenerGruposTipoProcedimiento for matter types. In multi-company mode it
        /// reads table tipoasun, field tabAsunto, with company -1, and seeds a General entry when
        /// none exists. Otherwise it asks ExpedientesDao.obtenerGruposTipoAsunto.
        /// </summary>
        public List<string> obtenerGruposTipoAsunto(string instancia)
        {
            try
            {
                if (ObtenerConfiguracion.multipleEmpresa)
                {
                    List<string> grupos = new List<string>();
                    string campo = "tabAsunto";
                    string tabla = "tipoasun";


                    grupos = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, -1, tabla, campo, false);

                    if (grupos.Count == 0)
                    {
                        Modelo.Entidades.combovalores nuevo = new Modelo.Entidades.combovalores();
                        nuevo.tabla = tabla;
                        nuevo.campo = campo;
                        nuevo.valor = "General";

                        nuevo.id = Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, nuevo);
                        grupos.Add(nuevo.valor);
                    }


                    return grupos;
                }
                else
                {
                    return ExpedientesDao.obtenerGruposTipoAsunto(instancia);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Group maintenance for matter types; like the procedure-type group methods, each one logs
        /// without instancia and rethrows the original exception.
        /// </summary>
        public bool AñadirGrupoTipoAsunto(string instancia, string nombre)
        {
            try
            {
                return ExpedientesDao.AñadirGrupoTipoAsunto(instancia, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        public bool EliminarGrupoTipoAsunto(string instancia, int linea)
        {
            try
            {
                return ExpedientesDao.EliminarGrupoTipoAsunto(instancia, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        public bool ModificarGrupoTipoAsunto(string instancia, int linea, string nombre)
        {
            try
            {
                return ExpedientesDao.ModificarGrupoTipoAsunto(instancia, linea, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
  


        /// <summary>
        /// Returns true only when no case type lists pestana in tbexpedien, that is, when the tab
        /// is active for every type. A single listing type is enough to return false, and an empty
        /// type list returns true. The test is String.Contains, a substring match on the whole
        /// comma-separated text, not a comparison item by item.
        /// </summary>
        public bool esPestañaActivaTodosTipoExp(string instancia, int numEmpresa, string pestana)
        {
            List<tipoexp> tiposExp = obtenerTiposExpediente(instancia, numEmpresa);
            foreach (Modelo.Entidades.tipoexp tipoexp in tiposExp)
            {
                if (tipoexp.tbexpedien.Contains(pestana))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Activates pestana on every case type of the company. Each type is edited in memory by
        /// ActivarPestañaTipoExp and saved by its own actualizarTipoexp call, in list order. If a
        /// save throws, the loop stops and the types after it keep their old tab list.
        /// </summary>
        public void ActivarPestañaATodosTipoExp(string instancia, int numEmpresa, string pestana)
        {
            List<tipoexp> tiposExp = obtenerTiposExpediente(instancia, numEmpresa);
            foreach (Modelo.Entidades.tipoexp tipoexp in tiposExp)
            {

                actualizarTipoexp(instancia, numEmpresa, ActivarPestañaTipoExp(tipoexp, pestana));

            }
        }

        /// <summary>
        /// Deactivation counterpart: appends pestana to the tbexpedien of every type and saves each
        /// type separately. It does not check whether the tab is already listed, so two calls list
        /// it twice; ActivarPestañaTipoExp removes every copy at once.
        /// </summary>
        public void DesActivarPestañaATodosTipoExp(string instancia, int numEmpresa, string pestana)
        {
            List<tipoexp> tiposExp = obtenerTiposExpediente(instancia, numEmpresa);
            foreach (Modelo.Entidades.tipoexp tipoexp in tiposExp)
            {

                actualizarTipoexp(instancia, numEmpresa, DesActivarPestañaTipoExp(tipoexp, pestana));

            }
        }

        /// <summary>
        /// Sends one pestanas string to the DAO, which updates the tabs of all case types in a
        /// single call instead of loading and saving each type.
        /// </summary>
        public void ActualizarPestañasATodosTipoExp(string instancia, int numEmpresa, string pestanas)
        {
            try
            {
                ExpedientesDao.actualizarPestañasTipoexp(instancia, numEmpresa, pestanas);

            }
            catch (Exception ex)
            {
                // Logs without instancia; the caller then gets a new Exception with a fixed
                // message and no inner exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al actualizar las pestañas de los tipos de expedientes");
            }
        }

        /// <summary>
        /// Activa la pestaña de los tipopexp que entran por parámetro
        /// NO GUARDA EN BBDD
        /// </summary>
        /// <param name="tipoexp"></param>
        /// <param name="pestana"></param>
        /// <returns></returns>
        public Modelo.Entidades.tipoexp ActivarPestañaTipoExp(tipoexp tipoexp, string pestana)
        {
            //eliminamos todo caso de la pestaña
            tipoexp.tbexpedien = tipoexp.tbexpedien.Replace(pestana, "");

            // eliminamos comas sobrantes
            tipoexp.tbexpedien = System.Text.RegularExpressions.Regex.Replace(tipoexp.tbexpedien, ",{2,}", ",").Trim(new char[] { ',' });
            
            // Activation removes every occurrence of pestana from tbexpedien, then collapses runs
            // of commas and trims commas at both ends. Example: CLIPOTEN,PROCPRO,BANCOS with
            // PROCPRO gives CLIPOTEN,,BANCOS, which the regex turns into CLIPOTEN,BANCOS. The
            // instance passed in is itself changed and returned.
            return tipoexp;
        }


        /// <summary>
        /// Appends a comma and pestana to tbexpedien on the given instance and returns that same
        /// instance, without saving. Starting from an empty string the result is, for example,
        /// ,BANCOS; ActivarPestañaTipoExp trims such edge commas whenever it rewrites the string.
        /// </summary>
        public Modelo.Entidades.tipoexp DesActivarPestañaTipoExp(tipoexp tipoexp, string pestana)
        {
            //añadimos pestaña
            tipoexp.tbexpedien = tipoexp.tbexpedien +","+ pestana;

            

            return tipoexp;
        }


        /// <summary>
        /// Creates a case type. If tbexpedien or tbprevexpedien is null, it is filled with a fixed
        /// list of tab names before the insert, and values the caller has set are kept. The insert
        /// goes through FactoriaDAOs.ExpedientesDAO and its int result is returned.
        /// </summary>
        public int crearTipoExpediente(string instancia, int numEmpresa, Modelo.Entidades.tipoexp tipoexp)
        {
            try
            {
                //eliminamos pestañas para que se creen vacías
                if (tipoexp.tbexpedien == null)
                    tipoexp.tbexpedien = "CLIPOTEN,CLIOTROS,PROCPRO,ORGANISMO,COLABORA,OTROS,PERSOD7,BANCOS";

                // tbprevexpedien gets its own default with a separate set of names; the two fields
                // are defaulted independently of each other.
                if (tipoexp.tbprevexpedien == null)
                    tipoexp.tbprevexpedien = "TSCLIPOTEN,TSCLIOTROS,TabSheet7,TabSheet6,TsPersod7,tsbancos";

          
                return FactoriaDAOs.ExpedientesDAO.crearTipoexp(instancia, numEmpresa, tipoexp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                // The caller receives only this fixed-message Exception, and the original
                // exception with its detail exists only in the log.
                throw new Exception("Error al crear tipoexp");
            }
        }

        /// <summary>
        /// Reports, as the DAO answers, whether any case uses procedure type codigo;
        /// eliminarTipoProcedimiento does not call it.
        /// </summary>
        public bool tipoProcAsignadoExpediente(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                return ExpedientesDao.tipoProcAsignadoExpediente(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Deletes procedure type codproce through the DAO only. This layer does no usage check and
        /// no cleanup of dependent records.
        /// </summary>
        public void eliminarTipoProcedimiento(string instancia, int numEmpresa, int codproce)
        {
            try
            {
                ExpedientesDao.eliminarTipoProcedimiento(instancia, numEmpresa, codproce);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes matter type codigo through the DAO only; tipoAsuntoAsignadoExpediente is not
        /// consulted first.
        /// </summary>
        public void eliminarTipoAsunto(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                ExpedientesDao.eliminarTipoAsunto(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public bool tipoAsuntoAsignadoExpediente(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                return ExpedientesDao.tipoAsuntoAsignadoExpediente(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes the predefined document-folder tree for the type, then its predefined phases,
        /// then the type row. Each step runs only if the one before it returned normally. A failure
        /// partway therefore leaves the earlier deletions done and the type itself still present.
        /// TipoExpAsignadoaExpediente is not consulted here.
        /// </summary>
        public void eliminarTipoExpediente(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                Modelo.Factorias.Servicios.servicioCarpetasDoc.EliminarArbolCarpetasDocPredef(
                    instancia,
                    numEmpresa,
                    ArbolCarpetasDocPredef.Origen.Expediente,
                    codigo
                    );

                // Eliminar fases de tipo de expediente
                Modelo.Factorias.Servicios.ServicioFases.EliminarFasesPredefTipoExp(instancia, numEmpresa, codigo);

                ExpedientesDao.eliminarTipoExpediente(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Answers straight from the DAO whether any case has codigo as its case type.
        /// </summary>
        public bool TipoExpAsignadoaExpediente(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                return ExpedientesDao.TipoExpAsignadoaExpediente(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Updates a matter type from separate values, not from an entity. On failure the original
        /// is logged and replaced by a fixed-message Exception.
        /// </summary>
        public void actualizarTipoAsunto(string instancia, int numEmpresa, int codigo, int orden, string tipoasunto)
        {
            try
            {
                ExpedientesDao.actualizarTipoAsunto(instancia, numEmpresa, codigo, orden, tipoasunto);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un tipo de asunto");
            }
        }

        /// <summary>
        /// indice is passed through as given, null by default; the DAO decides how it narrows the
        /// next order value.
        /// </summary>
        public int obtenerSiguienteOrdenTipoAsunto(string instancia, int numEmpresa, int? indice = null)
        {
            try
            {
                return ExpedientesDao.obtenerSiguienteOrdenTipoAsunto(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el siguiente número de orden de los tipos de asunto");
            }
        }

        /// <summary>
        /// Takes a whole procedi entity, unlike actualizarTipoAsunto, which takes separate fields.
        /// </summary>
        public void actualizarTipoProcedimiento(string instancia, int numEmpresa, Modelo.Entidades.procedi procedi)
        {
            try
            {
                ExpedientesDao.actualizarTipoProcedimiento(instancia, numEmpresa, procedi);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un tipo de procedimiento");
            }
        }

        public int obtenerSiguienteOrdenTipoProcedimiento(string instancia, int numEmpresa, int? indice = null)
        {
            try
            {
                return ExpedientesDao.obtenerSiguienteOrdenTipoProcedimiento(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el siguiente número de orden de los tipos de procedimiento");
            }
        }

        /// <summary>
        /// Passes code, order, name, counter, tab list and description of a case type as separate
        /// arguments. tbexpedien goes to the DAO as given, without the comma normalisation that
        /// ActivarPestañaTipoExp applies.
        /// </summary>
        public void actualizarTipoExpediente(string instancia, int numEmpresa, int codigo, int orden, string tipoexp, int contador, string tbexpedien, string descripcionexp)
        {
            try
            {
                ExpedientesDao.actualizarTipoExpediente(instancia, numEmpresa, codigo, orden, tipoexp, contador, tbexpedien, descripcionexp);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un tipo de expediente");
            }
        }

        /// <summary>
        /// Saves a whole tipoexp entity. The bulk tab loops use this save, so an error on any one
        /// type there surfaces as this fixed-message Exception.
        /// </summary>
        public void actualizarTipoexp(string instancia, int numEmpresa, tipoexp tipoexp)
        {
            try
            {
                ExpedientesDao.actualizarTipoexp(instancia, numEmpresa, tipoexp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al actualizar tipoexp");
            }
        }
        
        /// <summary>
        /// Unlike the other two next-order methods, this one takes no indice.
        /// </summary>
        public int obtenerSiguienteOrdenTipoExpediente(string instancia, int numEmpresa)
        {
            try
            {
                return ExpedientesDao.obtenerSiguienteOrdenTipoExpediente(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el siguiente número de orden de los tipos de expediente");
            }
        }

        /// <summary>
        /// Copies codproce from procedimiento onto expediente, then saves the case through
        /// actualizarExpediente. The caller's expediente object is changed before the save, so it
        /// keeps the new code even when the save throws.
        /// </summary>
        public void asignarTipoProcedimientoAExpediente(string instancia, int numEmpresa, Modelo.Entidades.expedien expediente, Modelo.Entidades.procedi procedimiento)
        {
            try
            {
                expediente.codproce = procedimiento.codproce;
                actualizarExpediente(instancia, numEmpresa, expediente);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar el tipo de procedimiento al expediente");
            }
        }

        /// <summary>
        /// Same pattern for the matter type: asunto.codigo goes into expediente.itipoasunto before
        /// the save.
        /// </summary>
        public void asignarTipoAsuntoAExpediente(string instancia, int numEmpresa, Modelo.Entidades.expedien expediente, Modelo.Entidades.tipoasun asunto)
        {
            try
            {
                expediente.itipoasunto = asunto.codigo;
                actualizarExpediente(instancia, numEmpresa, expediente);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar el tipo de asunto al expediente");
            }
        }

        /// <summary>
        /// Builds a phase from case number, year, date and text, then delegates to the entity
        /// overload. linea and principal are left unset on the new object.
        /// </summary>
        public int crearFase(string instancia, int numEmpresa, int inumexp, int iyear, DateTime? fecha, string sFase)
        {
            Modelo.Entidades.expFase fase = new Modelo.Entidades.expFase();
            fase.inumexp = inumexp;
            fase.iyear = iyear;
            fase.fecha = fecha;
            fase.fase = sFase;
            return this.crearFase(instancia, numEmpresa, fase);
        }

        /// <summary>
        /// Creates the phase through FactoriaDAOs.FasesDAO.Create and returns its int result.
        /// Neither crearFase overload has a try/catch or logging.
        /// </summary>
        public int crearFase(string instancia, int numEmpresa, Modelo.Entidades.expFase fase)
        {
            return FactoriaDAOs.FasesDAO.Create(instancia, numEmpresa, fase);
        }

        /// <summary>
        /// Builds a new expFase with only these fields set, with linea picking the phase within
        /// case inumexp/iyear, and sends it to FasesDAO.Update. Every other expFase property keeps
        /// its default value on the object passed.
        /// </summary>
        public int modificarFase(string instancia, int numEmpresa, int inumexp, int iyear, int linea, DateTime? fecha, string sFase, short? principal)
        {
            Modelo.Entidades.expFase fase = new Modelo.Entidades.expFase();
            fase.inumexp = inumexp;
            fase.iyear = iyear;
            fase.linea = linea;
            fase.fecha = fecha;
            fase.fase = sFase;
            fase.principal = principal;
            return FactoriaDAOs.FasesDAO.Update(instancia, numEmpresa, fase);
        }

        /// <summary>
        /// Obtiene un objeto tipo procedimiento
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodproce"></param>
        /// <returns></returns>
        public Modelo.Entidades.procedi obtenerTipoProcedimiento(string instancia, int numEmpresa, int icodproce)
        {
            // The single-item readers from here on (procedure, matter and case type, case-type id,
            // case-type table) follow this log-and-rethrow pattern and add no logic of their own.
            try
            {
                return ExpedientesDao.obtenerTipoProcedimiento(instancia, numEmpresa, icodproce);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene un objeto tipoasun
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodasun"></param>
        /// <returns></returns>
        public Modelo.Entidades.tipoasun obtenerTipoAsunto(string instancia, int numEmpresa, int icodasun)
        {
            try
            {
                return ExpedientesDao.obtenerTipoAsunto(instancia, numEmpresa, icodasun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene un objeto tipoexp
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodexp"></param>
        /// <returns></returns>
        public Modelo.Entidades.tipoexp obtenerTipoExpediente(string instancia, int numEmpresa, int icodexp)
        {
            try
            {
                return ExpedientesDao.obtenerTipoExpediente(instancia, numEmpresa, icodexp);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el identificador del tipo de expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public int obtenerIdTipoExpedeinte(string instancia, int numEmpresa, int iyear, int inumexp)
        {
            // iyear comes before inumexp, both in this signature and in the DAO call. Failures are
            // logged with their own message before the original is rethrown.
            try
            {
                return ExpedientesDao.obtenerIdTipoExpedeinte(instancia, numEmpresa, iyear, inumexp);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Error al recuperar el tipo de expediente: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene un tipo de expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodexp"></param>
        /// <returns></returns>
        public DataTable obtenerTipoExpedienteDataTable(string instancia, int numEmpresa, int icodexp)
        {
            try
            {
                return ExpedientesDao.obtenerTipoExpedienteDataTable(instancia, numEmpresa, icodexp);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene los tipos de expedientes
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="pestañaDinamica" >opción para obtener los tipos exp si la pestaña fj está desactivada que por defecto es false</param>
        /// <returns></returns>
        public DataTable obtenerTiposExpedienteDataTable(string instancia, int numEmpresa, bool pestañaDinamica = false)
        {
            // Returns the raw table; obtenerTiposExpediente below makes the same DAO call and
            // converts its rows.
            try
            {
                return ExpedientesDao.obtenerTiposExpediente(instancia, numEmpresa, pestañaDinamica);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Turns each row of the DAO table into a tipoexp with
        /// ExpedientesDao.parsearFilaTipoExpediente, keeping row order. The tab methods above
        /// iterate this list, calling it with pestañaDinamica false.
        /// </summary>
        public List<tipoexp> obtenerTiposExpediente(string instancia, int numEmpresa, bool pestañaDinamica = false)
        {
            try
            {
                DataTable tablaTiposExp = ExpedientesDao.obtenerTiposExpediente(instancia, numEmpresa, pestañaDinamica);

                List<tipoexp> listaTiposExp = new List<tipoexp>();

                foreach (DataRow filaTipoExp in tablaTiposExp.Rows)
                {
                    listaTiposExp.Add(ExpedientesDao.parsearFilaTipoExpediente(filaTipoExp));
                }

                return listaTiposExp;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Obtiene todos los tipos de asunto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerTiposAsunto(string instancia, int numEmpresa)
        {
            try
            {
                return ExpedientesDao.obtenerTiposAsunto(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// LINQ form of obtenerTiposAsunto: each row becomes a tipoasun through
        /// getTipoAsunFromDataRow. A failed table read is logged inside obtenerTiposAsunto; a
        /// failed row conversion is not logged here.
        /// </summary>
        public List<tipoasun> obtenerTiposAsunto2(string instancia, int numEmpresa)
        {
            return (from row in this.obtenerTiposAsunto(instancia, numEmpresa).AsEnumerable() select ExpedientesDao.getTipoAsunFromDataRow(row)).ToList();
                
        }

        /// <summary>
        /// Obtiene todos los tipos de asunto de un grupo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerTiposAsuntoDeGrupo(string instancia, int numEmpresa, int indice, bool incluirNulos)
        {
            // indice and incluirNulos both go to the DAO unchanged.
            try
            {
                return ExpedientesDao.obtenerTiposAsuntoDeGrupo(instancia, numEmpresa, indice, incluirNulos);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los tipos de procedimiento
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerTiposProcedimiento(string instancia, int numEmpresa)
        {
            try
            {
                return ExpedientesDao.obtenerTiposProcedimiento(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los tipos de procedimiento de un grupo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerTiposProcedimientoDeGrupo(string instancia, int numEmpresa, int indice, bool incluirNulos)
        {
            try
            {
                return ExpedientesDao.obtenerTiposProcedimientoDeGrupo(instancia, numEmpresa, indice, incluirNulos);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Same conversion as obtenerTiposAsunto2, using getTipoProcedimientoFromDataRow on the
        /// procedure-type rows.
        /// </summary>
        public List<procedi> obtenerTiposProcedimiento2(string instancia, int numEmpresa)
        {
            return (from row in this.obtenerTiposProcedimiento(instancia, numEmpresa).AsEnumerable() select ExpedientesDao.getTipoProcedimientoFromDataRow(row)).ToList();
               
        }
        /// <summary>
        /// Returns the case-number counter value, choosing its source from the company
        /// configuration read by ComunDao.obtenerConfiguracionEmpresa. With ContExh 1, a per-type
        /// counter is used only when itipoexp is given and ContadoresAuto is set to something other
        /// than 1. Otherwise the DAO computes the maximum, for itipoexp, or for all types when it
        /// is null. With any other ContExh, itipoexp is ignored.
        /// </summary>
        public int obtenerNumeroMaximoExpediente(string instancia, int numEmpresa, int? itipoexp = null)
        {
            try
            {
                Modelo.Entidades.config configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);

                if (configuracion.ContExh == 1)
                {

                    if (itipoexp == null || configuracion.ContadoresAuto == null || configuracion.ContadoresAuto == 1)
                        return ExpedientesDao.obtenerNumeroMaximoExpediente(instancia, numEmpresa, itipoexp);
                    else
                    {
                        // Reads the contador stored on the case type itself.
                        var tipoExp = ExpedientesDao.obtenerTipoExpediente(instancia, numEmpresa, itipoexp.Value);

                        // Example: ContExh 1, ContadoresAuto 0 and itipoexp 3 whose contador is
                        // 120 returns 120; a null contador returns 1.
                        return tipoExp.contador ?? 1;
                    }
                }
                else
                {                
                    // A null ContadoresAuto counts as 1 here, as it does in the other branch, and
                    // selects the DAO maximum over all types. Example: ContExh 0, ContadoresAuto 0
                    // and INumExp null returns 1.
                    if((configuracion.ContadoresAuto ?? 1) == 1)
                        return ExpedientesDao.obtenerNumeroMaximoExpediente(instancia, numEmpresa, null);
                    else
                        return configuracion.INumExp ?? 1;
                }


               
                
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any failure, including a failed configuration read, becomes this fixed-message
                // Exception; the detail is only in the log.
                throw new Exception("Ha ocurrido un error al obtener el número más alto de expediente");
            }
        }
    }
}
