/*
 * Supports a scheduler user control. It builds colored buttons for the states an appointment can
 * take and saves a chosen state through the history services. It keeps a dictionary of activity
 * display fields and shows or hides a pop-up detail panel for the appointment under the mouse. The
 * button list, the last state table used and the pop-up panel are fields shared between these
 * methods. The designer code nests two horizontal splitters around the scheduler, with a hidden
 * states bar docked above it and a scroll and navigator strip docked below.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using System.Collections.Generic;
using Comun.AppContext;
using Controles.IxraLix;
using Comun.Expedientes;

using DevExpress.XtraPrinting;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Conversores;
using System.Data;
using Microsoft.AspNet.SignalR.Client.Http;
using Microsoft.Graph;
using Modelo.Servicios.ServicioEstadosCita;
using static Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita;
using System.Security.Cryptography.X509Certificates;
using Comun.Acciones_Rápidas;

namespace Comun.Agenda
{
    public partial class SchedulerControlPanel : UserControl
    {
        /// <summary>
        /// Defaults used when no other position, double-click action or grouping is given: the
        /// pop-up position, the first double-click action and grouping by resource.
        /// </summary>
        private static readonly EnumPosicionPanel POSICION_DEFECTO = EnumPosicionPanel.Emergente;
        private static readonly EnumAccionDobleClick ACCION_DEFECTO = EnumAccionDobleClick.Actuacion;
        private static readonly SchedulerGroupType AGRUPACION_DEFECTO = SchedulerGroupType.Resource;

        public enum EnumTipoRecurso
        {
            Usuario = 0,
            Aula = 1
        }

        public enum EnumAccionDobleClick
        {
            Actuacion = 0,
            ActuacionPropia = 1,
            Tratamiento = 2,
            Clase = 3
        }

        public enum EnumPosicionPanel
        {
            Emergente = 0,
            Arriba = 1,
            Abajo = 2
        }

        /// <summary>
        /// Holds a worker's client code and company number together; its fields are set only
        /// through the constructor.
        /// </summary>
        private struct TuplaTrabajadorEmpresa
        {
            private int _icodcliTrabajdor;
            private int _numEmpresaTrabajador;

            public TuplaTrabajadorEmpresa(int codCli, int empresa)
            {
                _icodcliTrabajdor = codCli;
                _numEmpresaTrabajador = empresa;
            }
        }

        internal void CargarEstadosCita()
        {
            // The state buttons are shown only when an appointment is selected and the state field
            // is enabled; otherwise the else branch hides them and shows the label.
            bool mostrarEstados = TieneCitaSeleccionada && VerCampoEstadoCita;

            if (mostrarEstados)
            {
                DataTable estados;
                ServicioEstadosCita.TipoTablaEstados tablaActual;
                // Client appointments read their states from the segcli table and the rest from
                // segexp, so switching between the two kinds needs a different set of buttons.
                if (EsCitaCliente)
                {
                    estados = EstadosCita[ServicioEstadosCita.TipoTablaEstados.segcli];
                    tablaActual = ServicioEstadosCita.TipoTablaEstados.segcli;
                }
                else
                {
                    estados = EstadosCita[ServicioEstadosCita.TipoTablaEstados.segexp];
                    tablaActual = ServicioEstadosCita.TipoTablaEstados.segexp;
                }

                // When the chosen table is null or has no rows, neither the buttons nor the label
                // change visibility, so the bar keeps its previous state.
                bool hayEstados = estados != null && estados.Rows.Count > 0;
                if (hayEstados)
                {
                    // Buttons are rebuilt only when the row count differs from the cached buttons
                    // or the table kind has changed, so repeated calls for the same kind reuse the
                    // existing controls.
                    bool crearBotones = _botonesEstado.Count != estados.Rows.Count || _ultimoTipoTablaEstadoCita != tablaActual;
                    if (crearBotones)
                    {
                        _ultimoTipoTablaEstadoCita = tablaActual;

                        _botonesEstado = new List<DaltaVia_WinForms>();
                        foreach (DataRow estado in estados.Rows)
                        {
                            var btnEstado = AuxAccionesRapidas.CrearBoton(estado["descripcion"].ToString(),
                                                        Colores.DelphiIntColorToColor(Convert.ToInt32(estado["color"])),
                                                        (s, e) =>
                                                        {
                                                            // The clicked button's Tag holds the state row's id,
                                                            // set just below, and is converted to short before
                                                            // the state change.
                                                            this.CambiarEstadoCita(Convert.ToInt16(((Control)s).Tag));
                                                        });
                            btnEstado.Tag = estado["id"];
                            _botonesEstado.Add(btnEstado);
                        }

                        pnlEstadosCita1.BotonesEstado.Controls.Clear();
                        // The buttons are added in the reverse of the table's row order.
                        if (_botonesEstado.Count > 0)
                            pnlEstadosCita1.BotonesEstado.Controls.AddRange(_botonesEstado.Reverse<Control>().ToArray());
                    }
                    pnlEstadosCita1.BotonesEstado.Visible = true;

                    pnlEstadosCita1.labelEstados.Visible = false;
                }
            }
            else
            {
                pnlEstadosCita1.BotonesEstado.Visible = false;
                pnlEstadosCita1.labelEstados.Visible = true;
            }
            // The quick actions panel always follows the visibility of the state buttons.
            pnlEstadosCita1.panelAccionesRapidas.Visible = pnlEstadosCita1.BotonesEstado.Visible;
        }

        private void CargarDiccionarioEstados()
        {            
            // Clearing the last table kind makes the next load rebuild the buttons even when the
            // row count is unchanged.
            _ultimoTipoTablaEstadoCita = null;

            pnlEstadosCita1.scpAgenda = this;
            pnlEstadosCita1.CargarEstadosCita();
        }

        private void CargarDiccionarioActuCampos(bool forzarRecarga = false)
        {
            // Solo cargamos si no se ha cargado ya        
            if (DiccionarioActuCampos != null
                 && DiccionarioActuCampos.Count > 0
                 && !forzarRecarga)
                return;
            else if(DiccionarioActuCampos == null)
                CargarActuCampos();
            else
                lock(DiccionarioActuCampos)
                    CargarActuCampos();
        }

        private void CargarActuCampos()
        {
            // A new dictionary replaces the old one, keyed by the field id as text; Dictionary.Add
            // throws if two fields share an id.
            DiccionarioActuCampos = new Dictionary<string, Modelo.Entidades.visualizacion>();
            var actuCampos = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(Instancia, NumEmpresa, Modelo.Configuracion.Visualizacion.IdPaneles.ACTIVIDADES__MTO_);
            // The fetched configuration for the activities panel is synchronized for all client
            // types before it is cached.
            actuCampos = Modelo.Configuracion.Visualizacion.SincronizarVisualizacion(Instancia, NumEmpresa, Modelo.Configuracion.Visualizacion.IdPaneles.ACTIVIDADES__MTO_, actuCampos, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos);

            foreach (var acCampo in actuCampos)
                DiccionarioActuCampos.Add(acCampo.idCampo.ToString(), acCampo);
        }

        /// <summary>
        /// Sets the state on the activity, saves it through the client or file history service with
        /// the current user's name, then stores the id in the appointment's custom fields as well.
        /// </summary>
        private void CambiarEstadoCita(short idEstado, Appointment appointment)
        {
            var datosActuacion = ObtenerDatosActuacion(appointment);
            var actuacion = ObtenerActuacion(appointment);            
            actuacion.idEstadoCita = idEstado;
            // The company comes from the activity's own data rather than from the application
            // context.
            int empresa = Convert.ToInt32(datosActuacion["numEmpresa"]);
            var nombreTrabajadorCita = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(Instancia, empresa, AppContext.AppContext.Codusu, true);

            if (EsCitaCliente)
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(Instancia, empresa, (segcli)actuacion,
                    cambiarEstadoCita: Configuracion.bVerCampoEstadoCita, nombreUsuario: nombreTrabajadorCita);
            else
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(Instancia, empresa, (Modelo.Entidades.segexp)actuacion,
                    cambiarEstadoCita: Configuracion.bVerCampoEstadoCita_Expediente, nombreUsuario: nombreTrabajadorCita);

            ((IPersistentObject)appointment).CustomFields["idEstadoCita"] = idEstado;
        }


        private void MostrarPanelEmergente()
        {
            Point puntoMouse = MousePosition;
            // The hit test uses the mouse point before any change to the states bar.
            var msg = schAgenda.ActiveView.ViewInfo.CalcHitInfo(schAgenda.PointToClient(puntoMouse), false);

            bool estadosVisibles = pnlEstadosCita.Visible;
            pnlEstadosCita1.CargarEstadosCita();

            // The states bar is docked at the top above the scheduler, so when loading the states
            // changes its visibility the content below moves by its height, and the point moves by
            // the same amount.
            if (estadosVisibles != pnlEstadosCita.Visible)
            {
                puntoMouse = pnlEstadosCita.Visible
                                ? new Point(puntoMouse.X, puntoMouse.Y +
                                    pnlEstadosCita.Height)
                                : new Point(puntoMouse.X, puntoMouse.Y -
                                    pnlEstadosCita.Height);
            }            

            // Nothing further happens unless the info panel is enabled, placed as a pop-up and the
            // user has appointment permissions.
            if (!(MostrarPanelInformativo && PosicionPanelInformativo == EnumPosicionPanel.Emergente && TienePermisosCita))
                return;

            // Works as a toggle: when a pop-up was already showing, this call only hides it; a new
            // one opens only if none was visible.
            var existiaPanelParaMostrar = _flyoutPanel != null && !_flyoutPanel.IsDisposed && _flyoutPanel.Visible;
            OcultarPanelEmergente();
            if(!existiaPanelParaMostrar)
            {                
                // A pop-up is created only when the mouse is over an appointment's content.
                if (msg.HitTest == SchedulerHitTest.AppointmentContent) // La posición del ratón sobre una cita
                {
                    var cita = ((AppointmentViewInfo)msg.ViewInfo).Appointment;

                    _flyoutPanel = new DevExpress.Utils.FlyoutPanel();
                    _flyoutPanel.ContextMenuStrip = MenuContextual;
                    _flyoutPanel.OwnerControl = this;
                    _flyoutPanel.OptionsBeakPanel.CloseOnOuterClick = true; // cerrar al hacer click fuera

                    int empresa = Convert.ToInt32(cita.CustomFields["empresaBD"]);
                    // A company of zero or below falls back to the current company in the
                    // application context.
                    empresa = empresa > 0 ? empresa : AppContext.AppContext.numEmpresa;
                    var flyPlantilla = new pnlDatosGeneralesAgenda(cita, 
                        Convert.ToInt32(cita.CustomFields["subusu"]),  
                        ancho: ANCHO_PANEL_EMERGENTE,
                        menuConfiguracion: this.MenuConfigPanel, numColumnas:3, mostrarConfiguracion: true, 
                        vistaControlClases:VistaControlClases);

                    // The pop-up takes the size of the detail panel it hosts.
                    _flyoutPanel.Size = flyPlantilla.Size;
                    flyPlantilla.BackColor = System.Drawing.SystemColors.Control;
                    _flyoutPanel.Controls.Add(flyPlantilla);

                    // The pop-up opens at the adjusted mouse point.
                    _flyoutPanel.ShowBeakForm(puntoMouse);                    
                }
            }
        }

        private void OcultarPanelEmergente()
        {
            // The panel is hidden and disposed, so each call to show a pop-up creates a new one.
            if (_flyoutPanel != null)
            {
                _flyoutPanel.HideBeakForm();
        
                _flyoutPanel.Dispose();
            }
        }

        private bool esCitaOnline(Appointment cita) 
        {         
            int idcli = -1;
            // An appointment counts as online only when an online client code is set and the
            // appointment's icodcli field parses to that value; a missing field gives null, which
            // fails the parse.
            return _codCliCitaOnline.HasValue 
                && int.TryParse(cita.CustomFields["icodcli"]?.ToString(), out idcli)
                && idcli == _codCliCitaOnline;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose, not from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler3 = new DevExpress.XtraScheduler.TimeRuler();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.schedulerDataStorage1 = new DevExpress.XtraScheduler.SchedulerDataStorage(this.components);
            this.splitSuperior = new Controles.IxraLix.MNSplitContainer();
            this.splitInferior = new Controles.IxraLix.MNSplitContainer();
            this.schAgenda = new DevExpress.XtraScheduler.SchedulerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
            this.dataNavigator1 = new DevExpress.XtraEditors.DataNavigator();
            this.pnlEstadosCita = new Controles.IxraLix.MNPanel();
            this.pnlEstadosCita1 = new Comun.Agenda.pnlEstadosCita();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerDataStorage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitSuperior)).BeginInit();
            this.splitSuperior.Panel2.SuspendLayout();
            this.splitSuperior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitInferior)).BeginInit();
            this.splitInferior.Panel1.SuspendLayout();
            this.splitInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schAgenda)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlEstadosCita.SuspendLayout();
            this.SuspendLayout();
            // 
            // schedulerDataStorage1
            // 
            this.schedulerDataStorage1.AppointmentDependencies.AutoReload = false;
            this.schedulerDataStorage1.Labels.ColorSaving = DevExpress.XtraScheduler.DXColorSavingType.XmlColor;
            // 
            // splitSuperior
            // 
            this.splitSuperior.ClaveRegistro = null;
            this.splitSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSuperior.Location = new System.Drawing.Point(0, 0);
            this.splitSuperior.Name = "splitSuperior";
            this.splitSuperior.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitSuperior.Panel1
            // 
            this.splitSuperior.Panel1.AutoScroll = true;
            this.splitSuperior.Panel1.BackColor = System.Drawing.Color.White;
            this.splitSuperior.Panel1Collapsed = true;
            // 
            // splitSuperior.Panel2
            // 
            this.splitSuperior.Panel2.Controls.Add(this.splitInferior);
            this.splitSuperior.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.splitSuperior.Size = new System.Drawing.Size(987, 567);
            this.splitSuperior.SplitterDistance = 60;
            this.splitSuperior.TabIndex = 2;
            // 
            // splitInferior
            // 
            this.splitInferior.ClaveRegistro = null;
            this.splitInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInferior.Location = new System.Drawing.Point(0, 0);
            this.splitInferior.Name = "splitInferior";
            this.splitInferior.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitInferior.Panel1
            // 
            this.splitInferior.Panel1.Controls.Add(this.schAgenda);
            this.splitInferior.Panel1.Controls.Add(this.pnlEstadosCita);
            this.splitInferior.Panel1.Controls.Add(this.panel1);
            // 
            // splitInferior.Panel2
            // 
            this.splitInferior.Panel2.AutoScroll = true;
            this.splitInferior.Panel2.BackColor = System.Drawing.Color.White;
            this.splitInferior.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.splitInferior.Size = new System.Drawing.Size(987, 567);
            this.splitInferior.SplitterDistance = 433;
            this.splitInferior.TabIndex = 0;
            // 
            // schAgenda
            // 
            this.schAgenda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.schAgenda.DataStorage = this.schedulerDataStorage1;
            this.schAgenda.DateNavigationBar.Visible = false;
            this.schAgenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schAgenda.Location = new System.Drawing.Point(0, 43);
            this.schAgenda.Name = "schAgenda";
            this.schAgenda.OptionsView.NavigationButtons.Visibility = DevExpress.XtraScheduler.NavigationButtonVisibility.Never;
            this.schAgenda.Size = new System.Drawing.Size(987, 373);
            this.schAgenda.Start = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.schAgenda.TabIndex = 0;
            this.schAgenda.Text = "schedulerControl1";
            this.schAgenda.Views.DayView.Appearance.AllDayArea.Options.UseTextOptions = true;
            this.schAgenda.Views.DayView.Appearance.AllDayArea.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.schAgenda.Views.DayView.DayCount = 7;
            this.schAgenda.Views.DayView.TimeRulers.Add(timeRuler1);
            ((DevExpress.XtraScheduler.DayView)(this.schAgenda.Views.FullWeekView)).Enabled = true;
            ((DevExpress.XtraScheduler.DayView)(this.schAgenda.Views.FullWeekView)).TimeRulers.Add(timeRuler2);
            this.schAgenda.Views.WeekView.Enabled = false;
            ((DevExpress.XtraScheduler.DayView)(this.schAgenda.Views.WorkWeekView)).TimeRulers.Add(timeRuler3);
            this.schAgenda.DateNavigatorQueryActiveViewType += new DevExpress.XtraScheduler.DateNavigatorQueryActiveViewTypeHandler(this.schAgenda_DateNavigatorQueryActiveViewType);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.hScrollBar1);
            this.panel1.Controls.Add(this.dataNavigator1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 416);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 16, 0);
            this.panel1.Size = new System.Drawing.Size(987, 17);
            this.panel1.TabIndex = 1;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.hScrollBar1.Margin = new System.Windows.Forms.Padding(0);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.ScrollBarAutoSize = true;
            this.hScrollBar1.Size = new System.Drawing.Size(849, 17);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.resourceNavigatorScrollBar_Sroll);
            // 
            // dataNavigator1
            // 
            this.dataNavigator1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dataNavigator1.Buttons.CancelEdit.Visible = false;
            this.dataNavigator1.Buttons.EndEdit.Visible = false;
            this.dataNavigator1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dataNavigator1.Location = new System.Drawing.Point(849, 0);
            this.dataNavigator1.Margin = new System.Windows.Forms.Padding(0);
            this.dataNavigator1.Name = "dataNavigator1";
            this.dataNavigator1.ShowToolTips = true;
            this.dataNavigator1.Size = new System.Drawing.Size(122, 17);
            this.dataNavigator1.TabIndex = 2;
            this.dataNavigator1.Text = "dataNavigator1";
            this.dataNavigator1.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.dataNavigator1_ButtonClick);
            // 
            // pnlEstadosCita
            // 
            this.pnlEstadosCita.BackColor = System.Drawing.Color.White;
            this.pnlEstadosCita.Controls.Add(this.pnlEstadosCita1);
            this.pnlEstadosCita.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEstadosCita.Location = new System.Drawing.Point(0, 0);
            this.pnlEstadosCita.Name = "pnlEstadosCita";
            this.pnlEstadosCita.Padding = new System.Windows.Forms.Padding(12, 0, 0, 1);
            this.pnlEstadosCita.Size = new System.Drawing.Size(987, 43);
            this.pnlEstadosCita.TabIndex = 3;
            this.pnlEstadosCita.Visible = false;
            // 
            // pnlEstadosCita1
            // 
            this.pnlEstadosCita1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEstadosCita1.Location = new System.Drawing.Point(12, 0);
            this.pnlEstadosCita1.Name = "pnlEstadosCita1";
            this.pnlEstadosCita1.panelAccionesRapidas.MinimumSize = new System.Drawing.Size(0, 0);
            this.pnlEstadosCita1.panelAccionesRapidas.Size = new System.Drawing.Size(244, 42);
            this.pnlEstadosCita1.Size = new System.Drawing.Size(975, 42);
            this.pnlEstadosCita1.TabIndex = 4;
            // 
            // SchedulerControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitSuperior);
            this.Name = "SchedulerControlPanel";
            this.Size = new System.Drawing.Size(987, 567);
            this.Resize += new System.EventHandler(this.SchedulerControlPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerDataStorage1)).EndInit();
            this.splitSuperior.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitSuperior)).EndInit();
            this.splitSuperior.ResumeLayout(false);
            this.splitInferior.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitInferior)).EndInit();
            this.splitInferior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schAgenda)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlEstadosCita.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
