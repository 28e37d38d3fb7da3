/*
 * Keeps a user's grouped-history queries (tipoconsulta 1002) in the consulta table in step with
 * the operator's visible history tabs. GenerarConsultas groups the tabs by description and looks
 * for an existing query for each group. For each missing one, CargarPestana picks the grouping
 * kind and order, and GenerarConsulta fills the embedded SQL template and runs it. Afterwards,
 * queries for tabs that are no longer active are deleted. The tab list, the existing queries and
 * the grouped dictionary are each loaded once per instance and then reused. The mail-tab flag and
 * the running tab order are also shared across calls on the same instance.
 */
using Comun.AppContext;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioGestorConsultas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Comun.Gestor.Auxiliar
{
    public class VisualizacionAgrupadaHisto
    {
        private const string PLANTILLA_SQL = "Comun.Gestor.Auxiliar.0.sql"; //ruta recurso embebido (_NO TOCAR_)
        public const string HISTORIAL_LLAMADA = "Llamadas";
        public const string HISTORIAL_CORREO = "Correos";
        public const string BVER_TIPO_CORREO = "bvertipocorreo";
        public const string BVERCORREO = "bvercorreo";
        public const string BVER_TIPO_LLAMADA = "bverllamadas";
        public const string COLUMNA_TIENE_CORREO = "tienecorreo";
        public const string TIPO_CORREO_ENVIADO = "correo enviado";
        public const string TIPO_CORREO_RECIBIDO = "correo recibido";
        public const string TIPO_LLAMADA_EMITIDA = "llamada emitida";
        public const string TIPO_LLAMADA_RECIBIDA = "llamada recibida";

        /// <summary>
        /// Static and false here, so no tipobd clause is ever appended and CargarPestana passes
        /// null type lists. When true, GetFiltroTipo throws if the list is null.
        /// </summary>
        private static bool filtrarTipoBD = false;

        public enum TVisualizacionAgrupada
        {
            [Description("")]
            opcionAdicional = -1,
            [Description("Tipo Actuacion")]
            TipoActuacion = 0,
            [Description("Tipo Plazo")]
            TipoPlazo = 1,
        }

        /// <summary>
        /// Each placeholder is this pattern filled with a name; for example, MACRO_CODUSU yields
        /// "[MACRO_CODUSU]", which ObtenerFicheroSQL's text must contain for the Replace calls to
        /// have any effect.
        /// </summary>
        private const string MACRO = "[MACRO_{0}]";
        private static string MACRO_DESCRIPCION { get { return string.Format(MACRO, "DESC"); } }
        private static string MACRO_FILTRO_TIPO { get { return string.Format(MACRO, "FILTRO_TIPO"); } }
        private static string MACRO_TIPOCONSULTA { get { return string.Format(MACRO, "ENUM_TIPO"); } }
        private static string MACRO_CODUSU { get { return string.Format(MACRO, "CODUSU"); } }
        private static string MACRO_GUID { get { return string.Format(MACRO, "GUID"); } }
        private static string MACRO_CAMPO { get { return string.Format(MACRO, "CAMPO"); } }
        private static string MACRO_ORDEN { get { return string.Format(MACRO, "ORDEN"); } }
        private const string TEXTO_TIPO_ACT = "Tipo Actuacion";
        private const string TEXTO_TIPO_PLZ = "Tipo Plazo";
        /// <summary>
        /// Prefix added to tipoactu tab descriptions in ListaPestanasAgrupadasPorNombre and
        /// stripped again in GetFiltroTipo, so both places must keep using the same TipoPlazo
        /// description.
        /// </summary>
        private string PREFIJO_TIPO_PLAZO = string.Format("{0} ", TVisualizacionAgrupada.TipoPlazo.ToDescription());

        private string _instancia { get { return Comun.AppContext.AppContext.instancia; } }
        private int _numEmpresa { get { return Comun.AppContext.AppContext.numEmpresa; } }
        private Modelo.Entidades.Operador _operador { get { return Comun.AppContext.AppContext.operador; } }
        /// <summary>
        /// A negative Codusu is clamped to 0 before it is used in the generated SQL and the delete
        /// statement.
        /// </summary>
        private int _codUsu { get { return (Comun.AppContext.AppContext.Codusu >= 0) ? Comun.AppContext.AppContext.Codusu : 0; } }
        private config _configuracion { get { return Comun.AppContext.AppContext.configuracion; } }

        /// <summary>
        /// Set once a mail query has been generated, so that bvercorreo and bvertipocorreo together
        /// produce only one "Correos" query per instance.
        /// </summary>
        private bool pestanaCorreoCreada = false;
        private int ordenPestanaActual = 2; // Las pestanas de tipo Anotacion y Actuacion siempre tienen lo mismo (0 y 1 respectivamente)

        /// <summary>
        /// These flags depend only on the raw descriptions in PestanasVisibles, so they stay valid
        /// even after the grouped dictionary prefixes tipoactu descriptions.
        /// </summary>
        private bool AgruparCorreos { get { return PestanasVisibles.Any(x => x.descripcion == BVER_TIPO_CORREO); } }
        private bool ConCorreoAsociado { get { return PestanasVisibles.Any(x => x.descripcion == BVERCORREO); } }
        private bool AgruparLlamada { get { return PestanasVisibles.Any(x => x.descripcion == BVER_TIPO_LLAMADA); } }

        private List<consulta> _consultas = null;
        /// <summary>
        /// Loaded once and never refreshed, so queries created later by GenerarConsulta are not
        /// visible here during the same instance's lifetime.
        /// </summary>
        private List<consulta> Consultas
        {
            get
            {
                if (_consultas == null)
                    _consultas = svcGestor.ObtenerConsultasHistoAgrupado(_instancia, _codUsu);
                return _consultas;
            }
        }
        private List<pestanasvisibleshistorial> _pestanasVisibles = null;
        private List<pestanasvisibleshistorial> PestanasVisibles
        {
            get
            {
                if (_pestanasVisibles == null)
                    _pestanasVisibles = svcHistorial.ObtenerPestanasvisibleshistorialOperadorPorTipos(_instancia, _operador?.CodOpe ?? 0, null);
                return _pestanasVisibles;
            }
        }
        private Dictionary<string, List<pestanasvisibleshistorial>> _listaPestanasAgrupadasPorNombre = null;
        /// <summary>
        /// Built once: it rewrites descriptions in the cached PestanasVisibles list, then groups by
        /// description, so tabs with the same description share one entry and one query.
        /// </summary>
        private Dictionary<string, List<pestanasvisibleshistorial>> ListaPestanasAgrupadasPorNombre
        {
            get
            {
                if (_listaPestanasAgrupadasPorNombre == null)
                {
                    // This mutates the cached tab objects themselves. A tipoactu tab "Vencimiento"
                    // becomes the TipoPlazo description plus " Vencimiento", which keeps it apart
                    // from a tipo tab with the same name.
                    PestanasVisibles.ForEach(x => x.descripcion = (x.campo == "tipoactu") ? $"{TVisualizacionAgrupada.TipoPlazo.ToDescription()} {x.descripcion}" : x.descripcion);
                    _listaPestanasAgrupadasPorNombre = PestanasVisibles
                                                        .GroupBy(x => x.descripcion)
                                                        .ToDictionary(x => x.First().descripcion, x => x.ToList());

                    if (AgruparCorreos)
                    {
                        // When mail is grouped by type, the plain bvercorreo entry is dropped in
                        // favour of bvertipocorreo, and the individual sent/received mail tabs are
                        // removed because the grouped query covers them.
                        if (_listaPestanasAgrupadasPorNombre.ContainsKey(BVERCORREO) && _listaPestanasAgrupadasPorNombre.ContainsKey(BVER_TIPO_CORREO))
                            _listaPestanasAgrupadasPorNombre.Remove(BVERCORREO);

                        eliminarPestana(_listaPestanasAgrupadasPorNombre, TIPO_CORREO_ENVIADO);
                        eliminarPestana(_listaPestanasAgrupadasPorNombre, TIPO_CORREO_RECIBIDO);
                    }

                    if (AgruparLlamada)
                    {
                        eliminarPestana(_listaPestanasAgrupadasPorNombre, TIPO_LLAMADA_EMITIDA);
                        eliminarPestana(_listaPestanasAgrupadasPorNombre, TIPO_LLAMADA_RECIBIDA);
                    }
                }
                return _listaPestanasAgrupadasPorNombre;
            }
        }

        private void eliminarPestana(Dictionary<string, List<pestanasvisibleshistorial>> dicPestanas, string etiqueta)
        {
            var primerPestana = dicPestanas
                                    .FirstOrDefault(x => x.Key.ToLower().Equals(etiqueta.ToLower()));

            // FirstOrDefault on a dictionary returns a default pair whose Key is null when nothing
            // matches, so an absent label leaves the dictionary untouched.
            if (!string.IsNullOrWhiteSpace(primerPestana.Key))
                dicPestanas.Remove(primerPestana.Key);
        }

        /// <summary>
        /// Mail tabs are fixed at order 2 and the call tab at 3. Other tabs are shifted past
        /// whichever of those exist. For example, with both groupings active and ordenPestanaActual
        /// at 2, the first ordinary tab gets 2+1+1 = 4, and each tab loaded by CargarPestana raises
        /// the base by 1.
        /// </summary>
        private int GetOrdenPestana(pestanasvisibleshistorial pestana)
        {
            if (pestana.descripcion == VisualizacionAgrupadaHisto.BVERCORREO || pestana.descripcion == VisualizacionAgrupadaHisto.BVER_TIPO_CORREO)
                return 2;
            else if (pestana.descripcion == VisualizacionAgrupadaHisto.BVER_TIPO_LLAMADA)
                return 3;
            else
                return (ordenPestanaActual + ((AgruparCorreos) ? 1 : 0) + ((AgruparLlamada) ? 1 : 0));
        }

        private ServicioHistorial svcHistorial { get { return Modelo.Factorias.Servicios.ServicioHistorial; } }
        private ServicioGestorConsultas svcGestor { get { return Modelo.Factorias.Servicios.ServicioGestorConsultas; } }

        /// <summary>
        /// Reads the whole embedded template into a buffer sized to the stream length and decodes
        /// it with the system default encoding; it is re-read for every query generated.
        /// </summary>
        private string ObtenerFicheroSQL()
        {
            var _assembly = Assembly.GetExecutingAssembly();
            //selecciona el recurso embebido en el ensamblado
            string plantilla;
            using (var _stream = _assembly.GetManifestResourceStream(PLANTILLA_SQL))
            {
                //obtiene bytes del recurso
                int _tamLectura = Convert.ToInt32(_stream.Length);
                byte[] _bytCodigoSql = new byte[_tamLectura];
                _stream.Read(_bytCodigoSql, 0, _tamLectura);
                //devuelve recurso en string
                plantilla = Encoding.Default.GetString(_bytCodigoSql);
            }
            return plantilla;
        }

        /// <summary>
        /// Does nothing for a blank description, or when GetFiltroTipo returns no filter (an
        /// individual mail or call type that is already grouped). Otherwise it inserts one query
        /// row through the template.
        /// </summary>
        private void GenerarConsulta(string descripcion, TVisualizacionAgrupada tipoAgrupacion, int orden, List<int?> tiposBD)
        {
            if(string.IsNullOrWhiteSpace(descripcion))
                return;
            
            var filtro = GetFiltroTipo(tipoAgrupacion, descripcion, tiposBD);
            if(string.IsNullOrWhiteSpace(filtro))
                return;

            string desc = descripcion;
            string tipo = (tipoAgrupacion == TVisualizacionAgrupada.TipoPlazo) ? "TipoPlazo" : "TipoActuacion";

            // The extra-option tabs are stored under the fixed names "Correos" and "Llamadas",
            // which are the names GenerarConsultas and EliminarConsultas look for.
            if(tipoAgrupacion == TVisualizacionAgrupada.opcionAdicional)
            {
                if(descripcion == BVERCORREO || descripcion == BVER_TIPO_CORREO)
                {
                    if (pestanaCorreoCreada) return;
                    desc = HISTORIAL_CORREO;
                }
                else if (descripcion == BVER_TIPO_LLAMADA)
                    desc = HISTORIAL_LLAMADA;
            }

            // Each query gets a fresh GUID. The description has its apostrophes doubled, and
            // MACRO_CAMPO receives "TipoActuacion" for every grouping except TipoPlazo, including
            // the extra options.
            var sql = ObtenerFicheroSQL()
                .Replace(MACRO_CODUSU, $"{_codUsu}")
                .Replace(MACRO_TIPOCONSULTA, "1002")
                .Replace(MACRO_FILTRO_TIPO, filtro)
                .Replace(MACRO_DESCRIPCION, desc.Replace("'", "''"))
                .Replace(MACRO_GUID, Guid.NewGuid().ToString())
                .Replace(MACRO_CAMPO, tipo)
                .Replace(MACRO_ORDEN, $"{orden}");

            svcGestor.modificarDatos(_instancia, true, -1, sql);

            // The flag is set only after modificarDatos returns, so a failed insert allows a later
            // mail tab to try again.
            if (descripcion == BVERCORREO || descripcion == BVER_TIPO_CORREO)
                pestanaCorreoCreada = true;
        }

        /// <summary>
        /// With todas = true, every grouped query of the user is deleted. Otherwise, queries whose
        /// nombre is not a current tab key are deleted, with "Correos" and "Llamadas" kept when
        /// those groups are active. If the dictionary is empty, the NOT IN clause is skipped and
        /// everything is deleted.
        /// </summary>
        private void EliminarConsultas(bool todas = true)
        {
            var sql = $"DELETE FROM consulta WHERE tipoconsulta = 1002 AND codusu = {_codUsu} and idtipogestor = 1 ";
            if (!todas && ListaPestanasAgrupadasPorNombre.Count > 0)
            {
                List<string> pestanasActivas = ListaPestanasAgrupadasPorNombre.Keys.ToList();
                if(AgruparCorreos || ConCorreoAsociado)
                    pestanasActivas.Add(HISTORIAL_CORREO);

                if (AgruparLlamada)
                    pestanasActivas.Add(HISTORIAL_LLAMADA);

                // Apostrophes are doubled in each name, and the names are joined as 'a','b' inside
                // the NOT IN list.
                var pestanas = string.Join("','", pestanasActivas.Select(x => x.Replace("'", "''")));
                sql += $"AND nombre NOT IN('{pestanas}')";
            }

            svcGestor.modificarDatos(_instancia, true, -1, sql);
        }

        /// <summary>
        /// Builds the WHERE fragment for one tab. A blank description throws, while a grouped
        /// individual mail or call type returns null so the caller skips it.
        /// </summary>
        private string GetFiltroTipo(TVisualizacionAgrupada tipo, string desc = null, List<int?> tiposBD = null)
        {
            if (string.IsNullOrWhiteSpace(desc) || (filtrarTipoBD && tiposBD == null))
                throw new Exception("Control de Historial: No se ha podido generar el filtro de la consulta para la visualización agrupada");

            string filtro = "";
            if (tipo != TVisualizacionAgrupada.opcionAdicional)
            {
                desc = desc.ToLower();
                if((AgruparCorreos && (desc == TIPO_CORREO_ENVIADO || desc == TIPO_CORREO_RECIBIDO)) ||
                   (AgruparLlamada && (desc == TIPO_LLAMADA_EMITIDA || desc == TIPO_LLAMADA_RECIBIDA)))
                    return null;

                // Example: "Tipo Plazo Vencimiento" as a TipoPlazo tab is lowercased, the
                // lowercased prefix is removed by its length, and the result is "tipoactu like
                // ''vencimiento''".
                if (tipo == TVisualizacionAgrupada.TipoPlazo && desc.StartsWith(PREFIJO_TIPO_PLAZO.ToLower()))
                    desc = desc.Substring(PREFIJO_TIPO_PLAZO.Length);
                // The filter text carries doubled quotes, and apostrophes in the description are
                // quadrupled, one escaping level deeper than the description macro receives.
                filtro = $"{((tipo == TVisualizacionAgrupada.TipoActuacion) ? "tipo" : "tipoactu" )} like ''{desc.Replace("'", "''''")}''";
            }
            else
            {
                // Both mail options map to the same sent-or-received filter. Any other extra
                // option leaves the filter empty, which makes GenerarConsulta skip it.
                if (desc == BVER_TIPO_CORREO || desc == BVERCORREO)
                {
                    var filtroCorreos = $"(tipo like ''%{TIPO_CORREO_ENVIADO}%'' or tipo like ''%{TIPO_CORREO_RECIBIDO}%'')";
                    filtro += filtroCorreos;
                }
                else if (desc == BVER_TIPO_LLAMADA)
                    filtro += $"(tipo like ''%{TIPO_LLAMADA_EMITIDA}%'' or tipo like ''%{TIPO_LLAMADA_RECIBIDA}%'')";
            }
            
            if(filtrarTipoBD) 
            {
                // Null and negative type values are ignored; the remaining values are joined with
                // commas into an IN list.
                var filtroBD = string.Join(",", tiposBD.Where(x => x != null && x > -1).ToList());
                filtro += $" AND tipobd in ({filtroBD})";
            }

            return filtro;
        }

        /// <summary>
        /// Uses the first tab of the group as representative; a name missing from the dictionary
        /// returns without changing the order counter.
        /// </summary>
        private void CargarPestana(string nombre)
        {
            if (!ListaPestanasAgrupadasPorNombre.ContainsKey(nombre)) return;
            List<int?> TiposBD = null;

            var pestana = (ListaPestanasAgrupadasPorNombre[nombre].First());
            if (filtrarTipoBD) ListaPestanasAgrupadasPorNombre[nombre].ForEach(x => TiposBD.Add(x.tipobd));
            else TiposBD = null;

            // campo "tipo" maps to TipoActuacion and "tipoactu" to TipoPlazo, compared
            // case-insensitively; anything else is treated as an extra option such as the mail or
            // call groups.
            TVisualizacionAgrupada tipoAgrupacion = (pestana.campo.ToLower() == "tipo") ? TVisualizacionAgrupada.TipoActuacion : ((pestana.campo.ToLower() == "tipoactu") ? TVisualizacionAgrupada.TipoPlazo : TVisualizacionAgrupada.opcionAdicional);

            GenerarConsulta(pestana.descripcion, tipoAgrupacion, GetOrdenPestana(pestana), TiposBD);
            // Incremented after every loaded tab, including mail and call tabs, so later ordinary
            // tabs move further along.
            ordenPestanaActual++;
        }

        /// <summary>
        /// Static builder for the "Opciones de Visualización" submenu: two items whose Click events
        /// are wired to the given callbacks, with no instance state involved.
        /// </summary>
        public static ToolStripMenuItem ObtenerMenuConfiguracion(Action<object, EventArgs> onVisualizacionUnica, Action<object, EventArgs> onVisualizacionAgrupada)
        {
            //  mnuOpcVisualizacion  //
            ToolStripMenuItem menu = new ToolStripMenuItem();
            //  mnuVisualizacionUnica  //
            ToolStripMenuItem opcUnica = new ToolStripMenuItem();
            //  mnuVisualizacionAgrupada  //
            ToolStripMenuItem opcAgrupada = new ToolStripMenuItem();

            // mnuOpcVisualizacion
            menu.DropDownItems.AddRange(new ToolStripItem[]{opcUnica, opcAgrupada});
            menu.Name = "mnuOpcVisualizacion";
            menu.Size = new System.Drawing.Size(220, 22);
            menu.Text = "Opciones de Visualización";

            // mnuVisualizacionUnica
            opcUnica.Name = "mnuVisualizacionUnica";
            opcUnica.Size = new System.Drawing.Size(293, 22);
            opcUnica.Text = "Historial en una sola pestaña";
            // The Action is adapted to EventHandler through its Invoke method group, so the
            // callback receives the menu item and the event args unchanged.
            opcUnica.Click += new EventHandler(onVisualizacionUnica.Invoke);

            // mnuVisualizacionAgrupada
            opcAgrupada.Name = "mnuVisualizacionAgrupada";
            opcAgrupada.Size = new System.Drawing.Size(293, 22);
            opcAgrupada.Text = "Historial agrupado por Tipo de Actuación";
            opcAgrupada.Click += new EventHandler(onVisualizacionAgrupada.Invoke);

            return menu;
        }

        /// <summary>
        /// The whole process is wrapped so that any failure is only logged as a warning and never
        /// reaches the caller.
        /// </summary>
        public void GenerarConsultas()
        {
            try
            {
                List<pestanasvisibleshistorial> consultasCreadas = new List<pestanasvisibleshistorial>();
                // Only operators with the grouped-history option set to 1 get queries; for
                // everyone else, all existing grouped queries are removed.
                if ((_operador.bpestanaagrupadahist ?? 0) == 1)
                {
                    if (ListaPestanasAgrupadasPorNombre.Count == 0)
                        return;

                    List<pestanasvisibleshistorial> pestanas = ListaPestanasAgrupadasPorNombre.Values.Select(x => x.First()).ToList();
                    foreach (var pestana in pestanas)
                    {
                        try
                        {
                            // A tab counts as present if a query has its description as its name,
                            // or the "Correos"/"Llamadas" name for the mail and call options. Only
                            // missing tabs are created.
                            var consultaPresente = Consultas.Any(x => x.nombre == pestana.descripcion || (x.nombre == HISTORIAL_CORREO && (pestana.descripcion == BVERCORREO || pestana.descripcion == BVER_TIPO_CORREO)) || (x.nombre == HISTORIAL_LLAMADA && pestana.descripcion == BVER_TIPO_LLAMADA));
                            if (!consultaPresente)
                            {
                                CargarPestana(pestana.descripcion);
                                consultasCreadas.Add(pestana);
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.RecordWarning($"Error al cargar pestaña {pestana.descripcion} de Visualización Agrupada: {e.ToString()}");
                        }
                    }

                    // Runs after creation, so the queries inserted above are already named after
                    // active tabs and survive the cleanup.
                    EliminarConsultas(false);

                    // Only when something was created are the user's query orders adjusted, using
                    // the number of grouped tabs.
                    if (consultasCreadas.Count > 0)
                        svcGestor.incrementarOrdenConsultasUsuVistaAgrupada(_instancia, _codUsu, ListaPestanasAgrupadasPorNombre.Count);
                }
                else
                    EliminarConsultas(true);
            }
            catch (Exception e)
            {
                LogManager.RecordWarning($"Error al cargar pestañas de Visualización Agrupada: {e.ToString()}");
            }
        }
    }
}
