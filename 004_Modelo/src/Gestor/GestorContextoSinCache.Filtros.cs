/*
 * Manages the filters of a query manager: it reads multi-select values back out of stored SQL
 * fragments, relabels filter lists and prunes them by visibility and profile settings, and picks
 * the date filters each group offers. It also keeps the saved filter states ("salvas") of each
 * query and group. SalvarFiltro and CambiarEstadoFiltro write a salva first and then call
 * EliminarSalvasAsociadas to clear or empty the sibling buttons of the same grouping. Other
 * methods build company and database pick-lists with their IN clauses, and run a detail query for
 * a result row. Every call reads the class's shared instancia, numEmpresa, IdTipoGestor, Codusu
 * and PerfilDisponible state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using DevExpress.Web;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using DevExpress.Web.Internal;
using System.Linq;
using DevExpress.Utils;
using System.Data.SqlClient;
using Modelo.Conversores;
using MySql.Data.MySqlClient;

namespace Modelo.Gestor
{
    /// <summary>
    /// Gestor sin cache.
    /// </summary>
    public partial class GestorContextoSinCache
    {
        /// <summary>
        /// Obtiene los datos del filtro múltiple. Que están o bien en una columna o en un filtro
        /// </summary>
        /// <returns></returns>
        private List<object> ObtenerDatosMultiple(filtro objFiltro, filtromultiple FiltroMulti)
        {
            // Parses objFiltro.consultaSql back into values, so it depends on the fragment having
            // exactly the shape the filter produced: an IN list of numbers, or a chain of LIKE
            // conditions when usarCodigo is set.
            string[] dias;
            string valores = "";
            if (!FiltroMulti.usarCodigo.HasValue || FiltroMulti.usarCodigo.Value == 0)
            {
                // Numeric form: for campo "x" and "x IN (1, 2,3)", the prefix and parentheses are
                // removed to give "1, 2,3", which splits into "1", " 2", "3".
                valores = objFiltro.consultaSql.Replace(objFiltro.campo + " IN (", "").Replace(")", "");
                dias = valores.Split(',');
            }
            else
            {
                string strConsulta = string.Format("({0} LIKE '", objFiltro.campo);
                // Code form: "(x LIKE 'A')OR(x LIKE 'B')" loses each "(x LIKE '" prefix, giving
                // "A')ORB')". Removing ")OR" and ")" leaves "A'B'", and splitting on the quote
                // without empty entries yields "A" and "B".
                valores = objFiltro.consultaSql.Replace(strConsulta, "").Replace(")OR", "").Replace(")", "");
                dias = valores.Split(new char[] { '\'' }, StringSplitOptions.RemoveEmptyEntries);
            }

            int e = 0;
            List<object> lista = new List<object>();
            foreach (string valor in dias)
            {
                // In numeric mode, pieces that do not parse after trimming are dropped silently.
                // In code mode each piece is added unchanged as a string.
                if (!FiltroMulti.usarCodigo.HasValue || FiltroMulti.usarCodigo.Value == 0)
                {
                    if (int.TryParse(valor.Trim(), out e)) lista.Add(e);
                }
                else
                    lista.Add(valor);
            }
            return lista;
        }

        /// <summary>
        /// Pone al texto de los filtros los literales correspondientes a la etiqueta
        /// </summary>
        /// <param name="filtros"></param>
        private static void ColocarEtiquetasIni(string instancia, int numEmpresa, List<filtro> filtros)
        {
            foreach (filtro filtro in filtros)
            {
                // A null usarEtiquetasIni is passed to the label lookup as 0.
                int usarEtiquetas = filtro.usarEtiquetasIni ?? 0;
                filtro.texto = Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, filtro.descripcion, filtro.texto, usarEtiquetas, filtro.campo);
                // With a lifted nullable comparison, null != 0 is true, so descripcion is
                // overwritten with the new text both when the flag is null and when it is
                // non-zero.
                if (filtro.usarEtiquetasIni != 0)
                    filtro.descripcion = filtro.texto;
            }
        }

        /// <summary>
        /// Modificar filtros según campos de perfil. En filtros de campos de perfil, el nombre guarda el id del campo de perfil.
        /// </summary>
        /// <param name="filtros"></param>
        private static void ColocarEtiquetasPerfil(string instancia, int numEmpresa, List<filtro> filtros)
        {
            // Each profile filter stores the profile field id in filtro.nombre, and that id is
            // matched against the id of each entry in this list.
            var camposPerfil = ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);
            // Hidden filters are collected here and removed after the loop, because removing from
            // filtros while it is being enumerated would throw.
            List<filtro> lTemp = new List<filtro>();
            foreach (filtro filtro in filtros)
            {
                if (esFiltroPerfil(filtro))
                {
                    int idCampoPerfil;
                    // Profile filters whose nombre is not numeric are left untouched.
                    if (int.TryParse(filtro.nombre, out idCampoPerfil))
                    {
                        foreach (campoPerfil cp in camposPerfil)
                        {
                            if (idCampoPerfil == cp.id)
                            {
                                // An empty profile label keeps the filter's current text.
                                if (!Cadenas.strVacio(cp.etiqueta))
                                    filtro.texto = cp.etiqueta;

                                // A profile field with visualizar 0 takes its filter out of the
                                // list.
                                if (cp.visualizar == 0)
                                    lTemp.Add(filtro);

                                break;
                            }
                        }
                    }
                }
            }


            if (lTemp.Count > 0)
            {
                foreach (filtro filtro in lTemp)
                    filtros.Remove(filtro);
            }
        }

        public void ConfigurarFechasPorTimeReport(string instancia, List<filtro> fechas, int idGrupoActual)
        {
            // Each group id has a fixed set of date filters to drop and to ensure. The includes
            // only add filters that are missing, so running this again on the same list does not
            // create duplicates. Group 93 only removes filters, and any group not listed falls to
            // the default set.
            switch (idGrupoActual)
            {
                case 89:
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_REALIZACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ACTUACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ALTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CIERRE);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_INICIO_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_FIN_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_SEGUIMIENTO);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CREACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_TAREA);
                    break;
                case 90:
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_REALIZACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ACTUACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ALTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_INICIO_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_FIN_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_SEGUIMIENTO);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CREACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_TAREA);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_CIERRE);
                    break;
                case 92:
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ALTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_INICIO_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_FIN_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_SEGUIMIENTO);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CREACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_REALIZACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_ACTUACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_TAREA);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_CIERRE);
                    break;
                case 93:
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_REALIZACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ACTUACION);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ALTA);
                    break;
                default:
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_ALTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_TAREA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CIERRE);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_INICIO_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_FIN_PREVISTA);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_SEGUIMIENTO);
                    ExcluirFiltroSiEsta(fechas, IDFILTRO_FECHA_CREACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_REALIZACION);
                    IncluirFiltroSiNoEsta(instancia, fechas, IDFILTRO_FECHA_ACTUACION);
                    break;
            }
        }

        private void ExcluirFiltroSiEsta(List<filtro> listaFiltros, int idFiltro)
        {
            foreach (filtro filtro in listaFiltros)
            {
                // Only the first filter with a matching id is removed. Returning right after
                // Remove keeps the foreach from advancing over a list it has just modified, which
                // would throw.
                if (filtro.idfiltro == idFiltro)
                {
                    listaFiltros.Remove(filtro);
                    return;
                }
            }
        }

        private void IncluirFiltroSiNoEsta(string instancia, List<filtro> listaFiltros, int idFiltro)
        {
            foreach (filtro filtro in listaFiltros)
            {
                if (filtro.idfiltro == idFiltro)
                    return;
            }

            // The missing filter is loaded from the service by id. If the lookup returns null, the
            // list stays as it was.
            filtro fAgregar = ServicioGestorConsultas.buscarFiltro(instancia, idFiltro);
            if (fAgregar != null) listaFiltros.Add(fAgregar);
        }

        public List<grupogestor> ListarGrupos()
        {
            List<grupogestor> lista = ServicioGestorConsultas.obtenerListaGrupos(instancia, IdTipoGestor);
            List<grupogestor> listaVisible = new List<grupogestor>();

            // For manager type 40, groups are first narrowed by the current subtipoGestor.
            if (IdTipoGestor == 40)
                lista = FiltrarPorSubtipo(lista, subtipoGestor);

            foreach (grupogestor grupo in lista)
            {
                // A group is kept only when its campoVisualizacion grants visibility and its own
                // visible flag is set.
                if (ObtenerVisibilidad(grupo.campoVisualizacion) && grupo.visible)
                    listaVisible.Add(grupo);
            }

            // When no group survives, a group named "Nuevo Grupo" is created and persisted with
            // the id returned by the service, so callers always receive at least one group.
            if (listaVisible.Count == 0)
            {
                grupogestor grupoNuevo = new grupogestor();
                grupoNuevo.idtipogestor = IdTipoGestor;
                grupoNuevo.nombre = "Nuevo Grupo";
                grupoNuevo.idgrupo = ServicioGestorConsultas.crearGrupo(instancia, grupoNuevo);

                listaVisible.Add(grupoNuevo);
            }

            return listaVisible;
        }

        public List<gestoropcion> ListarOpciones(int idgrupo)
        {
            return ServicioGestorConsultas.obtenerListaOpciones(instancia, idgrupo);
        }

        public filtro BuscarFiltro(int id)
        {
            return ServicioGestorConsultas.buscarFiltro(instancia, id);
        }

        public filtro BuscarFiltroPorCampo(string campo)
        {
            // The lookup is scoped to the current manager type, unlike BuscarFiltro(int), which
            // searches by id alone.
            return ServicioGestorConsultas.buscarFiltroPorCampo(instancia, IdTipoGestor, campo);
        }

        public filtro BuscarFiltro(string nombre)
        {
            return ServicioGestorConsultas.buscarFiltro(instancia, IdTipoGestor, nombre);
        }

        public void CambiarEstadoFiltro(filtro objFiltro, int idconsulta, int idgrupo)
        {
            // Works as a toggle: an existing salva for this filter, query and group is deleted,
            // and otherwise one is created from the filter's current consultaSql and
            // incluirVacios.
            if (ServicioGestorConsultas.existeSalva(instancia, idconsulta, objFiltro.nombre, idgrupo))
                ServicioGestorConsultas.borrarSalva(instancia, idconsulta, objFiltro.nombre, idgrupo);
            else
            {
                consulta consultausar = BuscarConsulta(idconsulta);
                filtrosalvado filtroNuevo = new filtrosalvado();
                filtroNuevo.idconsulta = idconsulta;
                // The query GUID is copied only when the query is found, so a missing query still
                // produces a salva without it.
                if (consultausar != null)
                    filtroNuevo.guidConsulta = consultausar.guidConsulta;
                filtroNuevo.nombrefiltro = objFiltro.nombre;
                filtroNuevo.incluirVacios = objFiltro.incluirVacios;
                filtroNuevo.datos = objFiltro.consultaSql;
                filtroNuevo.idgrupo = idgrupo;

                ServicioGestorConsultas.crearSalva(instancia, filtroNuevo);

                //Si la salva sale temporal al hacer click en alguno de los botones que tiene marcado se desmarcan los demas de ese grupo
                EliminarSalvasAsociadas(idconsulta, idgrupo, objFiltro.nombre, objFiltro.grupo, false);
            }
        }

        public void SalvarFiltro(int idconsulta, int idgrupo, string nombre_filtro, string agrupacion, string datos, int incluirVacíos, bool temporal, bool negacion)
        {
            // A salva is worth keeping when it holds data or includes empty values.
            bool guardarSalva = !string.IsNullOrEmpty(datos) || incluirVacíos != 0;
            consulta consultausar = BuscarConsulta(idconsulta);
            // The stored salva is read before anything is written, so its current and previous
            // values can be carried into the new record.
            filtrosalvado filtroSalva = ServicioGestorConsultas.buscarSalva(instancia, idconsulta, nombre_filtro, idgrupo);
            filtrosalvado filtroNuevo = new filtrosalvado();
            filtroNuevo.idconsulta = idconsulta;
            if (consultausar != null)
                filtroNuevo.guidConsulta = consultausar.guidConsulta;
            filtroNuevo.nombrefiltro = nombre_filtro;
            filtroNuevo.incluirVacios = incluirVacíos;
            filtroNuevo.datos = datos;
            filtroNuevo.negacion = negacion;
            filtroNuevo.idgrupo = idgrupo;

            //Si el filtro es temporal se guardan los valores anteriores.
            if (temporal)
            {
                if (filtroSalva != null)
                {
                    // Previous values always hold the state from before the first temporary
                    // change. If the stored salva is already modified its previous values are
                    // kept, and otherwise its current values become the previous ones. Example: a
                    // stored "A" saved temporarily as "B" gives anteriores "A"; saving "C"
                    // afterwards keeps anteriores "A".
                    if (filtroSalva.modificado)
                    {
                        filtroNuevo.incluirVaciosAnterior = filtroSalva.incluirVaciosAnterior;
                        filtroNuevo.datosAnteriores = filtroSalva.datosAnteriores;
                    }
                    else
                    {
                        filtroNuevo.incluirVaciosAnterior = filtroSalva.incluirVacios;
                        filtroNuevo.datosAnteriores = filtroSalva.datos;
                    }
                }

                // Nulls are turned into empty strings so the comparison below treats null and ""
                // as the same value.
                if (filtroNuevo.datosAnteriores == null)
                    filtroNuevo.datosAnteriores = "";

                if (filtroNuevo.datos == null)
                    filtroNuevo.datos = "";

                if (filtroSalva != null)
                {
                    // If a temporary change returns to the original values, modificado stays false
                    // and the record no longer counts as modified.
                    if (filtroNuevo.datos != filtroNuevo.datosAnteriores || filtroNuevo.incluirVacios != filtroNuevo.incluirVaciosAnterior)
                        filtroNuevo.modificado = true;
                }
                else
                    filtroNuevo.modificado = !string.IsNullOrEmpty(datos) || incluirVacíos != 0;
            }

            if (filtroSalva != null)
            {
                // Records that are not modified have no pending change to undo, so their previous
                // values are cleared.
                if (!filtroNuevo.modificado)
                {
                    filtroNuevo.incluirVaciosAnterior = 0;
                    filtroNuevo.datosAnteriores = null;
                }

                // Clearing a filter that has no pending temporary change deletes its row instead
                // of storing an empty one.
                if (guardarSalva || filtroNuevo.modificado)
                    ServicioGestorConsultas.actualizarSalva(instancia, filtroNuevo);
                else
                    ServicioGestorConsultas.borrarSalva(instancia, idconsulta, nombre_filtro, idgrupo);
            }
            else if (guardarSalva || filtroNuevo.modificado)
            {
                ServicioGestorConsultas.crearSalva(instancia, filtroNuevo);
                // Marks the salva as stored so the sibling cleanup below also runs after a
                // creation.
                guardarSalva = true;
            }

            // Sibling buttons are cleaned up only when this salva holds data. An update kept only
            // because of modificado leaves them alone.
            if (guardarSalva)
                EliminarSalvasAsociadas(idconsulta, idgrupo, nombre_filtro, agrupacion, temporal);
        }

        private void EliminarSalvasAsociadas(int idconsulta, int idgrupo, string nombre_filtro, string agrupacion, bool temporal)
        {
            // Si el filtro no es temporal se eliminan todas las salvas de ese grupo, y no es perfil
            // Si el filtro es temporal se vacían y se marcan como modificadas

            List<filtro> botones = ListarFiltrosPorTipo(idconsulta, idgrupo, TipoFiltro.Boton, NivelFiltro.Todos);
            foreach (filtro f in botones)
            {
                if (f.nombre == nombre_filtro)  // el actual no se borra
                    continue;

                // Only buttons with a non-empty grouping equal to the current one are affected,
                // and the "Perso" grouping is never touched.
                if (!string.IsNullOrEmpty(f.grupo) && f.grupo == agrupacion && f.grupo != "Perso")
                {
                    // When a profile is available, profile buttons keep their salvas.
                    if (PerfilDisponible && esFiltroPerfil(f))
                        continue;

                    if (!temporal)
                        ServicioGestorConsultas.borrarSalva(instancia, idconsulta, f.nombre, idgrupo);
                    else
                    {
                        filtrosalvado fSalva = ServicioGestorConsultas.buscarSalva(instancia, idconsulta, f.nombre, idgrupo);
                        if (fSalva != null)
                        {
                            // As in SalvarFiltro, the originals are stored only on the first
                            // temporary change, so a later restore returns to the state before any
                            // temporary edits.
                            if (!fSalva.modificado)
                            {
                                fSalva.incluirVaciosAnterior = fSalva.incluirVacios;
                                fSalva.datosAnteriores = fSalva.datos;
                            }
                            // Temporary siblings are emptied and flagged as modified instead of
                            // deleted, so their previous values stay available.
                            fSalva.incluirVacios = 0;
                            fSalva.datos = "";
                            fSalva.modificado = true;
                            ServicioGestorConsultas.actualizarSalva(instancia, fSalva);
                        }
                    }
                }
            }
        }

        public List<gestordetalle> ListarDetalles(int idgrupo)
        {
            List<gestordetalle> listaVisible = new List<gestordetalle>();
            List<gestordetalle> lista = ServicioGestorConsultas.obtenerListaDetalles(instancia, idgrupo);
            foreach (gestordetalle detalle in lista)
            {
                // Details with no campoVisualizacion are always shown. The others depend on
                // ObtenerVisibilidad.
                if (!string.IsNullOrEmpty(detalle.campoVisualizacion) && !ObtenerVisibilidad(detalle.campoVisualizacion))
                    continue;

                listaVisible.Add(detalle);
            }
            return listaVisible;
        }

        public List<filtro> ListarBotones(int idgrupo, bool visibles, string[] ocultarBotones = null)
        {
            List<filtro> listaVisible = new List<filtro>();
            List<filtro> lista = ServicioGestorConsultas.obtenerBotonesConfig(instancia, IdTipoGestor, idgrupo, Codusu, visibles);
            // Buttons whose campo appears in ocultarBotones are dropped before the visibility
            // checks.
            if (ocultarBotones != null)
                lista = lista.Where(x => !ocultarBotones.Contains(x.campo)).ToList();

            foreach (filtro filtro in lista)
            {
                // A button is skipped when its visibility field denies it, or when it belongs to
                // the profile group and no profile is available.
                if ((!string.IsNullOrEmpty(filtro.campoVisualizacion) && !ObtenerVisibilidad(filtro.campoVisualizacion)) ||
                    (!PerfilDisponible && esFiltroPerfil(filtro)))  // si no hay perfil no se pone
                    continue;

                listaVisible.Add(filtro);
            }

            // Labels are applied only to the buttons that survived, and profile labels are applied
            // after the ini labels so a profile etiqueta wins.
            ColocarEtiquetasIni(instancia, numEmpresa, listaVisible);

            if (PerfilDisponible)
                ColocarEtiquetasPerfil(instancia, numEmpresa, listaVisible);

            // Sorting is by orden, with ties broken by the trimmed text. A null text sorts as an
            // empty string.
            List<filtro> listaOrdenada = listaVisible.OrderBy(x => x.orden).ThenBy(x => (x.texto ?? "").Trim()).ToList();

            return listaOrdenada;
        }

        public List<filtro> ListarFechas(bool visibles)
        {
            List<filtro> listaVisible = new List<filtro>();
            List<filtro> lista = servicio.obtenerListaFechas(instancia, IdTipoGestor, Codusu);
            foreach (filtro filtro in lista)
            {
                // The visible flag must equal the requested value exactly, so passing false
                // returns only the hidden dates. Unlike buttons, dates get no profile labels.
                if (filtro.visible != visibles || (!string.IsNullOrEmpty(filtro.campoVisualizacion) && !ObtenerVisibilidad(filtro.campoVisualizacion)))
                    continue;

                listaVisible.Add(filtro);
            }

            ColocarEtiquetasIni(instancia, numEmpresa, listaVisible);

            return listaVisible;
        }

        public DataTable ObtenerBDDataTable(List<gestorbasedatos> basesActivas, List<gestorbasedatos> basesTodas)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(int)));
            dt.Columns.Add(new DataColumn("nombre", typeof(string)));

            // The table lists every database of basesTodas as id and nombre rows.
            foreach (gestorbasedatos basedatos in basesTodas)
            {
                dt.Rows.Add(basedatos.id, basedatos.nombre);
            }
            return dt;
        }

        /// <summary>
        /// Obtener las bases de forma unificada
        /// </summary>
        /// <param name="idfiltro"></param>
        /// <returns></returns>
        public filtromultiple ObtenerBDFiltroMultiple(int idfiltro)
        {
            filtromultiple fm = new filtromultiple();
            fm.idfiltro = idfiltro;
            fm.campoId = "id";
            fm.campoBusqueda = "nombre";
            fm.nombreBusqueda = "Nombre";
            // The columnas string and the single ListaColumnas entry describe the same column
            // (header "Nombre", field nombre, width 300), so both forms agree.
            fm.columnas = "Nombre|nombre|300";
            List<DatosColumna> ldc = new List<DatosColumna>();
            ldc.Add(new DatosColumna { Texto = "Nombre", Campo = "nombre", Ancho = 300 });
            fm.ListaColumnas = ldc;
            return fm;
        }

        public DataTable ObtenerEmpresasDataTable(int idConsulta)
        {
            List<int> empresasActivas = new List<int>();
            consulta consultausar = BuscarConsulta(idConsulta);
            // With no query, or a query with no company list, only the current company counts as
            // active.
            if (consultausar == null || string.IsNullOrEmpty(consultausar.empresas))
                empresasActivas.Add(numEmpresa);
            else
            {
                // Companies are stored as pipe-separated codes, so "1|3" gives 1 and 3.
                // Convert.ToInt32 throws on a non-numeric piece.
                string[] empresas = consultausar.empresas.Split('|');
                foreach (string empresa in empresas)
                    empresasActivas.Add(Convert.ToInt32(empresa));
            }

            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(int)));
            dt.Columns.Add(new DataColumn("texto", typeof(string)));
            dt.Columns.Add(new DataColumn("sel", typeof(int)));
            dt.Columns.Add(new DataColumn("empresaBD", typeof(int)));

            if (Codusu > 0)
            {
                // En la Extranet no se permite filtrar por empresa (tabla 'empresas'), sólo ver los datos de la empresa activa en el usuario (tabla 'usuario').
                director dir = ServicioComun.buscarEmpresa(instancia, numEmpresa);
                // This path always yields a single row, marked as selected (sel 1).
                dt.Rows.Add(dir.icodprocu, dir.snombreprocu, 1, numEmpresa);
            }
            else
            {
                DataTable dtUsuario = ServicioComun.obtenerEmpresas(instancia);
                foreach (DataRow row in dtUsuario.Rows)
                    dt.Rows.Add(row["icodprocu"], row["snombreprocu"], empresasActivas.Contains((int)row["icodprocu"]), numEmpresa);
            }
            return dt;
        }

        public filtromultiple ObtenerEmpresaFiltroMultiple(int idfiltro)
        {
            filtromultiple fm = new filtromultiple();
            fm.idfiltro = idfiltro;
            fm.campoId = "id";
            fm.campoBusqueda = "texto";
            fm.nombreBusqueda = "Nombre";
            // Uses the same column description as ObtenerBDFiltroMultiple, but points at the texto
            // field of the company table.
            fm.columnas = "Nombre|texto|300";
            List<DatosColumna> ldc = new List<DatosColumna>();
            ldc.Add(new DatosColumna { Texto = "Nombre", Campo = "texto", Ancho = 300 });
            fm.ListaColumnas = ldc;
            return fm;
        }

        public string CosultaBD(List<gestorbasedatos> basesActivas)
        {
            string consultaBD = "";
            // With ids 2 and 5 the result is "bases IN (2,5)". With no active databases it is an
            // empty string, meaning no condition. The variable separador accumulates the id list.
            if (basesActivas.Count > 0)
            {
                consultaBD = "bases IN (";
                string separador = "";
                foreach (gestorbasedatos basedatos in basesActivas)
                {
                    separador += (separador != "" ? "," : "") + basedatos.id;
                }
                consultaBD += separador + ")";
            }

            return consultaBD;
        }

        public string CosultaEmpresa(string empresasActivas)
        {
            string consultaBD = "";
            if (!string.IsNullOrEmpty(empresasActivas))
            {
                // sólo se admiten códigos numéricos de empresa
                var codigos = empresasActivas.Split('|').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); });
                consultaBD = "empresa IN (" + string.Join(",", codigos) + ")";
            }

            return consultaBD;
        }

        public filtro BuscarFiltroSalvado(int idConsulta, int idGrupo, string nombre_filtro)
        {
            List<filtro> botones = ListarFiltrosPorTipo(idConsulta, idGrupo, TipoFiltro.Boton, NivelFiltro.Todos);
            filtro filtroEncontrado = null;
            // Returns the first button with the given nombre among all levels, or null when none
            // matches.
            foreach (filtro f in botones)
            {
                if (f.nombre == nombre_filtro)
                {
                    filtroEncontrado = f;
                    break;
                }
            }

            return filtroEncontrado;
        }

        public filtromultiple BuscarFiltroMultiple(string nombre_filtro)
        {
            filtro f = BuscarFiltro(nombre_filtro);
            // An unknown filter name returns null without querying the multiple definition.
            if (f == null) return null;
            return BuscarFiltroMultiple(f.idfiltro);
        }

        public filtromultiple BuscarFiltroMultiple(int idfiltro)
        {
            filtromultiple multiple = ServicioGestorConsultas.buscarFiltroMultiple(instancia, idfiltro);
            // ListaColumnas is filled from the stored columnas string only when a definition
            // exists. A missing one is returned as null.
            if (multiple != null)
                multiple.ListaColumnas = ServicioGestorConsultas.obtenerColumnasFiltroMultiple(multiple.columnas);
            return multiple;
        }

        public string ObtenerKeyField(int idGrupo)
        {
            // Returns "linea" whatever group is passed.
            return "linea";
        }

        public string ObtenerDetalle(int idGrupo, System.Data.DataRow row, string detalle, int idconsulta)
        {
            if (row == null)
                return "";
            string strTabla = "";
            int idBasedatos = 0;

            try
            {
                // The database id is taken from the text after the first 'T' of the Tabla column:
                // "T12" gives 12. If there is no 'T' or the rest is not a number, it stays 0.
                strTabla = row["Tabla"].ToString();

                //Se va a obtener la base de datos en la qe se ha hecho la consulta para mostrar el detalle correspondiente
                int idxT = strTabla.IndexOf('T');

                if (idxT >= 0)
                {
                    int.TryParse(strTabla.Substring(idxT + 1, strTabla.Length - idxT - 1), out idBasedatos);
                }

                // The row's key values are collected and passed to the private overload, which
                // builds the detail query from them.
                var valores = ObtenerKeyValues(row);
                return ObtenerDetalle(idGrupo, idBasedatos, valores, detalle, idconsulta);
            }
            catch (Exception ex)
            {
                string descError = string.Format("strTabla:{0} idBasedatos:{1}  idGrupo{2}  detalle{3}    idconsulta{4}    ", strTabla, idBasedatos, idGrupo, detalle, idconsulta);
                Logs.LogManager.RecordMessage(descError + ex.Message.ToString() + "  " + ex.StackTrace.ToString(), Logs.LogManager.MessageType.APPLICATION_ERROR);

                return "";
            }
        }

        public string ObtenerDetalle(int idGrupo, string campoTabla, Dictionary<string, string> valores, string detalle, int idconsulta)
        {
            int idBasedatos = 0;
            try
            {
                // Parses the database id from the text after the first 'T', the same way as the
                // DataRow overload, but callers provide the key values directly.
                int idxT = campoTabla.IndexOf('T');
                if (idxT >= 0)
                {
                    int.TryParse(campoTabla.Substring(idxT + 1, campoTabla.Length - idxT - 1), out idBasedatos);
                }

                return ObtenerDetalle(idGrupo, idBasedatos, valores, detalle, idconsulta);
            }
            catch (Exception ex)
            {
                string descError = string.Format("strTabla:{0} idBasedatos:{1}  idGrupo{2}  detalle{3}    idconsulta{4}    ", campoTabla, idBasedatos, idGrupo, detalle, idconsulta);
                Logs.LogManager.RecordMessage(descError + ex.Message.ToString() + "  " + ex.StackTrace.ToString(), Logs.LogManager.MessageType.APPLICATION_ERROR);

                return "";
            }
        }

        private string ObtenerDetalle(int idGrupo, int idBasedatos, Dictionary<string, string> valores, string detalle, int idconsulta)
        {
            //Se va a comprobar si la consulta de detalle del grupo es usable
            grupogestor grupoActual = BuscarGrupo(idGrupo);
            //Comprobar las bases de datos utilizadas por la consulta actual
            List<gestorbasedatos> basesActivas = ObtenerBasesDatosPorConsulta(idconsulta, idGrupo);
            //Comprobar las bases de datos que tiene el grupo
            List<gestorbasedatos> basesTodas = ListarBasesDatos(idGrupo);

            string strConsultaUsar = "";
            //Si no hay bases de datos en la consulta actual (en cuyo caso se utilizan todas) o el número de bases actuales coincide con el total del grupo
            if ((basesActivas.Count == 0 || basesTodas.Count == basesActivas.Count) && !string.IsNullOrEmpty(grupoActual.consultasql))
            {
                strConsultaUsar = grupoActual.detalleExp;
            }
            else
            {//Se busca la base de datos correspondiente
                // If this lookup fails, the exception reaches the public overloads, which log it
                // and return "".
                gestorbasedatos basedatos = buscarBaseDatos(idBasedatos);
                strConsultaUsar = basedatos.consultaDetalle;
            }

            if (string.IsNullOrEmpty(strConsultaUsar))
                return "";

            // A query starting with "Parametrizada:" has its @name placeholders replaced by
            // values. Otherwise a WHERE clause is appended. Keys must have the form "campo:TIPO".
            bool esParametrizada = strConsultaUsar.StartsWith("Parametrizada:");

            string consulta = "";
            string formato = "";
            foreach (string campo in valores.Keys)
            {
                string[] campoTipo = campo.Split(':');
                // Keys without exactly one colon are ignored.
                if (campoTipo.Length != 2)
                    continue;
                if (esParametrizada)
                {
                    // Example: key "id:INT" with value "7" turns "@id" into 7. A text value is
                    // only escaped and gets no quotes, so the template must supply them.
                    string valor = campoTipo[1] == "INT" ? ValorEntero(valores[campo]) : EscaparComillas(valores[campo]);
                    strConsultaUsar = strConsultaUsar.Replace("@" + campoTipo[0], valor);
                }
                else
                {
                    string valor = EscaparComillas(valores[campo]);
                    // Conditions are joined with AND. For "id:INT"=7 and "nombre:VARCHAR"="O'Neil"
                    // the clause is " id = 7  AND nombre like 'O''Neil' ".
                    switch (campoTipo[1])
                    {
                        case "INT":
                            formato = " {0} {1} = {2} ";
                            valor = ValorEntero(valores[campo]);
                            break;
                        case "VARCHAR": formato = " {0} {1} like '{2}' "; break;
                        case "DATETIME":
                            formato = " {0} {1} = '{2}' ";
                            DateTime dFechatemp;
                            // Parseable dates are rewritten as day/month/year with a 24-hour time.
                            // Unparseable ones stay as the escaped text.
                            if (DateTime.TryParse(valor, out dFechatemp))
                                valor = dFechatemp.ToString("dd/MM/yyyy HH:mm:ss");
                            break;
                    }
                    consulta += string.Format(formato, consulta != "" ? "AND" : "", campoTipo[0], valor);
                }
            }
            if (esParametrizada)
            {
                // The marker is removed only after all substitutions, leaving plain SQL.
                strConsultaUsar = strConsultaUsar.Substring("Parametrizada:".Length);
            }
            else
            {
                // Without any usable key there is nothing to filter on, so no query is run.
                if (string.IsNullOrEmpty(consulta))
                    return "";

                strConsultaUsar = strConsultaUsar + " WHERE " + consulta;
            }
            //Obtener el detalle para mostrar en el expandible de la consulta
            DataTable dt = ServicioGestorConsultas.obtenerDatos(instancia, numEmpresa, strConsultaUsar);
            // A value is returned only when exactly one row comes back and it has the requested
            // column.
            if (dt.Rows.Count != 1 || !dt.Columns.Contains(detalle))
                return "";

            return dt.Rows[0][detalle].ToString();
        }

        /// <summary>
        /// Duplica las comillas simples de un valor que se inserta en una sentencia SQL
        /// </summary>
        private static string EscaparComillas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Devuelve el valor entero para una sentencia SQL, o -1 si no es un número entero
        /// </summary>
        private static string ValorEntero(string valor)
        {
            long numero;
            // Only integers that parse in the invariant culture pass through. " 42 " becomes "42",
            // while "4.2", text or null become "-1", so only digits and a sign reach the SQL text.
            if (long.TryParse((valor ?? "").Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out numero))
                return numero.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "-1";
        }

        public static bool esFiltroPerfil(filtro filtro)
        {
            if (filtro != null)
            {
                // True only for a non-null filter whose grupo equals GRUPO_PERFIL. A null filter
                // gives false.
                if (!Cadenas.strVacio(filtro.grupo) && filtro.grupo == GRUPO_PERFIL)
                    return true;
            }
            return false;
        }

        public static bool esFiltroPerso(filtro filtro)
        {
            if (filtro != null)
            {
                // Same check as esFiltroPerfil, but against GRUPO_PERSO.
                if (!Cadenas.strVacio(filtro.grupo) && filtro.grupo == GRUPO_PERSO)
                    return true;
            }
            return false;
        }

        public void salvarFiltroMultiplePerfil(filtro filtro, string nomColumnaPerfil)
        {
            if (filtro != null)
            {
                try
                {
                    filtromultiple multiple = ServicioGestorConsultas.buscarFiltroMultiple(instancia, filtro.idfiltro);
                    // A definition is created only when none exists for this filter id, so
                    // repeated calls leave an existing one unchanged.
                    if (multiple == null)
                    {
                        multiple = new filtromultiple();
                        multiple.idfiltro = filtro.idfiltro;
                        // The column header is the filter's text, shown over the valor field with
                        // width 300.
                        multiple.columnas = string.Format("{0}|valor|300", filtro.texto);
                        multiple.campoId = nomColumnaPerfil;
                        multiple.consultaSql = "select id, campo, valor from [[instancia]advabousu[empresa]].dbo.combovalores where campo = 'comboMultiplePerfil'";
                        multiple.campoBusqueda = "valor";
                        multiple.nombreBusqueda = "valor";
                        multiple.usarTablaComun = 0;
                        // usarCodigo 1 makes ObtenerDatosMultiple read values saved for this
                        // filter as strings from LIKE conditions instead of as integers.
                        multiple.usarCodigo = 1;
                        multiple.incluirFiltro = 0;
                        multiple.consultaTablaAparte = "";
                        ServicioGestorConsultas.crearFiltroMultiple(instancia, multiple);
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and not rethrown, so the caller carries on without a
                    // multiple definition.
                    Logs.LogManager.RecordError("Error al crear un filtro múltiple de perfil: " + e.ToString());
                }
            }
        }
    }
}
