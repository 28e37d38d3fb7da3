/*
 * Builds the agenda form's tab panels lazily. Each private property creates its panel the first
 * time it is read, adds it to its tab page, sets its display options and caches it in a backing
 * field, so every later read returns the same instance. A tab therefore stays empty until
 * something reads its property. The nested CustomCellStyleProvider decides how calendar date cells
 * are drawn: it draws a green or red image on a date according to how many busy rows exist for it,
 * or a green image on dates that appear in a schedule list. A private enum names the agenda's view
 * modes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Historial;
using Comun.Properties;
using Google.Apis.Calendar.v3;
using CalendarioGoogle = Google.Apis.Calendar.v3.CalendarService;

namespace Comun.Agenda
{
    public partial class frmAgenda : Controles.IxraLix.MNMainForm
    {
        #region Atributos

       
        #endregion

        #region Pestañas


        /// <summary>
        /// Client history panel for tabHistorialCliente: a pnlListaActuaciones in the Agenda module
        /// showing a notes list, with filters never shown, the notes side panel and indicators
        /// hidden, the view and link buttons hidden, the documents button shown, and
        /// RecargarSiempre set.
        /// </summary>
        private Comun.Historial.pnlListaActuaciones pnlListaActuacionesCliente
        {
            get
            {
                // The null check makes the setup run once per form. If the field were set back to
                // null, the next read would add a second panel to the tab unless the first had
                // been removed.
                if (_pnlListaActuacionesCliente == null)
                {
                    _pnlListaActuacionesCliente = new Comun.Historial.pnlListaActuaciones();
                    // The panel joins the tab before it is configured. Because Dock is Fill,
                    // WinForms sizes it to fill the tab, so the Location and Size below only
                    // matter until the first layout pass.
                    this.tabHistorialCliente.Controls.Add(_pnlListaActuacionesCliente);
                    this._pnlListaActuacionesCliente.BackColor = System.Drawing.SystemColors.Control;
                    this._pnlListaActuacionesCliente.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlListaActuacionesCliente.Location = new System.Drawing.Point(0, 0);
                    this._pnlListaActuacionesCliente.modulo = Modelo.Gestor.ModulosControl.Agenda;
                    this._pnlListaActuacionesCliente.MostrarBotonDocumentos = true;
                    this._pnlListaActuacionesCliente.MostrarBotonesVista = false;
                    this._pnlListaActuacionesCliente.MostrarBotonLinks = false;
                    this._pnlListaActuacionesCliente.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    this._pnlListaActuacionesCliente.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    this._pnlListaActuacionesCliente.MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
                    this._pnlListaActuacionesCliente.Name = "pnlListaActuacionesCliente";
                    this._pnlListaActuacionesCliente.RecargarSiempre = true;
                    this._pnlListaActuacionesCliente.Size = new System.Drawing.Size(740, 249);
                    this._pnlListaActuacionesCliente.TabIndex = 1;
                    this._pnlListaActuacionesCliente.TipoVista = Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    this._pnlListaActuacionesCliente.FiltroEstatico = false;
                    this._pnlListaActuacionesCliente.MostrarOpcionesVistaPanel = false;
                }
                return _pnlListaActuacionesCliente;
            }
        }
        

        /// <summary>
        /// Case-file history panel for tabHistorialExpediente. It uses the same settings as the
        /// client history panel, but its TabIndex is 0 instead of 1 and it lives in a different
        /// tab. The two properties cache separate fields, so each tab keeps its own panel and
        /// state.
        /// </summary>
        private Comun.Historial.pnlListaActuaciones pnlListaActuacionesExpediente
        {
            get
            {
                if (_pnlListaActuacionesExpediente == null)
                {
                    _pnlListaActuacionesExpediente = new Comun.Historial.pnlListaActuaciones();
                    this.tabHistorialExpediente.Controls.Add(_pnlListaActuacionesExpediente);
                    this._pnlListaActuacionesExpediente.BackColor = System.Drawing.SystemColors.Control;
                    this._pnlListaActuacionesExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlListaActuacionesExpediente.Location = new System.Drawing.Point(0, 0);
                    this._pnlListaActuacionesExpediente.modulo = Modelo.Gestor.ModulosControl.Agenda;
                    this._pnlListaActuacionesExpediente.MostrarBotonDocumentos = true;
                    this._pnlListaActuacionesExpediente.MostrarBotonesVista = false;
                    this._pnlListaActuacionesExpediente.MostrarBotonLinks = false;
                    this._pnlListaActuacionesExpediente.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    this._pnlListaActuacionesExpediente.MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
                    this._pnlListaActuacionesExpediente.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    this._pnlListaActuacionesExpediente.Name = "pnlListaActuacionesExpediente";
                    this._pnlListaActuacionesExpediente.RecargarSiempre = true;
                    this._pnlListaActuacionesExpediente.Size = new System.Drawing.Size(740, 249);
                    this._pnlListaActuacionesExpediente.TabIndex = 0;
                    this._pnlListaActuacionesExpediente.TipoVista = Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    this._pnlListaActuacionesExpediente.FiltroEstatico = false;
                    this._pnlListaActuacionesExpediente.MostrarOpcionesVistaPanel = false;
                }
                return _pnlListaActuacionesExpediente;
            }
        }

        /// <summary>
        /// Documents panel for tabAdjuntos, with a white background and a filter button instead of
        /// fixed filters. MsgBoxBajaConCheck and elementoEliminar set to "Documento" configure the
        /// panel's own removal prompt. Like the other panels, it is built and added only on first
        /// read.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                if (_pnlPestañaDocumentacion == null)
                {
                    _pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();

                    this.tabAdjuntos.Controls.Add(_pnlPestañaDocumentacion);

                    this._pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
                    this._pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaDocumentacion.MostrarFiltros = Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
                    this._pnlPestañaDocumentacion.RecargarSiempre = true;
                    this._pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    this._pnlPestañaDocumentacion.Size = new System.Drawing.Size(740, 249);
                    this._pnlPestañaDocumentacion.TabIndex = 0;
                    this._pnlPestañaDocumentacion.MsgBoxBajaConCheck = true;
                    _pnlPestañaDocumentacion.elementoEliminar = "Documento";
                    this._pnlPestañaDocumentacion.FiltroEstatico = false;
                    this._pnlPestañaDocumentacion.RecargarSiempre = true;
                }

                return _pnlPestañaDocumentacion;
            }
        }


        /// <summary>
        /// Read-only client profile panel for tabPerfil. Its PorcentajeCambiado event is wired to
        /// this form's pnlPestañaPerfil_PorcentajeCambiado handler.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlPestañaPerfil pnlPestañaPerfil
        {
            get
            {
                if (_pnlPestañaPerfil == null)
                {
                    _pnlPestañaPerfil = new Clientes.Pestañas.pnlPestañaPerfil();

                    this.tabPerfil.Controls.Add(_pnlPestañaPerfil);
                    this._pnlPestañaPerfil.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaPerfil.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaPerfil.Name = "pnlPestañaPerfil";
                    this._pnlPestañaPerfil.ReadOnly = true;
                    this._pnlPestañaPerfil.Size = new System.Drawing.Size(740, 249);
                    this._pnlPestañaPerfil.TabIndex = 0;
                    // The subscription sits inside the null check, so the handler is attached
                    // exactly once for each panel instance. Subscribing on every read would make
                    // the handler run several times per event.
                    this._pnlPestañaPerfil.PorcentajeCambiado += new Clientes.Pestañas.pnlPestañaPerfil.PorcentajeCambiadoHandler(pnlPestañaPerfil_PorcentajeCambiado);
                }

                return _pnlPestañaPerfil;
            }
        }


        /// <summary>
        /// First of six identical notes panels, tabNotas1 to tabNotas6. Each is read-only, hides
        /// the toolbar and the archive and print buttons, shows the grid buttons, and has an empty
        /// maximized title. They differ only in their tab, their Name and their TabIndex: 50 here
        /// and 51 for the other five.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1
        {
            get
            {
                if (_pnlPestañaNotas1 == null)
                {
                    _pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas1.Controls.Add(_pnlPestañaNotas1);
                    this._pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas1.Name = "pnlPestañaNotas1";
                    this._pnlPestañaNotas1.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas1.TabIndex = 50;
                    this._pnlPestañaNotas1.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas1.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas1.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas1.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas1.ReadOnly = true;
                    this._pnlPestañaNotas1.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas1;
            }
        }

        /// <summary>
        /// Notes panel for tabNotas2. Same settings as pnlPestañaNotas1, with TabIndex 51.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2
        {
            get
            {
                if (_pnlPestañaNotas2 == null)
                {
                    _pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas2.Controls.Add(_pnlPestañaNotas2);
                    this._pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas2.Name = "pnlPestañaNotas2";
                    this._pnlPestañaNotas2.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas2.TabIndex = 51;
                    this._pnlPestañaNotas2.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas2.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas2.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas2.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas2.ReadOnly = true;
                    this._pnlPestañaNotas2.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas2;
            }
        }

        /// <summary>
        /// Notes panel for tabNotas3. Same settings as the other notes panels; its TabIndex 51
        /// matches that of the other panels from 2 to 6.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3
        {
            get
            {
                if (_pnlPestañaNotas3 == null)
                {
                    _pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas3.Controls.Add(_pnlPestañaNotas3);
                    this._pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas3.Name = "pnlPestañaNotas3";
                    this._pnlPestañaNotas3.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas3.TabIndex = 51;
                    this._pnlPestañaNotas3.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas3.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas3.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas3.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas3.ReadOnly = true;
                    this._pnlPestañaNotas3.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas3;
            }
        }

        /// <summary>
        /// Notes panel for tabNotas4, configured like the rest. Each notes property caches its own
        /// field, so reading one never builds the others.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4
        {
            get
            {
                if (_pnlPestañaNotas4 == null)
                {
                    _pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas4.Controls.Add(_pnlPestañaNotas4);
                    this._pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas4.Name = "pnlPestañaNotas4";
                    this._pnlPestañaNotas4.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas4.TabIndex = 51;
                    this._pnlPestañaNotas4.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas4.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas4.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas4.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas4.ReadOnly = true;
                    this._pnlPestañaNotas4.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas4;
            }
        }

        /// <summary>
        /// Notes panel for tabNotas5, configured like the other notes panels.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5
        {
            get
            {
                if (_pnlPestañaNotas5 == null)
                {
                    _pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas5.Controls.Add(_pnlPestañaNotas5);
                    this._pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas5.Name = "pnlPestañaNotas5";
                    this._pnlPestañaNotas5.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas5.TabIndex = 51;
                    this._pnlPestañaNotas5.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas5.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas5.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas5.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas5.ReadOnly = true;
                    this._pnlPestañaNotas5.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas5;
            }
        }

        /// <summary>
        /// Notes panel for tabNotas6, the last of the six notes properties, configured like the
        /// rest.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6
        {
            get
            {
                if (_pnlPestañaNotas6 == null)
                {
                    _pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();

                    this.tabNotas6.Controls.Add(_pnlPestañaNotas6);
                    this._pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas6.Name = "pnlPestañaNotas6";
                    this._pnlPestañaNotas6.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas6.TabIndex = 51;
                    this._pnlPestañaNotas6.TituloNotasMaximizda = "";
                    this._pnlPestañaNotas6.MostrarBotonesGrid = true;
                    this._pnlPestañaNotas6.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas6.mostrarBtnImprimir = false;
                    this._pnlPestañaNotas6.ReadOnly = true;
                    this._pnlPestañaNotas6.MostrarBarraHerramientas = false;
                }

                return _pnlPestañaNotas6;
            }
        }


        /// <summary>
        /// Overdue actions panel for tabActuacionesAtrasadas. Its settings match the client history
        /// panel, and it additionally sets soloAtrasadas to true.
        /// </summary>
        private Comun.Historial.pnlListaActuaciones pnlListaActuacionesAtrasadas
        {
            get
            {
                if (_pnlListaActuacionesAtrasadas == null)
                {
                    _pnlListaActuacionesAtrasadas = new Comun.Historial.pnlListaActuaciones();
                    this.tabActuacionesAtrasadas.Controls.Add(_pnlListaActuacionesAtrasadas);
                    this._pnlListaActuacionesAtrasadas.BackColor = System.Drawing.SystemColors.Control;
                    this._pnlListaActuacionesAtrasadas.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlListaActuacionesAtrasadas.Location = new System.Drawing.Point(0, 0);
                    this._pnlListaActuacionesAtrasadas.modulo = Modelo.Gestor.ModulosControl.Agenda;
                    this._pnlListaActuacionesAtrasadas.MostrarBotonDocumentos = true;
                    this._pnlListaActuacionesAtrasadas.MostrarBotonesVista = false;
                    this._pnlListaActuacionesAtrasadas.MostrarBotonLinks = false;
                    this._pnlListaActuacionesAtrasadas.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    this._pnlListaActuacionesAtrasadas.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    this._pnlListaActuacionesAtrasadas.MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
                    this._pnlListaActuacionesAtrasadas.Name = "pnlListaActuacionesAtrasadas";
                    this._pnlListaActuacionesAtrasadas.RecargarSiempre = true;
                    this._pnlListaActuacionesAtrasadas.Size = new System.Drawing.Size(740, 249);
                    this._pnlListaActuacionesAtrasadas.TabIndex = 1;
                    this._pnlListaActuacionesAtrasadas.TipoVista = Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    _pnlListaActuacionesAtrasadas.FiltroEstatico = false;
                    _pnlListaActuacionesAtrasadas.MostrarOpcionesVistaPanel = false;
                    // This flag is the only setting that sets this panel apart from the client
                    // history list. It is set after RecargarSiempre, so the panel already has it
                    // when it first loads.
                    _pnlListaActuacionesAtrasadas.soloAtrasadas = true;
                }
                return _pnlListaActuacionesAtrasadas;
            }
        }
        #endregion

        /// <summary>
        /// Supplies per-cell appearance to a DevExpress calendar through
        /// ICalendarCellStyleProvider, whose UpdateAppearance is called with each cell to draw. All
        /// its data is passed to the constructor and stored, so the calendar's marks only change
        /// when a new provider is built with new data.
        /// </summary>
        public class CustomCellStyleProvider : DevExpress.XtraEditors.Controls.ICalendarCellStyleProvider
        {
            DevExpress.XtraScheduler.DateNavigator dateNavigator;
            System.Data.DataTable dt;
            /// <summary>
            /// Number of slots a day offers. UpdateAppearance subtracts a date's busy rows from it
            /// to decide between green and red.
            /// </summary>
            int totalDisponibilidad = 0;
            List<Modelo.Agenda.Auxiliar.AuxHorario> listaHorarios;
            /// <summary>
            /// Both images are read from the project resources once, in the constructor, so drawing
            /// a cell does not load them again.
            /// </summary>
            Image imgConDisponibilidad, imgSinDisponibilidad;

            public CustomCellStyleProvider(DevExpress.XtraScheduler.DateNavigator calendar, DataTable dt, int totalDisponibilidad, List<Modelo.Agenda.Auxiliar.AuxHorario> listaHorarios)
            {
                dateNavigator = calendar;
                this.dt = dt;
                this.totalDisponibilidad = totalDisponibilidad;
                this.listaHorarios = listaHorarios;
                imgConDisponibilidad = Comun.Properties.Resources.calendario_linea_verde;
                imgSinDisponibilidad = Comun.Properties.Resources.calendario_linea_roja;
            }

            /// <summary>
            /// Chooses a data source by cell kind. Special cells are checked against the meetings
            /// table, and all other cells are checked against the schedule list. A cell whose
            /// source is null, or which has no match in the list, keeps its default look.
            /// </summary>
            public void UpdateAppearance(DevExpress.XtraEditors.Controls.CalendarCellStyle cell)
            {
                if (cell.IsSpecial)
                {
                    // With no table, special cells get no image at all, neither green nor red.
                    if (dt != null)
                    {
                        bool disponible = false;
                        // Counts the table rows for this date whose disponible column is
                        // 'Ocupado'. The date text comes from the DateTime's default formatting
                        // through string.Format, so the dfechaact comparison relies on
                        // DataTable.Select reading that text as a date.
                        int cantidadReuniones = dt.Select(string.Format("dfechaact = '{0}' and disponible='Ocupado'", cell.Date)).Length;

                        // The test is strict. For example, with totalDisponibilidad 3, two busy
                        // rows leave 1 and the cell is green, while three or more busy rows leave
                        // 0 or less and the cell is red. A total of 0 makes every special date
                        // red.
                        if(totalDisponibilidad - cantidadReuniones > 0)
                            disponible = true;
                        else
                            disponible = false;
                        
                        cell.ImageAlignment = DevExpress.Utils.Drawing.ImageAlignmentMode.BottomCenter;
                        if (!disponible)
                            cell.Image = imgSinDisponibilidad;
                        else
                            cell.Image = imgConDisponibilidad;
                    }
                }
                else
                {
                    if (listaHorarios != null)
                    {
                        // Compares fecha with cell.Date using full DateTime equality, so a fecha
                        // that carries a time of day other than the cell's own will not match.
                        // Ordinary cells are only ever marked green, never red.
                        if (listaHorarios.Find(x => x.fecha == cell.Date) != null)
                        {
                            cell.ImageAlignment = DevExpress.Utils.Drawing.ImageAlignmentMode.BottomCenter;
                            cell.Image = imgConDisponibilidad;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// View modes for the agenda. Since the enum is private and nested, its values can only be
        /// set and compared inside frmAgenda.
        /// </summary>
        private enum TipoVistaAgenda
        {
            Calendario,
            Lista,
            Pestañas,
            ListadoPestañas,
            Disponibilidad,
            ListaSelMultiple,
        }
    }
}
