/*
 * Gathers a program's configuration as lists of IElementoConfiguracion, chosen by
 * TipoConfiguracionMN. Most types come from the database: ObtenerElementosPorTipo picks a loader,
 * and the generic loader maps the type to a table name, runs SELECT * with an optional WHERE
 * filter, and fills a fresh element per row. Other types have their own loaders: the single-row
 * config table, predefined actions, client file types, the HKCU registry tree, and per-module
 * queries and filters. The module loaders work from the codes that ObtenerTiposGestor derives.
 */
using Comun.ElmeRel.Elementos;
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.ElmeRel
{
    using static Modelo.Factorias.Servicios;
    public class FactoriaElementosConfiguracion
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER. ObtenerRegistro opens it as the root, and
        /// ObtenerValoresRegistro trims it off full key names, so both uses must keep the same
        /// text.
        /// </summary>
        public const string ROOT_PATH_REGISTRO = "Software\\PlanJuridicoSQL";
        /// <summary>
        /// Enum members left out of ObtenerTiposGestor, and so out of the module queries and user
        /// filters.
        /// </summary>
        public static readonly Modelo.Gestor.ModulosControl[] MODULOS_DESCARTADOS = new Modelo.Gestor.ModulosControl[] {
            Modelo.Gestor.ModulosControl.MODULO_AUDITORIA_CLIENTE, Modelo.Gestor.ModulosControl.MODULO_NM_AUDITORIAEXPEDIENTE, Modelo.Gestor.ModulosControl.MODULO_CONSULTA_LOG
        };

        /// <summary>
        /// Returns one code per ModulosControl member not in MODULOS_DESCARTADOS, as the member's
        /// integer value plus one. A member with value 3 gives code 4. The order follows
        /// Enum.GetValues.
        /// </summary>
        public static List<int> ObtenerTiposGestor()
        {
            List<int> lstCodigos = new List<int>();
            foreach (var modulo in Enum.GetValues(typeof(Modelo.Gestor.ModulosControl)))
            {
                // Compares by integer value, so a discarded member is matched even if the boxed
                // enum object differs.
                if (!MODULOS_DESCARTADOS.Any(m => (int)m == (int)modulo))
                    lstCodigos.Add((int)modulo + 1);
            }

            return lstCodigos;
        }

        /// <summary>
        /// Sends each type to its loader. Some types pass company 0 instead of numEmpresa, and
        /// Configuracion adds the section filter. For ConfigAccesosCarcasa and ConfigInicioModulos,
        /// operador must be an OperadorLogin, because its CodOpe builds the WHERE filter. Any type
        /// not listed throws.
        /// </summary>
        public static List<IElementoConfiguracion> ObtenerElementosPorTipo(string instancia, int numEmpresa, TipoConfiguracionMN tipo, Operador operador = null)
        {
            switch (tipo)
            {
                case TipoConfiguracionMN.Config:
                    return ObtenerElementosConfig(instancia, numEmpresa);
                case TipoConfiguracionMN.ComboValoresComun:
                    // Common combo values are read with company 0, whatever numEmpresa was passed.
                    return ObtenerElementosGenerico(instancia, 0, tipo);
                case TipoConfiguracionMN.ConfigVisualizacion:
                case TipoConfiguracionMN.ComboValoresUsu:
                case TipoConfiguracionMN.Visualizacion:
                    return ObtenerElementosGenerico(instancia, numEmpresa, tipo);
                case TipoConfiguracionMN.Configuracion:
                    return ObtenerElementosGenerico(instancia, 0, tipo, ObtenerFiltroConfiguracion());
                case TipoConfiguracionMN.Registro:
                    return ObtenerRegistroUsuario();
                case TipoConfiguracionMN.Modulos:
                    return ObtenerConsultasModulos(instancia);
                case TipoConfiguracionMN.FiltrosConfigUsu:
                    return ObtenerFiltrosConfigUsu(instancia);
                case TipoConfiguracionMN.Predefinidas:
                    return ObtenerElementosPredefinidas(instancia, numEmpresa);
                case TipoConfiguracionMN.TipoFicheroCli:
                    return ObtenerElementosTipoFicheroCli(instancia, numEmpresa);
                case TipoConfiguracionMN.AccesosCarcasa:
                case TipoConfiguracionMN.GruposCarcasa:
                case TipoConfiguracionMN.ConfigGruposCarcasa:
                    return ObtenerElementosGenerico(instancia, 0, tipo);
                case TipoConfiguracionMN.ConfigAccesosCarcasa:
                case TipoConfiguracionMN.ConfigInicioModulos:
                    // A null operador makes the CodOpe access throw. Another Operador subtype
                    // makes the cast throw.
                    return ObtenerElementosGenerico(instancia, 0, tipo, string.Format("codOpe = {0}", ((OperadorLogin)operador).CodOpe));
                default:
                    throw new Exception(string.Format("ObtenerElementosPorTipo:{0}", tipo));
            }
        }
        /// <summary>
        /// Covers only the types that go through ObtenerElementosGenerico. Config, Registro,
        /// Modulos, FiltrosConfigUsu, Predefinidas and TipoFicheroCli reach the default and throw,
        /// because they have their own loaders. Both combo types share the combovalores table.
        /// </summary>
        public static string ObtenerTablaConfiguracion(TipoConfiguracionMN tipo)
        {
            switch (tipo)
            {
                case TipoConfiguracionMN.ConfigVisualizacion:
                    return "ConfigVisualizacion";
                case TipoConfiguracionMN.ComboValoresComun:
                case TipoConfiguracionMN.ComboValoresUsu:
                    return "combovalores";
                case TipoConfiguracionMN.Visualizacion:
                    return "visualizacion";
                case TipoConfiguracionMN.Configuracion:
                    return "configuracion";
                case TipoConfiguracionMN.AccesosCarcasa:
                    return "accesosCarcasa";
                case TipoConfiguracionMN.GruposCarcasa:
                    return "gruposCarcasa";
                case TipoConfiguracionMN.ConfigAccesosCarcasa:
                    return "configAccesosCarcasa";
                case TipoConfiguracionMN.ConfigGruposCarcasa:
                    return "configGruposCarcasa";
                case TipoConfiguracionMN.ConfigInicioModulos:
                    return "configInicioModulos";
                default:
                    throw new Exception(string.Format("ObtenerTablaConfiguracion:{0}", tipo));
            }
        }
        /// <summary>
        /// Creates an empty element of the class matching the type. The generic loader calls this
        /// once per row, so each row gets its own instance.
        /// </summary>
        public static IElementoConfiguracion ObtenerElementoConfiguracion(TipoConfiguracionMN tipo)
        {
            switch (tipo)
            {
                case TipoConfiguracionMN.Config:
                    return new ElementoConfig();
                case TipoConfiguracionMN.ConfigVisualizacion:
                    return new ElementoConfigVisualizacion();
                case TipoConfiguracionMN.ComboValoresComun:
                    return new ElementoCombovaloresComun();
                case TipoConfiguracionMN.ComboValoresUsu:
                    return new ElementoCombovaloresUsu();
                case TipoConfiguracionMN.Visualizacion:
                    return new ElementoVisualizacion();
                case TipoConfiguracionMN.Configuracion:
                    return new ElementoConfiguracion();
                case TipoConfiguracionMN.Registro:
                    return new ElementoRegistro();
                case TipoConfiguracionMN.Modulos:
                    return new ElementoModulo();
                case TipoConfiguracionMN.FiltrosConfigUsu:
                    return new ElementoFiltrosConfigUsu();
                case TipoConfiguracionMN.Predefinidas:
                    return new ElementoActuacionesPredefinidas();
                case TipoConfiguracionMN.TipoFicheroCli:
                    return new ElementoTipoFicheroCli();
                case TipoConfiguracionMN.AccesosCarcasa:
                    return new ElementoAccesosCarcasa();
                case TipoConfiguracionMN.GruposCarcasa:
                    return new ElementoGruposCarcasa();
                case TipoConfiguracionMN.ConfigAccesosCarcasa:
                    return new ElementoConfigAccesosCarcasa();
                case TipoConfiguracionMN.ConfigGruposCarcasa:
                    return new ElementoConfigGruposCarcasa();
                case TipoConfiguracionMN.ConfigInicioModulos:
                    return new ElementoConfigInicioModulos();
                default:
                    throw new Exception(string.Format("ObtenerElementoConfiguracion:{0}", tipo));
            }
        }
        /// <summary>
        /// Quotes each discarded section and joins them. With sections A and B the result is
        /// "seccion NOT IN ('A','B')". Values are not escaped, so a section containing a quote
        /// would break the clause.
        /// </summary>
        public static string ObtenerFiltroConfiguracion()
        {
            string secCad = string.Join(",", ElementoConfiguracion.SECCIONES_DESCARTADAS.Select(s=>string.Format("'{0}'",s)));
            return string.Format("seccion NOT IN ({0})", secCad);
        }

        /// <summary>
        /// The config table is read as a single row: only the first row is used, and it yields one
        /// element per column that ElementoConfig.EsPropiedadRestaurable accepts. An empty table
        /// gives an empty list.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerElementosConfig(string instancia, int numEmpresa)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            string sql = "SELECT * FROM config";
            DataTable dtConfiguracion = ServicioConsultas.Obtener(instancia, numEmpresa, sql, -1);
            if (dtConfiguracion.Rows.Count > 0)
            {
                DataRow row = dtConfiguracion.Rows[0];
                foreach (DataColumn col in row.Table.Columns)
                {                    
                    string campo = col.ColumnName;                    
                    if (ElementoConfig.EsPropiedadRestaurable(campo))
                    {
                       object valor = row[campo];

                        ElementoConfig element = new ElementoConfig(campo, valor);
                        lstElements.Add(element);
                    }                    
                }
            }
            return lstElements;
        }

        /// <summary>
        /// Wraps each predefined action from ServicioHistorial in its own element, keeping the
        /// order in which the service returns them.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerElementosPredefinidas(string instancia, int numEmpresa)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            List<actuaci> lstActPre = ServicioHistorial.obtenerActuacionesPredefinidasList(instancia, numEmpresa, -1,-1,-1);
            foreach (actuaci act in lstActPre)
                lstElements.Add(new ElementoActuacionesPredefinidas(act));
         
            return lstElements;
        }

        /// <summary>
        /// Wraps each client file type from ServicioClientes in its own element.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerElementosTipoFicheroCli(string instancia, int numEmpresa)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            List<tipoficherocli> lstTipFic = ServicioClientes.obtenerTiposFicheroCliente(instancia, numEmpresa);
            foreach (tipoficherocli tip in lstTipFic)
                lstElements.Add(new ElementoTipoFicheroCli(tip));

            return lstElements;
        }

        /// <summary>
        /// Builds "SELECT * FROM table", appending " WHERE filter" when a filter is given. The
        /// filter text is inserted as is. A type without a table mapping throws before any query
        /// runs.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerElementosGenerico(string instancia, int numEmpresa, TipoConfiguracionMN tipo, string filtro = null)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            string tabla = ObtenerTablaConfiguracion(tipo);
            string sql = string.Format("SELECT * FROM {0}", tabla);
            if (filtro != null)
                sql = string.Format("{0} WHERE {1}", sql, filtro);

            DataTable dtConfiguracion = ServicioConsultas.Obtener(instancia, numEmpresa, sql, -1);

            foreach (DataRow row in dtConfiguracion.Rows)
            {
                // A new element is created for each row. Reusing one instance would fill the list
                // with references to a single object holding the last row.
                IElementoConfiguracion element = ObtenerElementoConfiguracion(tipo);
                element.CargarDesdeDataRow(row);
                lstElements.Add(element);
            }

            return lstElements;
        }

        private static List<IElementoConfiguracion> ObtenerRegistroUsuario()
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            ObtenerRegistro(lstElements);
            return lstElements;
        }        

        /// <summary>
        /// Walks the registry tree depth-first, starting at ROOT_PATH_REGISTRO when no key is
        /// passed. If the root is missing, nothing is added. Each key's values are added before its
        /// subkeys are visited. Only subkeys accepted by ElementoRegistro.EsClavePersistible are
        /// visited, and their whole branch is skipped otherwise.
        /// </summary>
        private static void ObtenerRegistro(List<IElementoConfiguracion> lista, Microsoft.Win32.RegistryKey claves = null)
        {
            claves = claves ?? Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ROOT_PATH_REGISTRO);
            if (claves == null)
                return;
            ObtenerValoresRegistro(lista, claves);
            if (claves.SubKeyCount > 0)
            {
                foreach (string nombreClave in claves.GetSubKeyNames())
                {
                    if (ElementoRegistro.EsClavePersistible(nombreClave))
                        ObtenerRegistro(lista, claves.OpenSubKey(nombreClave));
                }
            }
        }

        private static void ObtenerValoresRegistro(List<IElementoConfiguracion> lista, Microsoft.Win32.RegistryKey claves)
        {
            foreach (string key in claves.GetValueNames())
            {
                // Keeps the part of the full key name after the root path. For
                // "HKEY_CURRENT_USER\Software\PlanJuridicoSQL\Sub" this gives "\Sub". It is
                // recomputed for every value, although it depends only on the key.
                string nombre = claves.Name.Substring(claves.Name.IndexOf(ROOT_PATH_REGISTRO) + ROOT_PATH_REGISTRO.Length);
                lista.Add(new ElementoRegistro(nombre, key, Registro.leerClave(claves.Name, key)));
            }
        }        

        /// <summary>
        /// For each gestor code, loads the current user's queries and drops those that are
        /// Guardada, Favoritos or LanzadorDashboard, or that have no user match. It then collects
        /// the saved filters, column settings and dashboards of the kept queries. A module element
        /// is added only when the queries, columns or filters are not all empty.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerConsultasModulos(string instancia)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            var lstCodigos = ObtenerTiposGestor();
            foreach (int tipoGestor in lstCodigos)
            {
                List<consulta> lstConsultas = ServicioGestorConsultas.ObtenerConsultasUsuario(instancia, tipoGestor, AppContext.AppContext.Codusu);
                List<filtrosalvado> lstFiltrosSalvados = new List<filtrosalvado>();
                List<columnaconfig> lstColConfig = new List<columnaconfig>();
                List<gestordashboard> lstDashboards = new List<gestordashboard>();
                List<consulta> lstDescartar = new List<consulta>();
                foreach (consulta c in lstConsultas)
                {
                    // The user-side lookup runs for every query before the type test, and a null
                    // Codusu is sent as 0.
                    consulta cUsuario = ServicioGestorConsultas.buscarConsultaUsuario(instancia, c.idconsulta, c.guidConsulta, c.Codusu ?? 0);
                    if (c.tipoconsulta == (int)Modelo.Gestor.InformeEnum.Guardada || c.tipoconsulta == (int)Modelo.Gestor.InformeEnum.Favoritos || c.tipoconsulta == (int)Modelo.Gestor.InformeEnum.LanzadorDashboard || cUsuario == null)
                    {
                        lstDescartar.Add(c);
                        continue;
                    }
                    lstFiltrosSalvados.AddRange(ServicioGestorConsultas.obtenerSalvas(instancia, c.idconsulta));
                    lstColConfig.AddRange(ServicioGestorConsultas.obtenerColumnaConfig(instancia, c.idconsulta));
                    lstDashboards.AddRange(ServicioGestorConsultas.ObtenerDashboardsConsulta(instancia, c.idconsulta));
                }
                // Discarded queries are removed only after the loop, since removing from
                // lstConsultas while enumerating it would throw InvalidOperationException.
                foreach (consulta cDescartar in lstDescartar)
                    lstConsultas.Remove(cDescartar);

                if (lstConsultas.Count + lstColConfig.Count + lstFiltrosSalvados.Count > 0)
                {
                    // The gestor code is stored on the element after it is built, so each element
                    // records which module it came from.
                    ElementoModulo ele = new ElementoModulo(lstConsultas, lstColConfig, lstFiltrosSalvados, lstDashboards);
                    ele.IdTipoGestor = tipoGestor;
                    lstElements.Add(ele);
                }
            }
            return lstElements;
        }

        /// <summary>
        /// Always returns exactly one element, holding the current user's filter settings for every
        /// non-discarded gestor code, even when the filter list is empty.
        /// </summary>
        private static List<IElementoConfiguracion> ObtenerFiltrosConfigUsu(string instancia)
        {
            List<IElementoConfiguracion> lstElements = new List<IElementoConfiguracion>();
            int[] lstCodigos = ObtenerTiposGestor().ToArray();
            List<filtroconfig> filtros = ServicioGestorConsultas.obtenerFiltrosConfigPorUsuarioYModulos(instancia, AppContext.AppContext.Codusu, lstCodigos);
            lstElements.Add(new ElementoFiltrosConfigUsu(AppContext.AppContext.Codusu, filtros));
            return lstElements;
        }        
    }
}
