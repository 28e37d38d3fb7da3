/*
 * Creates or edits one predefined action record (actuaci) in a dialog. On Load, Inicializar wires
 * the field events, fills the combos, applies configuration-driven visibility, and then either
 * sets defaults for a new record or copies the stored record into the fields. Accept runs
 * GuardarDatos. It checks the description, the Orden+description pair and the price, then writes
 * the fields and every tab panel's data back into the same actuaci instance and creates or updates
 * it through ServicioHistorial. The tab area starts hidden, and the link toggles it, growing or
 * shrinking the form by a fixed height. When opened for a specific list type, only the matching
 * tab is kept and the tab area is shown at once. The price box and the automatic options panel
 * push prices to each other through events.
 */
using Controles;
using Controles.IxraLix;
using Controles.PopUp;
using Comun.Historial.Pestañas;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Controles.MNCampo;
using Modelo.Conversores;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Configuracion;
using Comun.Auxiliar;
using Comun.Seleccion;
using Comun.Historial.CitaOnline;
using Comun.Pestañas;
using Modelo.Facturacion;

namespace Comun.Historial
{
    public partial class frmEditarActuacionPredefinida : LorreVik
    {
        /// <summary>
        /// Makes pnlPestañas move up by pnlFila4's height only once, the first time the tab area is
        /// shown while the tariff row is hidden; later toggles leave its position alone.
        /// </summary>
        bool mostrarPestañaPrimeraVez = true;
        /// <summary>
        /// Pixels added to the form height when the tab area is shown and removed when it is
        /// hidden; e.g. a 280-high form becomes 600, then 280 again.
        /// </summary>
        const int ALTO_PESTANAS = 320;

        /// <summary>
        /// These read through contexto, so the cast to ContextoCom must hold for whatever
        /// ContextoUsu is passed in, or the first access throws InvalidCastException.
        /// </summary>
        string instancia { get { return ((ContextoCom)contexto).instancia; } }
        int numEmpresa { get { return contexto.numEmpresa; } }
        Operador operador { get { return contexto.operador; } }
        config configuracion { get { return contexto.configuracion; } }

        ContextoUsu contexto;
        /// <summary>
        /// Link text while the tab area is hidden; the designer uses it as the initial text and
        /// MostrarOcultarPestanas restores it.
        /// </summary>
        private const string OP_AVANZADAS = "Opciones Avanzadas";
        /// <summary>
        /// The caller's own instance; GuardarDatos writes the form's values straight into it before
        /// saving, so after Accept the caller's object carries the edits.
        /// </summary>
        public actuaci predefinida;
        /// <summary>
        /// Any value other than Ninguna makes MostrasSoloCorreosAutomaticos keep only the matching
        /// tab and open the tab area on load.
        /// </summary>
        public Modelo.Servicios.ServicioHistorial.TipoListaActuaciones tipoListaActuaciones;
        /// <summary>
        /// Filled by CargarPestañasNotas; each entry's label, visibility and text drive one of the
        /// six note tabs.
        /// </summary>
        public List<Modelo.Notas.NotaMN> notas;
        /// <summary>
        /// Set only by the new-record constructor; it picks Nueva over CargarDatos on load, and
        /// create over update on save.
        /// </summary>
        bool esNueva;
        /// <summary>
        /// Starts false to match pnlPestañas being invisible in the designer; each call to
        /// MostrarOcultarPestanas flips it.
        /// </summary>
        bool mostrarPestanas;

        /// <summary>
        /// Constructor para cuando se tenga que crear una actuacion nueva
        /// </summary>
        public frmEditarActuacionPredefinida(ContextoUsu contexto, int tipoactu, int indice, int itabclase, Modelo.Servicios.ServicioHistorial.TipoListaActuaciones tipoListaActuaciones = Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Ninguna)
            : this(contexto, new actuaci { tipoactu = (short)tipoactu, indice = indice, itabClase = itabclase, emailenaltas = 1 }, tipoListaActuaciones)
        {
            // The chained constructor has already stored a fresh actuaci with the given type,
            // index and class and emailenaltas 1; this flag is set afterwards so that Load calls
            // Nueva.
            esNueva = true;
        }

        /// <summary>
        /// Only stores the arguments; nothing is loaded until Load, where Inicializar reads
        /// configuration and operador through contexto.
        /// </summary>
        public frmEditarActuacionPredefinida(ContextoUsu contexto, actuaci predefinida, Modelo.Servicios.ServicioHistorial.TipoListaActuaciones tipoListaActuaciones = Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Ninguna)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.predefinida = predefinida;
            this.tipoListaActuaciones = tipoListaActuaciones;
        }

        /// <summary>
        /// Order matters: the combo items from InicializarCampos must exist before Nueva or
        /// CargarDatos selects indexes, and tabs are removed by OpcionesVisualizacion before note
        /// tabs are filled and before MostrasSoloCorreosAutomaticos rebuilds the tab list.
        /// </summary>
        void Inicializar()
        {
            InicializarCampos();
            OpcionesVisualizacion();

            Size = new System.Drawing.Size(880, 280);
            txtUsuario.inicializar(instancia, numEmpresa);
            txtPrecio.Leave += txtPrecio_Leave;
            // Both double-click and key presses on the tariff text go to txtTarifa_event, which
            // decides whether to clear the value or open the tariff picker.
            txtTarifa.CampoTexto.DoubleClick += new System.EventHandler(txtTarifa_event);
            txtTarifa.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtTarifa_event);

            pnlRecordatorios.Inicializar(instancia, numEmpresa, configuracion, operador, null, true);
            solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa, operador, configuracion);

            // The aula list is loaded under the same configuration flag that makes pnlAula visible
            // in OpcionesVisualizacion.
            if ((configuracion.bvercalendario ?? 0) == 1)
                frmEditarActuacion.CargarAulas(instancia, txtAula.CampoCombo);

            // Without this flag the plazo combo stays empty, and Nueva and CargarDatos skip their
            // default selection because Items.Count is 0.
            if ((configuracion.vertipoplazoseg ?? 0) == 1)
                CargarTiposPlazo();

            if ((configuracion.vertipoactuseg ?? 0) == 1)
                CargarTiposActuacion();

            frmEditarActuacion.CargarComboColor(instancia, cmbColor.CampoColor);
            cmbColor.CampoColor.SelectedValue = Colores.DelphiIntColorToColor(null, false, true);
            //Si cargó los 48 colores no seleciona automáticamente ninguno
            if (cmbColor.CampoColor.Items.Count > 0 && cmbColor.CampoColor.SelectedIndex == -1)
                cmbColor.CampoColor.SelectedIndex = 0;

            // The window title and the data source differ; everything after this block runs for
            // both new and existing records.
            if (esNueva)
            {
                Text = "Nueva Actuación Predefinida";
                Nueva();
            }
            else
            {
                Text = "Editar Actuación Predefinida";
                CargarDatos();
            }
            // Runs for new records too, so the note tabs get their labels and visibility even
            // before the record exists.
            CargarPestañasNotas(predefinida);
            pnlOpcionesAutomaticas.CargarDatos(contexto, predefinida);

            txtPrecio.Text = Convert.ToString(predefinida.importe) ?? "0";
            // The price box shows only when origenimporte is 0;
            // pnlOpcionesAutomaticas_CambioComboPrecio later toggles the same panel when its combo
            // changes.
            if (predefinida.origenimporte == 0)
            {
                pnlPrecio.Visible = true;
            }
            else
            {
                pnlPrecio.Visible = false;
            }

            pnlInformesAutomaticos.Inicializar(instancia, numEmpresa, configuracion, operador);
            pnlInformesAutomaticos.CargarDatos(predefinida);
            pnlCostes.Inicializar(instancia, numEmpresa, configuracion, operador, true);

            // Runs after every tab has been loaded, so the single tab it keeps already holds data;
            // for Ninguna it returns and the tab area stays hidden.
            MostrasSoloCorreosAutomaticos();

            // The label text comes from a stored label entry, with "Usuario" as the fallback; a
            // right-click on it offers renaming.
            lblUsuario.Text = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(
                instancia, "CodPerso", "cliUsuario")?.valor ?? "Usuario";
            lblUsuario.Click += labelUsuario_Click;
        }

        private void CargarPestañasNotas(actuaci predefinida)
        {
            notas = Modelo.Notas.GestorNotas.obtenerNotasMN(contexto, predefinida);
            GenerarTabs();
        }

        /// <summary>
        /// Maps note index i to designer names: i=0 gives "1".Replace("1","") = "" and so
        /// "tabNotas" with panel "pnlPestañaNotas1"; i=1 gives "tabNotas2" and "pnlPestañaNotas2".
        /// Each entry must match one of the six tabs, or tab comes back null.
        /// </summary>
        private void GenerarTabs()
        {
            for (int i = 0; i < notas.Count; i++)
            {
                var tab = tabPestañas.TabPages.Where(t => t.Name == "tabNotas" + (i + 1).ToString().Replace("1", "")).FirstOrDefault();
                tab.Text = notas[i].Etiqueta;
                tab.PageVisible = notas[i].Visible;
                var pnlNotas = (pnlPestañaNotas)tab.Controls["pnlPestañaNotas" + (i + 1)];
                pnlNotas.CargarDatos(notas[i].Texto);
            }

            // After the visibility changes, the selection is reset to the first page in the
            // collection.
            if (tabPestañas.TabPages.Count > 0)
                tabPestañas.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// All six panels are written to notas..notas6 in fixed order, whether or not their tabs
        /// are visible.
        /// </summary>
        void GuardarPestañasNotas()
        {
            predefinida.notas = pnlPestañaNotas1.getTextoNotas();
            predefinida.notas2 = pnlPestañaNotas2.getTextoNotas();
            predefinida.notas3 = pnlPestañaNotas3.getTextoNotas();
            predefinida.notas4 = pnlPestañaNotas4.getTextoNotas();
            predefinida.notas5 = pnlPestañaNotas5.getTextoNotas();
            predefinida.notas6 = pnlPestañaNotas6.getTextoNotas();
        }

        void InicializarCampos()
        {
            // The designer creates txtEmergente disabled; this handler enables it only while the
            // Aviso check is on.
            chkAviso.CampoCheck.CheckedChanged += new EventHandler(chkAviso_CheckedChanged);
            // The hh:mm:ss mask is read back as TotalSeconds into tiempo and tiempoprevisto, so
            // 01:30:00 is stored as 5400.
            txtTiempo.CampoTiempo.Mask = txtTiempoPrevisto.CampoTiempo.Mask = "00:00:00";
            txtEmergente.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            #region Items
            // The selected position in this list is saved as indexal and restored by index, so
            // inserting or reordering items changes the meaning of stored values.
            txtEmergente.CampoCombo.Items.AddRange(new object[] { "0 minutos",
            "5 minutos",
            "10 minutos",
            "15 minutos",
            "30 minutos",
            "45 minutos",
            "1 hora",
            "2 horas",
            "3 horas",
            "4 horas",
            "5 horas",
            "6 horas",
            "7 horas",
            "8 horas",
            "9 horas",
            "10 horas",
            "11 horas",
            "0.5 días",
            "1 día",
            "2 días",
            "3 días",
            "4 días",
            "5 días",
            "6 días",
            "1 semana",
            "2 semanas",
            "3 semanas",
            "4 semanas"});
            #endregion
        }

        private void CargarTiposPlazo()
        {
            // Fixed three-item list; its text, not its index, is saved as tipoplazoseg.
            cboTipoPlazo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTipoPlazo.CampoCombo.Items.AddRange(new object[] { "Actuación", "Señalamiento", "Vencimiento" });
        }

        private void CargarTiposActuacion()
        {
            if (txtTipoActuacion == null)
                return;

            string nombreVariable;

            // The file code comes from Tag, or else from the digits in the control name.
            // "txtTipoActuacion" has no digits, so without a Tag the code is 0 and the general
            // ListaTiposActuacion table is used.
            if (txtTipoActuacion.Tag == null)
                nombreVariable = System.Text.RegularExpressions.Regex.Replace(txtTipoActuacion.Name, "[^\\d]", "");
            else
                nombreVariable = txtTipoActuacion.Tag.ToString();

            int codigoFicheroPortal = !string.IsNullOrEmpty(nombreVariable) ? Convert.ToInt16(nombreVariable) : 0;

            string aliastabla;
            if (codigoFicheroPortal == 0)
                aliastabla = Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.ListaTiposActuacion);
            else
                aliastabla = Parametr.ObtenerNombreDeFicheroHistorial(codigoFicheroPortal);

            List<string> nuevasOpciones = new List<string>();

            // The extra option is offered only for the general table and only when VerDorneTec is
            // on.
            if (codigoFicheroPortal == 0 && configuracion?.VerDorneTec == true)
                nuevasOpciones.Add("Cobro a Contrario");

            MNComboBoxEditable.crearComboBoxEditable(instancia, txtTipoActuacion, aliastabla, null, nuevasOpciones);
        }

        /// <summary>
        /// Each panel is shown or hidden from a configuration or operador flag; the docked rows
        /// close the gaps left by hidden panels.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            pnlReferencia.Visible = (configuracion.verrefseg ?? 0) == 1;
            pnlTiempoPrevisto.Visible = (configuracion.bvertiempoprevisto ?? 0) == 1;
            pnlTR.Visible = configuracion.bVerTimeReport;
            pnlWeb.Visible = operador.publicacionWeb == 1;
            pnlFacturar.Visible = (configuracion.verfacturacionseg ?? 0) == 1;
            pnlTipoActuacion.Visible = (configuracion.vertipoactuseg ?? 0) == 1;
            pnlAula.Visible = (configuracion.bvercalendario ?? 0) == 1;

            // Without tariff management the tariff row is hidden, the link moves up by its height,
            // pnlDatos and the form shrink, and the min and max sizes are locked so the user
            // cannot resize.
            if (!configuracion.MostrarGestionTarifas)
            {
                pnlFila4.Visible = false;
                lklblOpcionesAvanzadas.Location = new System.Drawing.Point(lklblOpcionesAvanzadas.Location.X, lklblOpcionesAvanzadas.Location.Y - pnlFila4.Height);
                pnlDatos.Height -= pnlFila4.Height;
                this.Height = this.Height - pnlFila4.Height;
                Size size = new System.Drawing.Size(this.Width, this.Height - pnlFila4.Height);
                Size = size;
                MaximumSize = MinimumSize = size;
            }

            txtAula.Etiqueta = EtiquetasIni.EtiqAula(false);

            // Ocultamos la pestaña de conceptos si no está el seguimiento activado
            if (configuracion.bversegclider == false && tabPestañas.TabPages.Contains(tabConceptos))
            {
                tabPestañas.TabPages.Remove(tabConceptos);
            }

            // Costes is shown only when its tab flag is 1 and Time Report is off.
            tabCostes.PageVisible = (configuracion.bverpestanacostes ?? 0) == 1 && configuracion.bVerTimeReport == false;

            pnlTipoPlazo.Visible = (configuracion.vertipoplazoseg ?? 0) == 1;

            ConfigurarVisualizacionValoracionesServicio();

            tabAdjuntos.PageVisible = configuracion.VerAdjuntosActuPredef;

            // The online reservation tab is always hidden here, whatever the configuration.
            tabReservaOnlinePredef.PageVisible = false;
        }

        /// <summary>
        /// Verifica si la configuración y el operador permiten visualizar la pestaña de Valoraciones del Servicio en esta actuación
        /// </summary>
        private void ConfigurarVisualizacionValoracionesServicio()
        {
            // The page is removed from the collection rather than hidden, so it is absent from
            // GenerarTabs' lookup; MostrasSoloCorreosAutomaticos can still add it back for the
            // Valoraciones list type.
            if (!configuracion.VerValoracionesServicio(operador))
            {
                tabPestañas.TabPages.Remove(tabValoraciones);
            }
        }

        /// <summary>
        /// A new record has no codigo yet, so conceptos and attachments are loaded with -1. The
        /// attachments stay in memory until GuardarDatos writes them after the record is created.
        /// </summary>
        void Nueva()
        {
            txtOrden.Text = "0";
            txtEmergente.CampoCombo.SelectedIndex = 0;
            txtTiempo.CampoTiempo.TotalSeconds = 0;
            txtTiempoPrevisto.CampoTiempo.TotalSeconds = 0;
            if (cboTipoPlazo.CampoCombo.Items.Count > 0) cboTipoPlazo.CampoCombo.SelectedIndex = 0;
            txtTipoActuacion.Text = "Actuación";
            pnlPestañaConceptos.esEditarActuacion = true;
            pnlPestañaConceptos.CargarDatos(contexto, -1);
            pnlPestañaDocumentacion.CargarDatosListaAdjuntosEnMemoria(contexto, -1, true);
        }

        /// <summary>
        /// Nullable short flags become checks only when equal to 1, except TR, which is on for any
        /// value above 0 (GuardarDatos stores 1 or 2).
        /// </summary>
        void CargarDatos()
        {
            txtOrden.Text = predefinida.Orden;
            txtReferencia.Text = predefinida.Referencia;
            txtActuacion.Text = predefinida.descripcion;

            txtTiempo.CampoTiempo.TotalSeconds = predefinida.tiempo;
            txtTiempoPrevisto.CampoTiempo.TotalSeconds = predefinida.tiempoprevisto;

            chkAviso.Valor = (predefinida.alarma ?? 0) == 1;
            txtEmergente.CampoCombo.SelectedIndex = predefinida.indexal ?? 0;
            txtUsuario.Usuario = predefinida.codsubusu ?? 0;
            chkPrioridad.Valor = (predefinida.alertas ?? 0) == 1;
            chkAgenda.Valor = (predefinida.agenda ?? 0) == 1;
            chkTR.Valor = (predefinida.tipoHistoTR ?? 0) > 0;
            chkFacturar.Valor = (predefinida.actufacturada ?? 0) == 1;
            chkWeb.Valor = (predefinida.publicar ?? 0) == 1;
            // With no stored color, the combo keeps the selection made in Inicializar.
            if (predefinida.backcolor != null)
                cmbColor.Valor = Convert.ToInt32(predefinida.backcolor.Value);

            txtTipoActuacion.Text = predefinida.tipo;
            txtAula.Text = predefinida.aula;
            cboTipoPlazo.Text = predefinida.tipoplazoseg;

            if (configuracion.MostrarGestionTarifas && predefinida.idTarifa != null)
            {
                txtTarifa.CampoTexto.ValorInterno = predefinida.idTarifa;
                var tarifa = Modelo.Factorias.Servicios.ServicioHistorial.BuscarTarifa(((ContextoCom)contexto).instancia, contexto.numEmpresa, (int)predefinida.idTarifa);
                txtTarifa.CampoTexto.Text = tarifa?.nombre;
            }

            // If the stored tipoplazoseg text is not one of the three items, the selection falls
            // back to the first item.
            if (cboTipoPlazo.CampoCombo.SelectedIndex == -1 && cboTipoPlazo.CampoCombo.Items.Count > 0) cboTipoPlazo.CampoCombo.SelectedIndex = 0;

            pnlRecordatorios.CargarDatos(predefinida);
            pnlPestañaConceptos.CargarDatos(contexto, predefinida.codigo);
            pnlPestañaDocumentacion.CargarDatos(contexto, predefinida.codigo, Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef);

            solicitudValoracionesActuacionCliente.cargarDatosDesdeActuacion(predefinida);
            pnlCostes.CargarDatos(predefinida);
        }

        /// <summary>
        /// The old indice, Orden and descripcion are captured before the fields are copied, because
        /// the update call needs the stored key. The duplicate lookup runs only for new records or
        /// when the key changed; e.g. editing "10"/"Visita" to "20"/"Visita" checks whether
        /// "20"/"Visita" exists under the same indice.
        /// </summary>
        bool GuardarDatos()
        {
            int indice = predefinida.indice;
            string Orden = predefinida.Orden;
            string descripcion = predefinida.descripcion;

            if (string.IsNullOrEmpty(txtActuacion.Text))
            {
                MessageBox.Show("No se puede dejar la descripción de la actuación en blanco.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if ((esNueva || Orden != txtOrden.Text || descripcion != txtActuacion.Text) &&
               Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, indice, txtOrden.Text, txtActuacion.Text) != null)
            {
                MessageBox.Show("Ya existe una actuación con el mismo Orden y la misma Descripción", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The price box shows the amount in currency format ("12,50 €") once left, so only its
            // number is parsed.
            decimal importe = 0;
            if (!string.IsNullOrEmpty(txtPrecio.Text) && !decimal.TryParse(txtPrecio.Text.extraerNumero(), out importe))
            {
                MessageBox.Show("El precio introducido no es válido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            predefinida.Orden = txtOrden.Text;
            predefinida.descripcion = txtActuacion.Text;
            predefinida.tiempo = txtTiempo.CampoTiempo.TotalSeconds;
            predefinida.tiempoprevisto = txtTiempoPrevisto.CampoTiempo.TotalSeconds;
            predefinida.alarma = (short)((bool)chkAviso.Valor ? 1 : 0);
            predefinida.indexal = txtEmergente.CampoCombo.SelectedIndex;
            predefinida.codsubusu = txtUsuario.Usuario;
            predefinida.alertas = (short)((bool)chkPrioridad.Valor ? 1 : 0);
            predefinida.agenda = (short)((bool)chkAgenda.Valor ? 1 : 0);
            predefinida.actufacturada = (short)((bool)chkFacturar.Valor ? 1 : 0);
            predefinida.publicar = (short)((bool)chkWeb.Valor ? 1 : 0);
            predefinida.Referencia = txtReferencia.Text;
            // When the tariff row is hidden, txtTarifa.Visible reads false because its parent is
            // hidden, so idTarifa is cleared.
            predefinida.idTarifa = (txtTarifa.Visible == false) ? (int?)null : (int?)txtTarifa.CampoTexto.ValorInterno;
            // An empty price leaves the previous importe; non-numeric text was rejected above.
            if(!string.IsNullOrEmpty(txtPrecio.Text))
                predefinida.importe= importe;

            // With no color selected the stored backcolor is cleared rather than kept.
            if (cmbColor.CampoColor.SelectedIndex != -1)
                predefinida.backcolor = (decimal)(int)cmbColor.Valor;
            else
                predefinida.backcolor = null;

            // A blank type is saved as "Actuación", the same default Nueva shows.
            predefinida.tipo = !Cadenas.strVacio(txtTipoActuacion.Text) ? txtTipoActuacion.Text : "Actuación";
            predefinida.aula = txtAula.Text;
            predefinida.tipoplazoseg = cboTipoPlazo.Text;

            // This must follow the tipo assignment above: tipoHistoTR is 2 when that tipo counts
            // as a TR expense description and 1 otherwise, and it is cleared when TR is unchecked.
            if ((bool)this.chkTR.Valor == true)
                predefinida.tipoHistoTR = (short)(IActuacion.EsDescripcionGastoTR(predefinida.tipo) ? 2 : 1);
            else
                predefinida.tipoHistoTR = null;

            // The panels write their parts into predefinida before the create or update call, so
            // the persisted record includes them.
            GuardarPestañasNotas();
            pnlRecordatorios.GuardarDatos(predefinida);
            solicitudValoracionesActuacionCliente.pasarDatosAActuacion(predefinida);
            pnlOpcionesAutomaticas.GuardarDatos(predefinida);
            // Informes are written twice, with false before persisting and with true after the
            // create or update call.
            pnlInformesAutomaticos.GuardarDatos(predefinida, false);
            pnlCostes.GuardarDatos(predefinida);

            if (esNueva)
            {
                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionPredefinida(instancia, numEmpresa, predefinida);
                // Attachments held in memory since Nueva are written only after the create call,
                // against predefinida.codigo.
                pnlPestañaDocumentacion.grabarAdjuntosEnMemoria(predefinida.codigo, -1, new DateTime().Date, -1, null, false, true);
            }
            else
            {
                // The old indice, Orden and descripcion locate the stored row, even when the user
                // changed Orden or descripcion.
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionPredefinida(instancia, numEmpresa, indice, Orden, descripcion, predefinida);
            }

            // Conceptos are saved for both new and existing records, after the record itself.
            pnlPestañaConceptos.grabarConceptosActuaci(predefinida.codigo);
            pnlInformesAutomaticos.GuardarDatos(predefinida, true);
            return true;
        }

        private void MostrasSoloCorreosAutomaticos()
        {
            // Ninguna keeps the full tab set and leaves the tab area hidden.
            if (tipoListaActuaciones == Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Ninguna) return;

            //************************************** QUITAR TODAS LAS PESTAÑAS **************************************
            tabPestañas.TabPages.Clear();

            // Exactly one page is added for the four handled list types. Any other value leaves
            // the collection empty, yet the tab area is still opened below.
            switch (tipoListaActuaciones)
            {
                case Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.CorreosAutomaticos:
                    tabPestañas.TabPages.Add(tabRecordatorios);
                    break;
                case Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Informes:
                    tabPestañas.TabPages.Add(tabInformes);
                    break;
                case Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.OpcionesAutomaticas:
                    tabPestañas.TabPages.Add(tabOpcionesAutomaticas);
                    break;
                case Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Valoraciones:
                    tabPestañas.TabPages.Add(tabValoraciones);
                    break;
            }
            // This is the first toggle, so it flips the hidden state to shown and enlarges the
            // form.
            MostrarOcultarPestanas();
        }

        /// <summary>
        /// Flips the tab area, updates the link text, and resizes the form by ±ALTO_PESTANAS with
        /// min and max locked to the same size, so the user can never drag it.
        /// </summary>
        private void MostrarOcultarPestanas()
        {

            mostrarPestanas = !mostrarPestanas;
            pnlPestañas.Visible = mostrarPestanas;
            var factor = mostrarPestanas ? 1 : -1;
            lklblOpcionesAvanzadas.Text = mostrarPestanas ? "Ocultar Opciones Avanzadas" : OP_AVANZADAS;

            Size size = Size;
            Size = MaximumSize = MinimumSize = new System.Drawing.Size(size.Width, size.Height + factor * ALTO_PESTANAS);

            // Checked on every toggle, but the flag limits the shift to one time; the tab area
            // then keeps its raised position.
            if (!pnlFila4.Visible && mostrarPestañaPrimeraVez)
            {
                pnlPestañas.Location = new System.Drawing.Point(pnlPestañas.Location.X, pnlPestañas.Location.Y - pnlFila4.Height);
                mostrarPestañaPrimeraVez = false;
            }
        }

        private void labelUsuario_Click(object sender, EventArgs e)
        {
            // A mouse Click arrives with MouseEventArgs, which the cast relies on; only the right
            // button opens the rename menu.
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                ContextMenu ctxMenu = new ContextMenu();
                ctxMenu.MenuItems.Add(new MenuItem("Modificar Etiqueta", modificarEtiquetaUsuarioClick));
                ctxMenu.Show((Control)sender, ((MouseEventArgs)e).Location);
            }
        }

        /// <summary>
        /// The old label value, or "Usuario" if none is stored, is the key for updating the user
        /// labels and the Excel labels; the visible settings are refreshed and the label shows the
        /// new text.
        /// </summary>
        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {
            var etiqueta = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario");
            frmCambiarLabel frm = new frmCambiarLabel(etiqueta?.valor ?? "Usuario");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string valorAntiguo = etiqueta?.valor ?? "Usuario";
                Modelo.Factorias.Servicios.ServicioEtiquetasIni.actualizarEtiquetasUsuarios(instancia, valorAntiguo, frm.Texto);
                Modelo.Factorias.Servicios.ServicioComun.actualizarEtiexcelCompletoUsuarios(instancia, valorAntiguo, frm.Texto);
                Modelo.Configuracion.Visualizacion.actualizarEtiquetasUsuario(instancia);
                lblUsuario.Text = frm.Texto;
                
            }
        }

        /// <summary>
        /// All setup happens on Load rather than in the constructors, so the designer controls
        /// exist and contexto is set.
        /// </summary>
        private void frmEditarActuacionPredefinida_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only after a successful save; any validation message keeps
            // it open with the user's input intact.
            if (GuardarDatos())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the CancelButton,
        /// so Escape closes the dialog the same way.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void chkAviso_CheckedChanged(object sender, EventArgs e)
        {
            txtEmergente.Enabled = (bool)chkAviso.Valor;
        }

        private void lklblOpcionesAvanzadas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MostrarOcultarPestanas();
        }

        /// <summary>
        /// sender is a List&lt;object&gt; holding the panel's combo at 0 and its price text box at
        /// 1. Index 0 of the combo shows the price box and copies that text into it; any other
        /// index hides the box.
        /// </summary>
        private void pnlOpcionesAutomaticas_CambioComboPrecio(object sender, EventArgs e)
        {
            var parametros = new List<object>();
            parametros = (List<object>)sender;
            var comboBox = (ComboBox)parametros[0];
            var textBox = (TextBox)parametros[1];

            if (comboBox.SelectedIndex == 0)
            {
                pnlPrecio.Visible = true;
                txtPrecio.Text = textBox.Text;
            }
            else
            {
                pnlPrecio.Visible = false;
            }
        }

        /// <summary>
        /// Keeps txtPrecio mirroring the automatic options panel's price text.
        /// </summary>
        private void pnlOpcionesAutomaticas_CambioTextPrecio(object sender, EventArgs e)
        {
            var texto = (TextBox)sender;
            txtPrecio.Text = texto.Text;
        }

        private void txtPrecio_Leave(object sender,EventArgs e)
        {
            decimal precio;
            if(!string.IsNullOrEmpty(txtPrecio.Text) && decimal.TryParse(txtPrecio.Text.extraerNumero(), out precio))
            {
                // Leaving the price pushes it into the automatic options, sets autoimporte to 1,
                // and reloads that panel; an empty or non-numeric text changes nothing.
                pnlOpcionesAutomaticas.Precio = precio;
                pnlOpcionesAutomaticas.autoimporte = 1;
                pnlOpcionesAutomaticas.CargarDatos(contexto, predefinida);
            }
        }

        /// <summary>
        /// Backspace clears both the id and the text. A printable key or a double-click opens the
        /// tariff picker, and other control keys are ignored. Cancelling the picker, or a null
        /// selection, leaves the current tariff unchanged.
        /// </summary>
        private void txtTarifa_event(object sender, EventArgs e)
        {
            Comun.Facturas.Forms.frmTarifas frmTarifasSeleccion = null;

            if (!(sender is MNTextEdit)) return;
            MNTextEdit textEdit = (MNTextEdit)sender;

            if (e.GetType() == typeof(System.Windows.Forms.KeyPressEventArgs))
            {
                KeyPressEventArgs kpArgs = (KeyPressEventArgs)e;
                if (kpArgs.KeyChar == (char)(int)System.Windows.Forms.Keys.Back)
                {
                    textEdit.ValorInterno = null;
                    textEdit.Text = "";
                    return;
                }
                else if (!char.IsControl(kpArgs.KeyChar))
                {
                    frmTarifasSeleccion = new Comun.Facturas.Forms.frmTarifas(contexto,false);
                }
                else
                {
                    return; // solo navegación
                }
            }
            else
            {
                frmTarifasSeleccion = new Comun.Facturas.Forms.frmTarifas(contexto,false);
            }

            if (frmTarifasSeleccion.ShowDialog(this) == DialogResult.OK)
            {
                if (frmTarifasSeleccion.IdTarifaSeleccionada != null)
                {
                    textEdit.ValorInterno = frmTarifasSeleccion.IdTarifaSeleccionada;
                    textEdit.Text = frmTarifasSeleccion.NombreTarifaSeleccionada;
                }
            }
        }

        /// <summary>
        /// Changing the user asks the automatic options panel to recompute its price for that user.
        /// </summary>
        private void txtUsuario_UsuarioCambiado(object sender, EventArgs e)
        {
            pnlOpcionesAutomaticas.ActualizarPrecioImporte(txtUsuario.Usuario);
        }
    }
}
