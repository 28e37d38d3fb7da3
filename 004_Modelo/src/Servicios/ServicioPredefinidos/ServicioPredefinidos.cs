/*
 * Service layer for predefined tabs (pestanasPredefinidas), which sits on the SQL Server DAO from
 * FactoriaDAOs. Each CRUD method forwards its arguments to the DAO. If the DAO fails, the method
 * logs the full exception through LogManager and throws a new Exception that carries only an
 * operation message. The list method adds one-time seeding: when a type has no tabs yet, it builds
 * root tabs from the group names held by the derechos, artículos or oportunidades services, then
 * moves each group's items into its new tab. The deletion check calls the child-lookup and search
 * methods first, then the item queries of the service that matches the tab's type.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;


namespace Modelo.Servicios.ServicioPredefinidos
{
    public class ServicioPredefinidos
    {
        /// <summary>
        /// Underlying short values are Honorarios=0, Artículos=1, ConceptosOpor1=7,
        /// ConceptosOpor2=8 and ConceptosOpor3=9. The three ConceptosOpor values are handled the
        /// same way everywhere and are told apart only by passing tipo itself on.
        /// </summary>
        public enum eTipoPredefinido : short
        {
            Honorarios,
            Artículos,
            ConceptosOpor1 = 7,
            ConceptosOpor2,
            ConceptosOpor3
        }

        /// <summary>
        /// Crear una entidad de tipo pestanasPredefinidas
        /// </summary>
        /// <param name="pestanasPredefinidas">pestanasPredefinidas a crear</param>
        /// <returns>Identificador de la nueva entidad</returns>
        public int crearPestanaspredefinidas(string instancia, int numEmpresa, pestanasPredefinidas pestanasPredefinidas)
        {
            // Every method here uses the same pattern: delegate, log, then rethrow.
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.crearPestanaspredefinidas(instancia, numEmpresa, pestanasPredefinidas);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                // The new exception does not wrap e, so callers get only this message and the
                // details exist only in the log.
                throw new Exception("Error al crear pestanasPredefinidas");
            }
        }


        /// <summary>
        /// Actualizar una entidad de tipo pestanasPredefinidas
        /// </summary>              
        /// <param name="pestanasPredefinidas">pestanasPredefinidas a actualizar</param>
        public void actualizarPestanaspredefinidas(string instancia, int numEmpresa, pestanasPredefinidas pestanasPredefinidas)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.actualizarPestanaspredefinidas(instancia, numEmpresa, pestanasPredefinidas);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar pestanasPredefinidas");
            }
        }


        /// <summary>
        /// Eliminar una entidad de tipo pestanasPredefinidas
        /// </summary>
        /// <param name="id">Id de la entidad a eliminar</param>
        public void eliminarPestanaspredefinidas(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.eliminarPestanaspredefinidas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar pestanasPredefinidas");
            }
        }


        /// <summary>
        /// Buscar una entidad de tipo pestanasPredefinidas
        /// </summary>
        /// <param name="id">Id de la entidad a buscar</param>
        /// <returns>Entidad cuyo Id se corresponde con el indicado</returns>
        public pestanasPredefinidas buscarPestanaspredefinidas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.buscarPestanaspredefinidas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestanasPredefinidas");
            }
        }


        /// <summary>
        /// Obtiene la lista de pestañas predefinidas, si esta vacia inicializa los grupos y obtiene unicamente los padres
        /// </summary>
        /// <param name="instancia">Instancia de la base de datos</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="tipo">Tipo de predefinido</param>
        /// <returns>Lista de pestanasPredefinidas del tipo indicado</returns>
        public List<pestanasPredefinidas> obtenerListaPestanasPredefinidas(string instancia, int numEmpresa, eTipoPredefinido tipo)
        {
            try
            {
                // The DAO is expected to return the tabs already stored for this tipo. An empty
                // list means the type has never been initialised.
                List<pestanasPredefinidas> lst = Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.obtenerListaPestanasPredefinidas(instancia, numEmpresa, tipo);

                // Inicializa la tabla padre
                if (lst.Count == 0)
                {
                    // Seeding path: the empty DAO result is replaced by a fresh list that will
                    // hold only the root tabs created below.
                    lst = new List<pestanasPredefinidas>();
                    List<string> lstG = new List<string>();
                    // Picks the source of group names for the type. The oportunidades lookup
                    // receives tipo instead of numEmpresa. Any tipo outside the named cases throws
                    // here, before anything is written, and the outer catch turns that into the
                    // generic list error.
                    switch (tipo)
                    {
                        case eTipoPredefinido.Honorarios:
                            lstG = Modelo.Factorias.Servicios.ServicioDerechos.obtenerListaGrupos(instancia, numEmpresa);
                            break;
                        case eTipoPredefinido.Artículos:
                            lstG = Modelo.Factorias.Servicios.ServicioArticulos.obtenerListaGrupos(instancia, numEmpresa);
                            break;
                        case eTipoPredefinido.ConceptosOpor1:
                        case eTipoPredefinido.ConceptosOpor2:
                        case eTipoPredefinido.ConceptosOpor3:
                            lstG = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerListaGruposConceptosOportunidades(instancia, tipo);
                            break;
                        default:
                            throw new Exception("No se ha podido inicializar el tipo indicado: " + tipo.ToString());
                    }
                    // For each group position i, this creates one root tab and then migrates that
                    // group's items into it. Example: lstG = ["A","B"]. Tab "A" is created, say
                    // with id 12, and group index 0 migrates to 12. Tab "B" gets, say, id 13, and
                    // index 1 migrates to 13. The index passed is the position in lstG, so the
                    // order returned by the group lookup decides which items go to which tab.
                    for (int i = 0; i < lstG.Count; i++)
                    {
                        pestanasPredefinidas p = new pestanasPredefinidas();
                        // A null idPadre marks the tab as a top-level parent. Seeding creates only
                        // these roots and never child tabs.
                        p.idPadre = null;
                        p.nombre = lstG[i];
                        p.tipo = tipo;
                        // The DAO returns the new identifier. It must be stored in p.id before the
                        // migration call below, which needs that id as the target tab.
                        p.id = Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.crearPestanaspredefinidas(instancia, numEmpresa, p);
                        // Same dispatch as the first switch. Its default cannot be reached,
                        // because an unknown tipo has already thrown above.
                        switch (tipo)
                        {
                            case eTipoPredefinido.Honorarios:
                                Modelo.Factorias.Servicios.ServicioDerechos.migrarHonorariosAPestaña(instancia, numEmpresa, i, p.id);
                                break;
                            case eTipoPredefinido.Artículos:
                                Modelo.Factorias.Servicios.ServicioArticulos.migrarArticulosAPestaña(instancia, numEmpresa, i, p.id);
                                break;
                            case eTipoPredefinido.ConceptosOpor1:
                            case eTipoPredefinido.ConceptosOpor2:
                            case eTipoPredefinido.ConceptosOpor3:
                                // Unlike the other two migrations, this one also receives tipo,
                                // which tells the three concept types apart.
                                Modelo.Factorias.Servicios.ServicioOportunidades.migrarConceptosOportunidadesAPestaña(instancia, numEmpresa, tipo, i, p.id);
                                break;
                            default:
                                throw new Exception("No se ha podido inicializar el tipo indicado: " + tipo.ToString());
                        }
                        // Each new tab is added after its migration finishes. If a migration
                        // throws, the returned list is abandoned and the generic error is raised
                        // instead.
                        lst.Add(p);
                    }
                }
                // The caller receives either the stored tabs or, on first use, the newly seeded
                // root tabs.
                return lst;
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de pestanasPredefinidas");
            }
        }


        /// <summary>
        /// Obtiene las pestanasPredefinidas hijas a partir de un padre
        /// </summary>
        /// <param name="instancia">Instancia de la base de datos</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="idPadre">Id de la pestaña padre</param>
        /// <returns>Lista de pestanasPredefinidas hijas</returns>
        public List<pestanasPredefinidas> obtenerPestanasHijas(string instancia, int numEmpresa, int idPadre)
        {
            try
            {
                // Returns the tabs whose parent is idPadre. The deletion check below uses it to
                // detect nested groups.
                return Modelo.Factorias.FactoriaDAOs.PredefinidosDaoSqlServer.obtenerPestanasHijas(instancia, numEmpresa, idPadre);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                // Unlike the other errors, this message includes the parent id that failed.
                throw new Exception("Error al obtener las pestanasPredefinidas hijas de " + idPadre);
            }
        }

        /// <summary>
        /// Decides whether tab id may be deleted and explains why not through mensaje, which is
        /// assigned on every return path. The method has no try/catch of its own: failures from the
        /// two methods of this class arrive already wrapped, while failures from the derechos,
        /// artículos and oportunidades queries propagate as thrown.
        /// </summary>
        public bool sePuedeEliminarPestanaPredefinida(string instancia, int numEmpresa, int id, out string mensaje)
        {
            List<pestanasPredefinidas> lstHijos = obtenerPestanasHijas(instancia, numEmpresa, id);

            // Child tabs are checked first, so a tab that has both children and items reports the
            // group message.
            if (lstHijos.Count > 0)
            {
                mensaje = "No se puede eliminar si contiene algún grupo. Elimine sus grupos primero.";
                return false;
            }
            else
            {
                // The tab is loaded only to learn its tipo. A null result is reported as not found
                // rather than treated as deletable.
                pestanasPredefinidas ppPadre = buscarPestanaspredefinidas(instancia, numEmpresa, id);
                if (ppPadre == null)
                {
                    mensaje = "No se ha encontrado el grupo a eliminar.";
                    return false;
                }
                else
                {
                    // Each type keeps its items in a different service, so the emptiness check is
                    // dispatched by tipo. A tipo that matches no case skips the item check and
                    // falls through to true.
                    switch (ppPadre.tipo)
                    {
                        case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.Honorarios:
                            // Any row in the returned table means honorarios still point to this
                            // tab.
                            System.Data.DataTable dtDerecho = Modelo.Factorias.Servicios.ServicioDerechos.obtenerDerechosPorPestaña(instancia, numEmpresa, id);
                            if (dtDerecho.Rows.Count > 0)
                            {
                                mensaje = "No se puede eliminar si contiene algún predefinido. Elimine sus predefinidos primero.";
                                return false;
                            }
                            break;
                        case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.Artículos:
                            // Same rule for artículos: one or more rows blocks deletion.
                            System.Data.DataTable dtArticulo = Modelo.Factorias.Servicios.ServicioArticulos.obtenerArticulosPorPestaña(instancia, numEmpresa, id);
                            if (dtArticulo.Rows.Count > 0)
                            {
                                mensaje = "No se puede eliminar si contiene algún predefinido. Elimine sus predefinidos primero.";
                                return false;
                            }
                            break;

                        case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor1:
                        case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor2:
                        case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor3:
                            // The cast passes the underlying enum number, for example 8 for
                            // ConceptosOpor2. The oportunidades query can therefore separate the
                            // three concept types that share this case.
                            System.Data.DataTable dtOp = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerConceptosPredefinidos(instancia, numEmpresa, id, (short)ppPadre.tipo);
                            if (dtOp.Rows.Count > 0)
                            {
                                mensaje = "No se puede eliminar si contiene algún predefinido. Elimine sus predefinidos primero.";
                                return false;
                            }
                            break;
                    }
                    // A null mensaje together with true means every check passed and no
                    // explanation is needed.
                    mensaje = null;
                    return true;
                }
            }
        }
    }
}
