/*
 * Edits a single bono: a positive id loads an existing bono, and otherwise a new bono row is
 * created in the database at once and deleted again if the user cancels. The constructor wires the
 * general-data panel and the tab panels, then hides tabs according to configuration. Load fills
 * the panels from the bono entity and links panel events to each other. Aceptar copies panel
 * values back into the same entity and saves through the bono services. A predefined bono, chosen
 * from a picker or found by reference, overwrites the entity's fields and replaces its authorized
 * actions.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Data;
using Comun.Auxiliar;
using Modelo.Servicios.ServicioBonos;
using Comun.Bonos.Formularios;
using Modelo.Contexto;
using Comun.Historial;
using Controles;

namespace Comun.Bonos
{
    public partial class frmEditarBono : Controles.IxraLix.LorreVik
    {

        /// <summary>
        /// Service calls take this value, which is read by casting the shared context to
        /// ContextoCom, so the context passed in must be of that type.
        /// </summary>
        string instancia
        {
            get
            {
                return ((ContextoCom)contexto).instancia;
            }
        }

        int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }

        Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }

        /// <summary>
        /// Feature flags read here decide which tabs are removed, whether sessions are recalculated
        /// on save, and whether the users tab exists.
        /// </summary>
        config configuracion
        {
            get
            {
                return contexto.configuracion;
            }
        }

        ContextoUsu contexto;
        /// <summary>
        /// Shared entity: panels read from it in CargarDatos, write into it in GuardarDatos, and
        /// predefined templates overwrite its fields.
        /// </summary>
        bonos bono = null;

        int idbono;
        int icodcli;
        /// <summary>
        /// Set only when the constructor creates the bono; it decides tab removal, the user link on
        /// save, counter advance and deletion on cancel.
        /// </summary>
        bool NuevaAlta = false;
        /// <summary>
        /// Snapshot of NumBono taken at each CargarDatos; the bono counter advances on save only
        /// while the number still equals it.
        /// </summary>
        int? numBonoContador = null;
        /// <summary>
        /// Total at open time, used on save to detect whether the amount changed.
        /// </summary>
        decimal fimporteini = 0;

        /// <summary>
        /// Table key under which the custom notes-tab labels are read and written.
        /// </summary>
        const string C_CONF_TABNOTAS_TABLA = "bonos";

        /// <summary>
        /// Either idbono must be positive or icodcli must be zero or more, since the code after the
        /// branches uses bono.id.
        /// </summary>
        public frmEditarBono(ContextoUsu contexto, int idbono = -1, int icodcli = -1)
        {

            this.contexto = contexto;
            this.icodcli = icodcli;
            
            if (idbono > 0)
            {
                this.bono = Servicios.ServicioBonos.buscarBonoCliente(this.instancia, numEmpresa, idbono);
                this.idbono = idbono;
                if (bono.total.HasValue) this.fimporteini = bono.total.Value;
            }
            else if (icodcli > -1)
            {
                NuevaAlta = true;
                // The proposed number comes from the "NumBono" counter; the counter itself is only
                // advanced when the bono is saved.
                configcontadores configDocumentos = Servicios.ServicioConfigContadores.buscarConfigcontadores(this.instancia, numEmpresa, "NumBono");
                this.bono = new bonos();
                this.bono.icodcliClientes = icodcli;
                this.bono.FechaAlta = DateTime.Now;
                this.bono.NumBono = configDocumentos.valor;
                this.bono.TipoBono = (int)ServicioBonos.TipoBono.ConSesiones;
                this.bono.estado = ServicioBonos.EstadoBono.Iniciado.ToString();
                // The row is inserted before the form is shown so that panels and child records
                // can use a real id; Cancelar removes it.
                this.bono.id = Servicios.ServicioBonos.crearBonoCliente(this.instancia, numEmpresa, this.bono);
                this.idbono = this.bono.id;
            }

            // Runs after bono is set, because the panel initialisation below needs bono.id.
            InitializeComponent();

            this.pnlDatosGeneralesBonos.BonoSeleccionado += this.BonoSeleccionado;
            // The two delegates let the general panel ask the form for a predefined bono: one
            // opens the picker, the other looks one up by the reference typed in the field.
            this.pnlDatosGeneralesBonos.Inicializar(instancia, numEmpresa, this.bono.id, NuevaAlta, delegate (object sender, EventArgs e)
            {
                cargarBonoPredefinido();
            }, delegate (object sender, EventArgs e)
            {
                cargarBonoPredefinidoRef(sender, e);
            }, configuracion);

            // When the users tab changes, the general panel reloads its user data.
            pnlPestañaUsuarios.inicializar(instancia, numEmpresa, bono.id, configuracion, delegate (object sender, EventArgs e1)
            {
                pnlDatosGeneralesBonos.cargarDatosUsuario();
            });

            // Must follow InitializeComponent, since it removes designer-created tab pages.
            cargarConfiguracion();

            pnlActuacionesAutorizadas.inicializar(contexto, this.bono);
            pnlActuaciones.Inicializar(contexto);
        }

        /// <summary>
        /// Runs at Load and again whenever a predefined bono is applied, so everything here must
        /// tolerate repeats.
        /// </summary>
        void CargarDatos()
        {
            this.pnlDatosGeneralesBonos.CargarDatos(this.bono);
            CargarDatosNotas();
            EventosPestañaNotas();
            numBonoContador = bono.NumBono;
        }

        void CargarDatosNotas()
        {
            pnlPestañaNotas1.CargarDatos(bono.notas, false, false);
            pnlPestañaNotas2.CargarDatos(bono.notas2, false, false);
            pnlPestañaNotas3.CargarDatos(bono.notas3, false, false);
            pnlPestañaNotas4.CargarDatos(bono.notas4, false, false);
            pnlPestañaNotas5.CargarDatos(bono.notas5, false, false);
            pnlPestañaNotas6.CargarDatos(bono.notas6, false, false);
        }

        /// <summary>
        /// The panel writes into bono before validation, so an empty description leaves the entity
        /// changed but unsaved and the form open, because DialogResult stays unset.
        /// </summary>
        private void GuardarDatos()
        {
            this.pnlDatosGeneralesBonos.GuardarDatos(this.bono);

            if (string.IsNullOrEmpty(this.bono.Descripcion))
            {
                MessageBox.Show("La descripción no puede quedar vacía", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                GuardarDatosNotas();

                // A new bono is linked to the user chosen in the general panel; a code of 0 means
                // none was chosen.
                if (esNuevoBono())
                {
                    int codUsuarioBono = pnlDatosGeneralesBonos.obtenerCodigoUsuario();
                    if (codUsuarioBono != 0) Servicios.ServicioBonos.altaUsuarioBono(this.instancia, this.numEmpresa, this.bono.id, codUsuarioBono);
                }

                Servicios.ServicioBonos.actualizarBonos(this.instancia, numEmpresa, this.bono);
                Servicios.ServicioBonos.actualizarComision(this.instancia, numEmpresa, this.bono.id);

                // Sessions are recalculated only when the feature flag is on, the bono is session
                // based, and it has authorized units.
                if (configuracion.bveractuautobonofinal && this.bono.TipoBono == (int)ServicioBonos.TipoBono.ConSesiones && Servicios.ServicioBonos.tieneUnidadesBonosAutorizados(this.instancia, numEmpresa, this.bono.id))
                    Servicios.ServicioBonos.actualizarSesiones(this.instancia, numEmpresa, this.bono.id);

                // Example: counter value 120 proposed NumBono 120; if it is still 120 the counter
                // becomes 121, but if the user typed 500 the counter is left alone.
                if (esNuevoBono() && numBonoContador == this.bono.NumBono)
                    Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(this.instancia, numEmpresa, "NumBono", this.bono.NumBono + 1);

                // Warns only for an existing bono whose total changed and that has prior payments
                // whose sum differs, all compared at 2 decimals; e.g. 100.00 changed to 120.00
                // with payments of 100.00 shows the message, with payments of 120.00 it does not.
                if (!esNuevoBono() && Math.Round(fimporteini, 2) != Math.Round(bono.total ?? 0, 2) && Servicios.ServicioBonos.BonoConPrevcobros(instancia, numEmpresa, bono.id) && Math.Round(bono.total ?? 0, 2) != Math.Round(Servicios.ServicioBonos.BonoGetTotalPrevcobros(instancia, numEmpresa, bono.id), 2))
                    MessageBox.Show("El importe del bono no coincide con el importe de los cobros asociados. Revisa los cobros.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Setting DialogResult closes the modal form; Aceptar has no DialogResult of its
                // own in the designer.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        void GuardarDatosNotas()
        {
            bono.notas = pnlPestañaNotas1.getTextoNotas();
            bono.notas2 = pnlPestañaNotas2.getTextoNotas();
            bono.notas3 = pnlPestañaNotas3.getTextoNotas();
            bono.notas4 = pnlPestañaNotas4.getTextoNotas();
            bono.notas5 = pnlPestañaNotas5.getTextoNotas();
            bono.notas6 = pnlPestañaNotas6.getTextoNotas();
        }       

        /// <summary>
        /// Removing before adding keeps one subscription per panel even though CargarDatos runs
        /// several times.
        /// </summary>
        void EventosPestañaNotas()
        {
            pnlPestañaNotas1.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas1.Maximizar += new EventHandler(MaximizarNota);
            pnlPestañaNotas2.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas2.Maximizar += new EventHandler(MaximizarNota);
            pnlPestañaNotas3.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas3.Maximizar += new EventHandler(MaximizarNota);
            pnlPestañaNotas4.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas4.Maximizar += new EventHandler(MaximizarNota);
            pnlPestañaNotas5.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas5.Maximizar += new EventHandler(MaximizarNota);
            pnlPestañaNotas6.Maximizar -= new EventHandler(MaximizarNota); pnlPestañaNotas6.Maximizar += new EventHandler(MaximizarNota);
        }

        /// <summary>
        /// The edited text goes back into the panel only; it reaches the bono when
        /// GuardarDatosNotas runs on save.
        /// </summary>
        void MaximizarNota(object sender, EventArgs e)
        {
            Comun.Pestañas.pnlPestañaNotas pnl = ((Comun.Pestañas.pnlPestañaNotas)sender);
            NotaMaximizada nota = new NotaMaximizada(new string[] { pnl.getTextoNotas() }, pnl.ReadOnly, this.Text, true, false);
            if (nota.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pnl.CargarDatos(nota.getTxtNota(), false, false);
            }
        }

        bool esNuevoBono()
        {
            return NuevaAlta;
        }

        /// <summary>
        /// Opens the picker without discontinued templates; notes are reloaded on OK even if no
        /// valid id was returned.
        /// </summary>
        void cargarBonoPredefinido()
        {
            frmBonosPredefinidos frmBonoPredef = new frmBonosPredefinidos(contexto, true);
            frmBonoPredef.MostrarDescatalogados = false;
            frmBonoPredef.ShowDialog();
            if (frmBonoPredef.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                int id = frmBonoPredef.obtenerBonoSeleccionado();
                if (id > 0) cargarBonoPredefinido(id);
                CargarDatosNotas();
            }
        }

        void cargarBonoPredefinido(int idbonopredef)
        {
            bonopredef bonoPredef = Servicios.ServicioBonos.obtenerBonoPredefinido(instancia, numEmpresa, idbonopredef);
            cubrirBonoPredefinido(bonoPredef);
            cubrirActuacionesAutorizadas(bonoPredef);

            // Other tabs load lazily on page change, so the authorized-actions tab is refreshed
            // here only if it is already showing.
            if (tabPrincipal.SelectedTabPage == this.tabActuAutorizadas)
            {
                this.pnlActuacionesAutorizadas.inicializar(contexto, this.bono);
                this.pnlActuacionesAutorizadas.cargarDatos(false);
            }
        }

        /// <summary>
        /// A null template leaves the bono untouched; otherwise price, units, notes and commission
        /// are copied and the panels reloaded.
        /// </summary>
        void cubrirBonoPredefinido(bonopredef bonoPredef)
        {
            if (bonoPredef != null)
            {
                this.bono.idBonosPredef = bonoPredef.id;
                this.bono.TipoBono = bonoPredef.TipoBono;
                this.bono.Descripcion = bonoPredef.Descripcion;
                this.bono.Importe = bonoPredef.Importe;
                this.bono.duracion = bonoPredef.duracion;
                this.bono.unidades = bonoPredef.unidades;
                this.bono.saldo = bonoPredef.saldo;
                this.bono.descuento = bonoPredef.descuento;
                this.bono.total = bonoPredef.total;
                this.bono.recargable = bonoPredef.recargable;
                this.bono.notas = bonoPredef.notas;
                this.bono.notas2 = bonoPredef.notas2;
                this.bono.notas3 = bonoPredef.notas3;
                this.bono.notas4 = bonoPredef.notas4;
                this.bono.notas5 = bonoPredef.notas5;
                this.bono.notas6 = bonoPredef.notas6;
                this.bono.comision = bonoPredef.comision;

                CargarDatos();
            }
        }

        /// <summary>
        /// Existing authorized actions of this bono are deleted first, so applying a template
        /// replaces them rather than adding to them.
        /// </summary>
        void cubrirActuacionesAutorizadas(bonopredef bonoPredef)
        {
            Servicios.ServicioBonos.eliminarActuacionesAutorizada(this.instancia, numEmpresa, this.idbono);
            DataTable dt = Servicios.ServicioBonos.obtenerActuaAutorizadasBonoPredefinidos(this.instancia, numEmpresa, bonoPredef.id);
            if (dt.Rows.Count > 0)
            {
                // For a new bono the chosen user is linked here as well as in GuardarDatos.
                if (esNuevoBono())
                {
                    int codUsuarioBono = pnlDatosGeneralesBonos.obtenerCodigoUsuario();
                    if (codUsuarioBono != 0) Servicios.ServicioBonos.altaUsuarioBono(this.instancia, this.numEmpresa, this.bono.id, codUsuarioBono);
                }
                
                foreach (DataRow dr in dt.Rows)
                {
                    int codact = Convert.ToInt32(dr["codigo"]);
                    // A DBNull units column is stored as null.
                    int? unidades = (dr["unidades"] is DBNull) ? (int?)null : Convert.ToInt32(dr["unidades"]);

                    Servicios.ServicioBonos.guardarActuacionesAutorizadas(this.instancia, numEmpresa, this.idbono, codact, unidades);
                }
            }
        }

        public int obtenerIdBono()
        {
            return this.bono.id;
        }

        /// <summary>
        /// Each panel loads its data only when its page is selected; the recharges panel is
        /// initialised again on every selection.
        /// </summary>
        void cargarTabs(DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == this.tabActuaciones)
            {
                this.pnlActuaciones.cargarDatosHistorialBonos(contexto, idbono);
            }
            else if (e.Page == this.tabRecargas)
            {
                this.pnlRecargas.inicializar(this.instancia, this.numEmpresa, this.idbono);
                this.pnlRecargas.cargarDatos();
            }
            else if (e.Page == this.tabActuAutorizadas)
            {
                this.pnlActuacionesAutorizadas.cargarDatos(false);
            }
            else if (e.Page == this.tabUsuarios)
            {
                this.pnlPestañaUsuarios.cargarDatos(false);
            }
        }

        void cargarConfiguracion()
        {
            // A new bono has no history or recharges yet, so those two tabs are removed for it
            // whatever the configuration.
            if (esNuevoBono() || !configuracion.bverbonoscompartidos) tabPrincipal.TabPages.Remove(this.tabActuaciones);
            if (esNuevoBono() || !bono.recargable) tabPrincipal.TabPages.Remove(this.tabRecargas);

            if (!configuracion.bveractuautobonofinal) tabPrincipal.TabPages.Remove(this.tabActuAutorizadas);

            if (!configuracion.bverbonosnotas1) tabPrincipal.TabPages.Remove(this.tabNotas1);
            if (!configuracion.bverbonosnotas2) tabPrincipal.TabPages.Remove(this.tabNotas2);
            if (!configuracion.bverbonosnotas3) tabPrincipal.TabPages.Remove(this.tabNotas3);
            if (!configuracion.bverbonosnotas4) tabPrincipal.TabPages.Remove(this.tabNotas4);
            if (!configuracion.bverbonosnotas5) tabPrincipal.TabPages.Remove(this.tabNotas5);
            if (!configuracion.bverbonosnotas6) tabPrincipal.TabPages.Remove(this.tabNotas6);
            if (!configuracion.bverPestanaUsuarioBono) tabPrincipal.TabPages.Remove(this.tabUsuarios);

            ponerEtiquetas();
        }

        /// <summary>
        /// Only notes tabs still present get a stored label; an empty or missing label keeps the
        /// designer text such as "Notas 1".
        /// </summary>
        void ponerEtiquetas()
        {
            string texto = null;
            if (tabPrincipal.Contains(this.tabNotas1) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas1.Tag))) this.tabNotas1.Text = texto;
            if (tabPrincipal.Contains(this.tabNotas2) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas2.Tag))) this.tabNotas2.Text = texto;
            if (tabPrincipal.Contains(this.tabNotas3) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas3.Tag))) this.tabNotas3.Text = texto;
            if (tabPrincipal.Contains(this.tabNotas4) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas4.Tag))) this.tabNotas4.Text = texto;
            if (tabPrincipal.Contains(this.tabNotas5) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas5.Tag))) this.tabNotas5.Text = texto;
            if (tabPrincipal.Contains(this.tabNotas6) && !string.IsNullOrEmpty(texto = obtenerEtiquetaNotas((string)this.tabNotas6.Tag))) this.tabNotas6.Text = texto;
        }

        /// <summary>
        /// Only a bono created by this form is deleted; cancelling an existing bono just closes
        /// without saving.
        /// </summary>
        void Cancelar()
        {
            if (esNuevoBono()) Servicios.ServicioBonos.eliminarBono(this.instancia, this.numEmpresa, this.bono.id);
        }

        /// <summary>
        /// Links panels: a commission change updates the users tab, a session count from authorized
        /// actions updates the general panel, and a bono type change shows or hides the units
        /// column.
        /// </summary>
        void ConfigurarEventos()
        {
            this.pnlDatosGeneralesBonos.recalcularComision += new Comun.Bonos.Paneles.pnlDatosGeneralesBonos.recalcularComisionHandler(recalcularDatosComision);
            this.pnlActuacionesAutorizadas.recalcularSesiones += new Comun.Bonos.Pestañas.pnlActuacionesAutorizadas.recalcularSesionesHandler(recalcularDatosSesiones);
            this.pnlDatosGeneralesBonos.visualizarSesiones += new Comun.Bonos.Paneles.pnlDatosGeneralesBonos.visualizarSesionesHandler(visualizarColumnaSesiones);
        }

        void recalcularDatosComision(object sender, decimal nuevaComision)
        {
            pnlPestañaUsuarios.recalcularComision(nuevaComision);
        }

        void recalcularDatosSesiones(object sender, int nuevaSesion)
        {
            pnlDatosGeneralesBonos.recalcularSesiones(nuevaSesion);
        }

        void visualizarColumnaSesiones(object sender, int indexTipoBono)
        {
            // The units column is visible only for session-based bonos.
            this.pnlActuacionesAutorizadas.visualizarColumnaUnidades(indexTipoBono == (int)ServicioBonos.TipoBono.ConSesiones);
        }

        private void frmEditarBono_Load(object sender, EventArgs e)
        {
            // Data is loaded before the panel events are linked.
            CargarDatos();

            ConfigurarEventos();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
        }

        /// <summary>
        /// Only a new bono with a non-empty reference in an MNCampo is filled from a template here;
        /// unlike the picker path, authorized actions are not replaced.
        /// </summary>
        void cargarBonoPredefinidoRef(object sender, EventArgs e)
        {
            if (sender is MNCampo)
            {
                if (!esNuevoBono()) return;

                string referencia = (sender as MNCampo).CampoTexto.Text;
                if (string.IsNullOrEmpty(referencia)) return;

                bonopredef bonoPredef = Servicios.ServicioBonos.obtenerBonoPredefinido(instancia, numEmpresa, referencia);
                if (bonoPredef != null)
                {
                    cubrirBonoPredefinido(bonoPredef);
                    CargarDatos();
                }
            }
        }

        private void tabNotas_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            cargarTabs(e);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        void BonoSeleccionado(object sender, int idBono)
        {
            this.cargarBonoPredefinido(idBono);
        }

        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu for renaming appears only on right-click while a notes tab,
            // identified by its name prefix, is selected.
            if (e.Button == MouseButtons.Right)
            {
                if (tabPrincipal.SelectedTabPage != null && tabPrincipal.SelectedTabPage.Name.StartsWith("tabNotas"))
                    menuNotas.Show(tabPrincipal, e.Location);
            }
        }

        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Controles.frmCambiarLabel frm = new Controles.frmCambiarLabel(tabPrincipal.SelectedTabPage.Text);
            if(frm.ShowDialog() == DialogResult.OK)
            {
                if (tabPrincipal.SelectedTabPage.Name.StartsWith("tabNotas"))
                {
                    string campo;
                    // The Tag holds the field key ("notas1" to "notas6"); appending "" turns a
                    // null Tag into an empty string, and an empty key or empty new text cancels
                    // the rename.
                    if (string.IsNullOrEmpty(campo = tabPrincipal.SelectedTabPage.Tag + "") || string.IsNullOrEmpty(frm.Texto)) return;

                    guardarEtiquetaNotas(campo, frm.Texto);
                    tabPrincipal.SelectedTabPage.Text = frm.Texto;
                }
            }
        }

        /// <summary>
        /// Persists the label for every bono under the shared table key, so the next form opened
        /// shows it through ponerEtiquetas.
        /// </summary>
        void guardarEtiquetaNotas(string campo, string valor)
        {
            Servicios.ServicioComun.escribirEtiquetaExcel(this.instancia, C_CONF_TABNOTAS_TABLA, campo, valor, true);
        }

        string obtenerEtiquetaNotas(string campo)
        {
            return Servicios.ServicioComun.obtenerEtiqueta(this.instancia, C_CONF_TABNOTAS_TABLA, campo);
        }
    }
}
