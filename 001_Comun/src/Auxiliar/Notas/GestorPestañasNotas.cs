/*
 * Drives one static set of note tabs on an XtraTabControl: notes come from an entity, a string
 * array or a list of details, each visible note gets a tab page holding a pnlPestañaNotas panel,
 * and the texts are loaded into those panels. GestorPestañas must be set before any load, since
 * creating, finding and filling tabs all read it. CargarDatos passes through a re-entrancy guard
 * to CargarNotas, which stores Notas, creates missing tabs and fills them. CargarDetalles instead
 * keeps its own static state and labels and fills tabs itself. In write mode, leaving a panel
 * copies visible tab texts back into Notas.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Comun.AppContext;
using Comun.Pestañas;
using Controles;
using System.Data;
using Modelo.Contexto;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Notas;
using Modelo.Auxiliar.Extensiones;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Auxiliar.Notas
{
    public static class GestorPestañasNotas
    {
        #region ATRIBUTOS
        /// <summary>
        /// Prefix of tab page names; ComprobarIntegridad, CargarTextoNotas,
        /// AsignarDetallesAPestañas and MostrarOcultarTools all match or strip it.
        /// </summary>
        private const string C_NOMBRE_BASE_PESTAÑA = "tabNota";

        public static System.EventHandler NotasModificadas;

        /// <summary>
        /// Read from AppContext on every access, unlike the fields below.
        /// </summary>
        private static ContextoUsu contexto { get { return AppContext.AppContext.ContextoUsu; } }

        /// <summary>
        /// Static initializers run once, when the class is first used, so these fields keep what
        /// AppContext held at that moment and do not follow later changes.
        /// </summary>
        private static string _instancia = AppContext.AppContext.instancia;
        private static int _numEmpresa = AppContext.AppContext.numEmpresa;
        private static config _configuracion = AppContext.AppContext.configuracion;
        private static Operador _ope = AppContext.AppContext.operador;
        private static configgenerales _cgeneral = AppContext.AppContext.configgenerales;

        private static XtraTabControl _GestorPestañas;
        public static XtraTabControl GestorPestañas
        {
            get
            {
                return _GestorPestañas;
            }
            // Assignments made while a load is running are silently ignored, so the control cannot
            // be swapped under CrearPestañas or CargarTextoNotas.
            set
            {
                if (cargandoDatos) return;
                _GestorPestañas = value;
            }
        }

        /// <summary>
        /// Current notes in load order; CargarTextoNotas maps tab tabNotaN to index N-1, and
        /// GuardarNota writes panel text back into the visible entries.
        /// </summary>
        public static List<NotaMN> Notas { get; private set; }

        /// <summary>
        /// La clave será el nombre de la pestaña.
        /// </summary>
        public static Dictionary<string, XtraTabPage> pestañasNotasActuales { get; private set; }

        /// <summary>
        /// Read only when a tab is created: it sets the panel's ReadOnly flag and decides whether
        /// the saving Leave handler is attached, so changing it later does not affect existing
        /// tabs.
        /// </summary>
        public static bool ModoEscritura
        {
            get;
            set;
        }

        private static bool _MostrarBarraHerramientas = true;
        
        /// <summary>
        /// The toolbar is shown only when this and ModoEscritura are both true.
        /// </summary>
        [DefaultValue(true)]
        public static bool MostrarBarraHerramientas
        {
            get { return _MostrarBarraHerramientas; }
            set { _MostrarBarraHerramientas = value; }
        }

        public static bool GuardarComoTextoPlano{get;set;}

        #region ATRIBUTOS LEGACY SISTA EL GESTORNOTAS ES STATIC
        /// <summary>
        /// Set by CargarDetalles and read by TrasformarDetallesANotas and AsignarDetallesAPestañas;
        /// the values stay until the next CargarDetalles call.
        /// </summary>
        private static GestorContextoSinCache GestorContextoSinCache;
        private static List<gestordetalle> Detalles;
        private static ModulosControl Modulo;
        private static int IdGrupo;
        private static DataRow FilaActual;
        private static int IdConsultaActual;
        private static bool HabilitarHtml;
        #endregion

        #endregion

        #region MÉTODOS PÚBLICOS

        /// <summary>
        /// Takes the entity's type code (segexp and segcli through IActuacion, the others from
        /// their own fields; any other item leaves it empty), reloads Notas for the item, then
        /// applies the per-type visibility. Tabs are not rebuilt here.
        /// </summary>
        public static void AplicarSegundoNivel(TipoGestorPestaña tipo, object item, bool esModulo = false, config configuracion = null)
        {
            string tipoEntidad = string.Empty;
            //Obtener la instancia que controla las Pestañas de las Actuaciones
            if (item is Modelo.Entidades.segexp)    tipoEntidad = ((IActuacion)item).tipo;
            else if(item is segcli)                 tipoEntidad = ((IActuacion)item).tipo;
            else if (item is oporcli)               tipoEntidad = ((oporcli)item).tipo;
            else if (item is expedien)              tipoEntidad = ((expedien)item).tipo;
            else if (item is clientes)              tipoEntidad = ((clientes)item).tipofichero;

            Notas = Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, item);

            VisibilidadSegundoNivel(tipo, tipoEntidad, esModulo);
        }

        /// <summary>
        /// Expects Notas to be loaded. Only ACTUACION produces visibility rules, requested with
        /// each note key paired with an empty string; a returned key matching no note is skipped.
        /// Only the Visible flags change; tabs follow them on the next CrearPestañas.
        /// </summary>
        public static void VisibilidadSegundoNivel(TipoGestorPestaña tipo, string tipoEntidad, bool esModulo)
        {
            Dictionary<string, bool> visibilidades = new Dictionary<string, bool>();
            switch (tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    VisualizacionPestañasActuaciones cActu = VisualizacionPestañasActuaciones.GetInstance(contexto);
                    cActu.tipoEntidad = tipoEntidad; //Indicar el tipo de la entidad
                    visibilidades = cActu.VisibilidadSegundoNivel(Notas.Select(nota => new string[] { nota.Key, "" }).ToList(), esModulo);

                    break;
                case TipoGestorPestaña.basico:
                    break;
                default:
                    break;
            }

            foreach (string nomPestaña in visibilidades.Keys)
            {
                NotaMN pest = Notas.FirstOrDefault(x => x.Key == nomPestaña);
                if (pest != null)
                    pest.Visible = visibilidades[nomPestaña];
            }
        }

        /// <summary>
        /// Stores the flag in HabilitarHtml; the IFactura overload of CargarDatos also sets it,
        /// always to false.
        /// </summary>
        public static void setRtf(bool formato)
        {
            HabilitarHtml = formato;
        }

        /// <summary>
        /// The first string is always visible, the rest only if non-empty. For {"a", "", "c"} the
        /// notes are visible, hidden, visible and labelled Notas, Notas 2 and Notas 3. A null array
        /// passes a null list, which CargarNotas replaces with one empty Notas entry.
        /// </summary>
        public static void CargarDatos(string[] notas)
        {
            List<NotaMN> Notas = null;
            if (notas != null)
            {
                Notas = new List<NotaMN>();
                for (int i = 0; i < notas.Length; i++)
                {
                    bool visible = (i == 0 || !string.IsNullOrEmpty(notas[i]));
                    Notas.Add(new NotaMN(notas[i], visible, i != 0 ? "Notas " + (i + 1).ToString() : "Notas", 0));
                }
            }

            CargarDatos(Notas);
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, articulos articulo, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, articulo, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, contagastos factura, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, factura, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, IFactura factura, bool soloVisibilidad = false)
        {
            HabilitarHtml = false;
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, factura, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, clientes cliente, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, cliente, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, prevcobros prevcobro, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, prevcobro, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, actuaci predefinida, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, predefinida, soloVisibilidad));
        }

        /// <summary>
        /// Overloads are chosen at compile time, so an item typed as object always takes this route
        /// even if a dedicated overload exists for its runtime type.
        /// </summary>
        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, object item, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, item, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, clientesobligdetalles obligacion, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, obligacion, soloVisibilidad));
        }

        public static void CargarDatos(Modelo.Contexto.ContextoUsu contexto, proforma proforma, bool soloVisibilidad = false)
        {
            CargarDatos(Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, proforma, soloVisibilidad));
        }

        /// <summary>
        /// Re-entrancy guard: while true, nested CargarDatos(List) calls return at once and the
        /// GestorPestañas setter ignores assignments.
        /// </summary>
        private static bool cargandoDatos = false;
        public static void CargarDatos(List<NotaMN> Notas)
        {
            if (cargandoDatos) return;
            try
            {
                cargandoDatos = true;
                CargarNotas(Notas);
            }
            finally
            {
                // Reset in finally so a load that throws does not block every later load.
                cargandoDatos = false;
            }
        }
        
        /// <summary>
        /// Matches the page Name against the note's Tag; First throws InvalidOperationException
        /// when no page matches.
        /// </summary>
        private static XtraTabPage BuscarPagina(NotaMN notaPanel)
        {
            return GestorPestañas.TabPages.First(x => x.Name.ToString() == notaPanel.Tag);
        }

        #endregion

        #region MÉTODOS PRIVADOS

        /// <summary>
        /// Assumes the panel is the page's first control; hidden notes keep their stored text.
        /// </summary>
        private static void GuardarNota()
        {
            foreach (NotaMN il in Notas.Where(x => x.Visible))
            {
                il.Texto = ((pnlPestañaNotas)BuscarPagina(il).Controls[0]).getTextoNotas();
            }
        }

        /// <summary>
        /// Notas is replaced before tabs are built because CargarTextoNotas indexes into it.
        /// </summary>
        private static void CargarNotas(List<NotaMN> nuevas)
        {
            if (nuevas == null)
            {
                nuevas = new List<NotaMN> { new NotaMN(string.Empty, true, "Notas", 0) };
            }
            Notas = nuevas;
            GestionarPestañas();

            CargarTextoNotas();
        }

        #region Métodos pp del ME:STRUCTURA LA ESTRUCTURA DE ESTA CHUCHERÍA ES CRACK beee8D E:

        /// <summary>
        /// The static fields are assigned first because TrasformarDetallesANotas and
        /// AsignarDetallesAPestañas read them. An idConsultaActual of -1 makes each text come
        /// straight from the row's column instead of ObtenerDetalle. The notes built here go only
        /// to the tabs and do not replace Notas.
        /// </summary>
        public static void CargarDetalles(GestorContextoSinCache gestor, List<gestordetalle> detalles,
            ModulosControl modulo, int idGrupo, DataRow filaActual, int idConsultaActual)
        {
            GestorContextoSinCache = gestor;
            Detalles = detalles;
            Modulo = modulo;
            IdGrupo = idGrupo;
            FilaActual = filaActual;
            IdConsultaActual = idConsultaActual;
            GestionarPestañas(TrasformarDetallesANotas());
            AsignarDetallesAPestañas(AppContext.AppContext.instancia, idConsultaActual == -1);
        }

        /// <summary>
        /// One note per detail, in detail order, with visibility from the detail's
        /// campoVisualizacion and campo lower-cased.
        /// </summary>
        private static List<NotaMN> TrasformarDetallesANotas()
        {
            List<NotaMN> Notas = new List<NotaMN>();
            for (int i = 0; i < Detalles.Count(); i++)
                Notas.Add(new NotaMN(Detalles[i].texto, GestorContextoSinCache.ObtenerVisibilidad(Detalles[i].campoVisualizacion),
                    Detalles[i].campo.ToLower(), i));
            return Notas;
        }

        /// <summary>
        /// With no list, falls back to Notas; if that is also null nothing is created.
        /// </summary>
        private static void GestionarPestañas(List<NotaMN> lista = null)
        {
            if(lista == null)
            {
                if (Notas == null) return;
                lista = Notas;
            }
            CrearPestañas(lista);
        }

        /// <summary>
        /// Controla que en ningún momento existan dos pestañas con el mismo nombre
        /// </summary>
        private static void ComprobarIntegridad()
        {
            // Rebuilt from the control on every call, so pages added or removed elsewhere are
            // picked up. Names must contain tabNota and be shorter than 9 characters: tabNota1 to
            // tabNota9 qualify, tabNota10 does not. With duplicate names the first page wins.
            pestañasNotasActuales = new Dictionary<string, XtraTabPage>();
            List<XtraTabPage> paginasNotasEnPestañas = new List<XtraTabPage>(GestorPestañas.TabPages
                .Where(x => x.Name.Contains(C_NOMBRE_BASE_PESTAÑA) && x.Name.Count() < C_NOMBRE_BASE_PESTAÑA.Count() + 2));
            foreach(XtraTabPage pagActu in paginasNotasEnPestañas)
            {
                if (!pestañasNotasActuales.ContainsKey(pagActu.Name))
                    pestañasNotasActuales[pagActu.Name] = pagActu;
            }
        }

        /// <summary>
        /// Adds a page only for visible notes whose key has no page yet, named after the key;
        /// existing pages just take the note's label. A hidden note never removes a page already
        /// there.
        /// </summary>
        private static void CrearPestañas(List<NotaMN> lista)
        {
            ComprobarIntegridad();

            XtraTabPage pag;
            pnlPestañaNotas panel;
            foreach (NotaMN row in lista)
            {
                if (!row.Visible)
                {
                    continue;
                }
                else if (!pestañasNotasActuales.Keys.Contains(row.Key))
                {
                    pag = new XtraTabPage();
                    panel = new pnlPestañaNotas();
                    panel.Dock = DockStyle.Fill;
                    panel.MostrarBarraHerramientas = MostrarBarraHerramientas && ModoEscritura;
                    panel.ReadOnly = !ModoEscritura;
                    // Only writable panels save on losing focus, through txtDatos_Leave.
                    if (!panel.ReadOnly)
                        panel.LeaveFocus += new EventHandler(txtDatos_Leave);

                    pag.Name = row.Key;
                    pag.Text = row.Etiqueta;
                    pag.Size = new System.Drawing.Size(543, 0);
                    pag.PageVisible = true;
                    pag.Controls.Add(panel);
                    GestorPestañas.TabPages.Add(pag);

                    // Registered at once so a repeated key later in the same list relabels this
                    // page instead of adding a second one.
                    pestañasNotasActuales[row.Key] = pag;
                }
                else
                    pestañasNotasActuales[row.Key].Text = row.Etiqueta;
            }
        }

        /// <summary>
        /// Configured the same way as the panels built in CrearPestañas.
        /// </summary>
        private static RichHtmlEditor crearEditor()
        {
            RichHtmlEditor rtxt = new RichHtmlEditor();
            rtxt.Dock = DockStyle.Fill;
            rtxt.MostrarBarraHerramientas = MostrarBarraHerramientas && ModoEscritura;
            rtxt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            rtxt.ReadOnly = !ModoEscritura;
            if (!rtxt.ReadOnly)
                rtxt.Leave += new EventHandler(txtDatos_Leave);
            return rtxt;
        }

        /// <summary>
        /// Maps each tab to a note by the number after tabNota: tabNota3 gives index 2, tabNota0 is
        /// clamped to 0, and tabs past the end of Notas are left untouched. Text goes into the
        /// first pnlPestañaNotas on the page.
        /// </summary>
        private static void CargarTextoNotas()
        {
            foreach (string key in pestañasNotasActuales.Keys)
            {
                XtraTabPage pag = pestañasNotasActuales[key];
                int indiceNota = Convert.ToInt32(key.Replace(C_NOMBRE_BASE_PESTAÑA, string.Empty)) - 1;
                if (indiceNota < 0) indiceNota = 0;
                if (indiceNota >= Notas.Count) continue;
                
                pag.Text = Notas[indiceNota].Etiqueta;
                for (int j = 0; j < pag.Controls.Count; j++)
                {
                    if (pag.Controls[j] is pnlPestañaNotas)
                    {
                        ((pnlPestañaNotas)pag.Controls[j]).CargarDatos(Notas[indiceNota].Texto, false, true);
                        break;
                    }
                }
            }
        }

        private static void AsignarDetallesAPestañas(string instancia, bool obtenerDetalleDeFila)
        {
            for (int i = 0; i < Detalles.Count; i++)
            {
                // Keys "tabNota1", "tabNota2"… line up with Detalles by position. A detail with
                // no tab is skipped.
                string key = C_NOMBRE_BASE_PESTAÑA + (i + 1).ToString();
                XtraTabPage page;
                if (!pestañasNotasActuales.TryGetValue(key, out page)) continue;
                page.Text = Detalles[i].texto;

                // In these two modules notas1 to notas6 take the configured captions oporNotas to
                // oporNotas5; any other campo keeps the detail's texto.
                if (Modulo == ModulosControl.Oportunidades || Modulo == ModulosControl.AtencionCliente)
                {
                    switch (Detalles[i].campo)
                    {
                        case "notas1":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas;
                            break;
                        case "notas2":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas1;
                            break;
                        case "notas3":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas2; 
                            break;
                        case "notas4":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas3;
                            break;
                        case "notas5":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas4; 
                            break;
                        case "notas6":
                            page.Text = AppContext.AppContext.EtiquetasIni.oporNotas5; 
                            break;
                    }
                }
                else if (Extension.EsModulo(Modulo, ModulosControl.Historial, ModulosControl.TimeReport)
                    && FilaActual != null)
                {
                    // A row with iyear above 0 selects the actuation variant of the title. campo
                    // notas3 gives index 2, and a bare notas gives 0.
                    bool esConActu = FilaActual.getValor("iyear", 0) > 0;
                    string numNota = Detalles[i].campo.Replace("notas", "");
                    int numeroNota = string.IsNullOrEmpty(numNota) ? 0 : Convert.ToInt32(numNota) - 1;
                    page.Text = GestorNotas.ObtenerTituloNotaActuacion(AppContext.AppContext.instancia, numeroNota, esConActu);
                }
                else
                    page.Text = Detalles[i].nombre;

                // Without a current row every tab is loaded empty.
                string textoDetalle = string.Empty;
                if (FilaActual != null)
                {
                    if (obtenerDetalleDeFila)
                        textoDetalle = FilaActual[Detalles[i].campo].ToString();
                    else
                        textoDetalle = GestorContextoSinCache.ObtenerDetalle(IdGrupo, FilaActual, Detalles[i].campo, IdConsultaActual);
                }

                ((pnlPestañaNotas)pestañasNotasActuales[key].Controls[pestañasNotasActuales[key].Controls.Count - 1]).CargarDatos(textoDetalle, false, false);

                // The text is loaded into the page's last control. The page is added again unless
                // the control already holds exactly one page with this name.
                if (GestorPestañas.TabPages.Where(x => x.Name == page.Name).ToList().Count != 1)
                    GestorPestañas.TabPages.Add(page);
            }
        }

        /// <summary>
        /// Toggles the toolbar only on the first page whose name contains tabNota; First throws
        /// InvalidOperationException if there is none.
        /// </summary>
        public static void MostrarOcultarTools()
        {
            var pestaña = GestorPestañas.TabPages.First(x => x.Name.ToString().Contains(C_NOMBRE_BASE_PESTAÑA));
            foreach (Control cnl in pestaña.Controls)
            {
                if (cnl.GetType() == typeof(pnlPestañaNotas))
                    ((pnlPestañaNotas)cnl).MostrarBarraHerramientas = !((pnlPestañaNotas)cnl).MostrarBarraHerramientas;
            }
        }

        #endregion ¡CÓDIGO LEGACY!
        #endregion

        #region EVENTOS

        /// <summary>
        /// Attached only to writable panels, so read-only tabs never write back into Notas.
        /// </summary>
        private static void txtDatos_Leave(object sender, EventArgs e)
        {
            GuardarNota();
        }
        #endregion
    }
}
