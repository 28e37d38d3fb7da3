/*
 * Routes the context-menu and button events of the actuaciones list to shared helpers, and
 * switches the list between a grid view and a notes view. Copy, transfer, mail, notification,
 * Lexnet, printing and export handlers mostly forward to one method with a fixed argument, such as
 * a client type, a communication type, a template kind or a print action. The notes view runs from
 * AjustarModoVista into MostrarOcultarPanelHisNotas. That method adds the notes panel to
 * pnlContenido the first time it is needed and, on request, refills it through
 * CargarNotasHistorial. Flags such as ModoVista, VistaInforme, PanelNotasVisible and
 * esHistoriaClinica decide which panels, columns and editors are shown. In clinical history the
 * same txtHisClinicaNotas editor is moved between the split panel and pnlHisNotas rather than
 * duplicated.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Controles.Grid;
using Comun.Historial.Auxiliar;
using System.Data.SqlClient;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Interfaces;
using Modelo.Servicios.ServicioClientes;
using Modelo;
using Modelo.Correo;
using Modelo.Entidades.Plantillas;
using Comun.PlantillasWord.Auxiliar;
using Comun.Properties;
using Comun.Auxiliar;
using DevExpress.XtraBars;
using Modelo.Servicios;
using Comun.AppContext;

using System.Drawing.Drawing2D;
using Modelo.Configuracion;
using System.CodeDom;
using Modelo.PlantillasWord.Auxiliar;
using Comun.Expedientes;
using Comun.Agenda;
using Modelo.Plantillas;
using Comun.Facturas;
using Comun.Correo;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Historial
{
    public partial class pnlListaActuaciones : MNUserControl
    {
        #region Copiar / Traspasar Actuaciones

        #region Copiar Actuaciones
        /// <summary>
        /// Copy handlers pass false as the second argument, while the transfer handlers below pass
        /// true for the same method; the first argument is the target client type, and the
        /// expediente entry passes null in its place.
        /// </summary>
        private void menuCopiarActuTerceraEdad_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad, false);
        private void menuCopiarActuExpediente_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(null, false);

        #endregion

        #region Enviar correos
        /// <summary>
        /// Goes through EnviarCorreo with its default argument; the internal-message handler below
        /// calls the same method with true.
        /// </summary>
        private void mnuEnviarCorreo_Click(object sender, EventArgs e)
        {
            //Envio modelo libre sin plantilla
            EnviarCorreo();
        }

        /// <summary>
        /// Template mail and valoración share EnviarP and differ only in the
        /// AuxiliarCorreo.TipoSeleccionPlantilla value passed.
        /// </summary>
        private void mnuEnviarCorreoPlantilla_Click(object sender, EventArgs e)
        {
            //Envio con plantilla                                        
            EnviarP(AuxiliarCorreo.TipoSeleccionPlantilla.Correo);
        }

        private void mnuCorreoPlantillaAdj_Click(Object sender, EventArgs e)
        {
            EnviarPAdj();
        }

        private void mnuValoracion_Click(Object sender, EventArgs e)
        {
            EnviarP(AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones);
        }

        private void mnuMensajeInterno_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true);
        }
        #endregion

        #region Traspasar Actuaciones
        /// <summary>
        /// Each transfer entry differs only in the tipoCliente value it passes; true as the second
        /// argument is what separates these from the copy entries above.
        /// </summary>
        private void menuTraspasarActuCliente_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, true);
        private void menuTraspasarActuPotencial_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial, true);
        private void menuTraspasarActuTrabajador_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador, true);
        private void menuTraspasarActuTercero_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero, true);
        private void menuTraspasarActuAlumno_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, true);
        private void menuTraspasarActuPaciente_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente, true);
        private void menuTraspasarActuCompania_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía, true);
        private void menuTraspasarActuMutua_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua, true);
        private void menuTraspasarActuProveedor_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor, true);
        private void menuTraspasarActuMascotaOTutor_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor, true);
        private void menuTraspasarActuVoluntario_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario, true);
        private void menuTraspasarActuFinanciador_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador, true);
        private void menuTraspasarActuTerceraEdad_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad, true);
        private void menuTraspasarActuExpediente_Click(object sender, EventArgs e) => CopiarTraspasarActuaciones(null, true);

        #endregion
        private void mnuMoverActuacionesPeriodicas_Click(object sender, EventArgs e)
        {
            this.MoverActuacionesPeriodicas();
        }

        #region Notificar
        /// <summary>
        /// Every notification and attachment-transfer entry calls ZalvaZa with the same
        /// operador.Operador1 and changes only the tipoComunicacionMN value.
        /// </summary>
        private void menuNotifNuevo_Click(object sender, System.EventArgs e) => ZalvaZa(operador.Operador1, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarNuevo);

        private void menuNotifAdjFicha_Click(object sender, System.EventArgs e) => ZalvaZa(operador.Operador1, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarAdjuntosFicha);

        private void menuNotifAdjActu_Click(object sender, System.EventArgs e) => ZalvaZa(operador.Operador1, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarAdjuntosActuacion);

        #endregion

        #region Trasladar
        private void menuTrasAdjFicha_Click(object sender, System.EventArgs e) => ZalvaZa(operador.Operador1, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosFicha);

        private void menuTrasAdjActu_Click(object sender, System.EventArgs e) => ZalvaZa(operador.Operador1, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosActuacion);
        #endregion

        #region Lexnet

        /// <summary>
        /// All Lexnet entries pass operador.CodOpe and one EnviarDatosLexnet.ETipo value to
        /// EnviarLexnet; the toolbar button reuses the EscritoTramite value.
        /// </summary>
        private void escritoDeTrámiteToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.EscritoTramite);

        private void iniciadorDeAsuntoToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.IniciadorAsunto);

        private void iniciadorDeEjecuciónToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.IniciadorEjecucion);

        private void recursoDeQuejaToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.RecursoQueja);

        private void personaciónToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.Personacion);

        private void defensaArt8002LECrToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.DefensaArt800LECr);

        private void recursoDeCasaciónAlTSToolStripMenuItem_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.RecursoCasacionTS);

        private void btnLexnet_Click(object sender, EventArgs e) => this.EnviarLexnet(operador.CodOpe, Comun.Auxiliar.EnviarDatosLexnet.ETipo.EscritoTramite); //se llama al más utilizado

        #endregion


        /// <summary>
        /// Fills a cell's tooltip on first hover: the ImgMail column asks datosAsociados, every
        /// other column is handed to ActuacionAuxiliar.CargarTooltip with the grid and the cell
        /// position.
        /// </summary>
        private void gridActuaciones_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            var indexColumna = e.ColumnIndex;
            var indexFila = e.RowIndex;
            // An index of -1 means the pointer is over a header, which has no data row to read.
            if (indexFila == -1 || indexColumna == -1) return;
            var grid = getCurrentGrid();
            var fila = grid.Rows[indexFila];
            var celda = fila.Cells[indexColumna];
            // Once a non-empty tooltip is set it is kept, so the lookup below runs again only for
            // cells that have no text yet.
            if (!String.IsNullOrEmpty(celda.ToolTipText))
            {
                return;
            }

            var idxMail = getColumnIndex("ImgMail");
            if (idxMail == indexColumna)
            {
                // An empty result leaves the cell without text, so the mail lookup is repeated on
                // the next hover over that cell.
                var tooltip = datosAsociados.ObtenerTooltip(getFila(indexFila), fila);
                if (!string.IsNullOrEmpty(tooltip)) celda.ToolTipText = tooltip;
            }
            else ActuacionAuxiliar.CargarTooltip(instancia, numEmpresa, grid, indexFila, indexColumna);
        }

        #region Panel de Notas

        /// <summary>
        /// Outside clinical history pnlNotas simply follows PanelNotasVisible; in clinical history
        /// pnlNotas is always hidden and the notes are shown instead by moving txtHisClinicaNotas
        /// into Panel2 of splitGridNotas.
        /// </summary>
        private void VisibilidadPanelNotas()
        {
            if (!esHistoriaClinica)
            {
                pnlNotas.Visible = PanelNotasVisible;
            }
            else
            {
                pnlNotas.Visible = false;
                if (PanelNotasVisible 
                    && ! splitGridNotas.Panel2.Controls.Contains(txtHisClinicaNotas))
                {
                    // The editor is taken out of pnlHisNotas before it is added to the split
                    // panel; MostrarOcultarPanelHisNotas moves it back the other way for the notes
                    // view, and the Contains test skips the move when it is already in place.
                    pnlHisNotas.Controls.Remove(txtHisClinicaNotas);
                    splitGridNotas.Panel2.Controls.Add(txtHisClinicaNotas);                    
                }
            }
            // Applies to both branches: Panel2 is collapsed whenever the notes panel is not
            // wanted.
            splitGridNotas.Panel2Collapsed = !PanelNotasVisible;
        }

        public void cambiarPosicionPnlNotas(MNSplitContainer.EPosicionPanel2 posicion)
        {
            splitGridNotas.PosicionPanel2 = posicion;
        }

        /// <summary>
        /// Maps the VistaNotas flag onto ModoVista. In grid mode at most one button panel is shown,
        /// the one matching EstiloBotonesGrid, and only when MostrarBotonesGrid is set; for example
        /// SoloImagen with MostrarBotonesGrid true shows pnlBotonesGridImagen and hides
        /// pnlBotonesGrid.
        /// </summary>
        private void CambiarVistaNotas()
        {
            if (VistaNotas)
            {
                ModoVista = EModoVista.Notas;
                pnlBotonesGrid.Visible = false;
                pnlBotonesGridImagen.Visible = false;
            }
            else
            {
                ModoVista = EModoVista.Grid;
                pnlBotonesGrid.Visible = (EstiloBotonesGrid == Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto) && MostrarBotonesGrid;
                pnlBotonesGridImagen.Visible = (EstiloBotonesGrid == Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen) && MostrarBotonesGrid;
            }
        }

        /// <summary>
        /// Only grids that are not agenda, invoice or clinical history get notes columns. The image
        /// column is added once; the text column is added once and only while in report view, and
        /// both stay in the grid afterwards, with visibility toggled below.
        /// </summary>
        private void ManejarColumnasNotas(GarraNix grid, bool reajustar)
        {
            if (!esTipoAgenda() && !esFactura && !esHistoriaClinica)
            {
                if (!grid.Columns.Contains(COLUMNA_NOTAS_IMG))
                {
                    grid.añadirColumnas(new List<IColumnaGrid>()
                    {
                        new ColumnaGridImagen("Notas",COLUMNA_NOTAS_IMG,50, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) => {
                            // tieneNotas returns an object; the raw value goes back when
                            // devolverValorGrid is true, otherwise it becomes "Si" when non-null
                            // and "No" when null.
                            object Si_o_No = tieneNotas(fila, filaSeleccionada);
                            return devolverValorGrid ? Si_o_No : Si_o_No != null ? "Si" : "No";
                        }),
                    });
                }

                if (VistaInforme && !grid.Columns.Contains(COLUMNA_NOTAS))
                {
                    grid.añadirColumnas(new List<IColumnaGrid>() {
                        new ColumnaGridTexto("Notas",COLUMNA_NOTAS,300)                        
                    });
                    // Wrapping lets long notes spread over the taller rows that
                    // gridActuaciones_RowPostPaint sets in report view.
                    grid.Columns[COLUMNA_NOTAS].CellTemplate.Style.WrapMode = DataGridViewTriState.True;
                    // An empty stored value for COLUMNA_NOTAS under the grid's registry key means
                    // no earlier position, so the column is placed right after the description
                    // column when that column exists; for example description at DisplayIndex 3
                    // puts notes at 4. With a stored value the position is left as it is here.
                    var ordenAanteriorColumnaNotas = Registro.leerClave(grid.ClaveRegistro, COLUMNA_NOTAS);
                    if (string.IsNullOrEmpty(ordenAanteriorColumnaNotas))
                    {
                        if (grid.Columns.Contains(COLUMNA_DESCRIPCION))
                            grid.Columns[COLUMNA_NOTAS].DisplayIndex = grid.Columns[COLUMNA_DESCRIPCION].DisplayIndex + 1;
                    }
                }

                // The two notes columns are shown alternately: the image column in normal view,
                // the text column in report view; the text column may not exist if report view was
                // never turned on, hence the Contains check.
                grid.Columns[COLUMNA_NOTAS_IMG].Visible = !VistaInforme;
                if (grid.Columns.Contains(COLUMNA_NOTAS))
                    grid.Columns[COLUMNA_NOTAS].Visible = VistaInforme;
            }
        }

        #endregion

        #region Configuración general1

        /// <summary>
        /// Columns are adjusted first in both cases. Report view, except on the first pass, reloads
        /// the actuaciones and auto-sizes rows; leaving it turns auto-size off and rebinds the
        /// grid.
        /// </summary>
        private void CambiarVistaInforme()
        {
            ManejarColumnasNotas(getCurrentGrid(), true);

            if (VistaInforme && !esPrimeraVez)
            {
                CargarActuaciones(true, true);
                getCurrentGrid().AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            }
            else
            {
                // The selected line and date are stored in linea and fechaActu only when exactly
                // one row is selected; with none or several the earlier values stay.
                if (getCurrentGrid().SelectedRows.Count == 1)
                {
                    linea = getLineaSeleccionada();
                    fechaActu = getDfechaactSeleccionada();
                }
                getCurrentGrid().AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                // Clearing DataSource first means asignaDS binds onto an emptied grid.
                getCurrentGrid().DataSource = null;
                asignaDS(getCurrentGrid());
            }
        }

        /// <summary>
        /// In report view every row is forced to a height of 90. Example: auto-size from
        /// CambiarVistaInforme leaves a row at 40, the first paint sees 40, turns auto-size off and
        /// sets all rows to 90; later paints find 90 and skip the loop.
        /// </summary>
        private void gridActuaciones_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (VistaInforme)
            {

                int iHeight = getCurrentGrid().Rows[e.RowIndex].Height;

                if (iHeight != 90)
                {
                    getCurrentGrid().AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                    //Todas a 90 unidades de altura.
                    for (int i = 0; i < getCurrentGrid().Rows.Count; i++)
                        getCurrentGrid().Rows[i].Height = 90;
                }
            }
        }

        #endregion

        private List<string> addLista(List<string> datosImprimir, DateTime dfechaact, int lin)
        {
            if (EsCliente)
                datosImprimir.Add(string.Format("{0},-1, {1},{2}", inumexp, dfechaact, lin));
            else
                datosImprimir.Add(string.Format("{0},{1},{2},{3}", inumexp, iyear, dfechaact, lin));
            return datosImprimir;
        }

        /// <summary>
        /// Returns null without calling WordHelper when no row is selected. Otherwise all selected
        /// rows go as an array, the opportunity code falls back to -1 when oportunidad is null, and
        /// the treatment tab is chosen as starting tab when esTratamientoTab holds; the returned
        /// string is used by ImprimirPlantilla as the generated file's path.
        /// </summary>
        public string imprimirPlantilla(int idplantilla, bool blineaSelec, bool bimprimirEnEmail = false, EnviarDatos.tipoAdjCorreo tipoAdj = EnviarDatos.tipoAdjCorreo.Ninguno, string rutaPlan = "", string correos = "", string asunto = "", WordHelper.accionImprimir accion = WordHelper.accionImprimir.imprimir, bool enPdf =  false)
        {
            if (getCurrentGrid().SelectedRows.Count == 0) return null;
            var pestanaInicial = AuxDocWord.tipoPestanaImp.Ninguna;
            if(esTratamientoTab()) pestanaInicial = AuxDocWord.tipoPestanaImp.Tratamiento;

            return WordHelper.ImprimirPlantilla(contexto, getCurrentGrid().SelectedRows.Cast<DataGridViewRow>().ToArray(), idplantilla, blineaSelec, bimprimirEnEmail, tipoAdj, rutaPlan, correos, asunto, accion, enPdf, Inumexp, Iyear, oportunidad?.icodopor ?? -1, pestanaInicial);

        }

        /// <summary>
        /// The user picks a template; an id of -1 prints nothing and leaves rutaPDF null. Only the
        /// imprimirYCorreoDoc action then mails the file, so the Word, PDF and Wacom menu entries
        /// below never reach the mail step.
        /// </summary>
        public void ImprimirPlantilla(bool enPdf, WordHelper.accionImprimir accion = WordHelper.accionImprimir.imprimir)
        {
            var blinea = false;
            var plantillaElegida = SeleccionarPlantillaWord(out blinea);
            var plantillaId = plantillaElegida.id;
            string rutaPDF = null;
            if (plantillaId!=-1)  rutaPDF = imprimirPlantilla(plantillaId, blinea, false, EnviarDatos.tipoAdjCorreo.Ninguno, plantillaElegida.plantilla, "", "", accion, enPdf);
            if (accion == WordHelper.accionImprimir.imprimirYCorreoDoc)
            {
                if (!string.IsNullOrEmpty(rutaPDF))
                {
                    var adjs = new List<string>();
                    adjs.Add(rutaPDF);

                    // The attachment type depends only on EsExpediente: expediente actuación when
                    // true, client actuación otherwise.
                    var tipoAdjunto = EsExpediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente;

                    // The client code falls back to -1 when cliente is null; the selected line and
                    // date tie the mail to the current actuación, and with
                    // SeleccionarAdjuntosActuacion off the list passed holds only the generated
                    // file.
                    var enviarCorreo = new Comun.EnviarAdjuntosCorreo(instancia, numEmpresa, inumexp, iyear, operador, cliente?.icodcli ?? -1, false, true, getDfechaactSeleccionada(), getLineaSeleccionada(), -1);
                    enviarCorreo.SeleccionarAdjuntosActuacion = false;
                    AuxCorreos.EnviarCorreo(tipoAdjunto, operador, adjs, enviarCorreo, configuracion, tipoAccept: Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.ninguno);
                }
            }
        }

        private void mnuIrAEconomico_Click(object sender, EventArgs e)
        {
            IrAEconomico();
        }

        private void mnuAbrirSMS_Click(object sender, EventArgs e)
        {
            AbrirSMS();
        }

        private void mnuAsignarColor_Click(object sender, EventArgs e)
        {
            AsignarColor();
        }

        private void mnuImprimirWord_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false);
        }

        private void mnuImprimirPdf_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(true);
        }

        private void mnuPdfWacom_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(true, WordHelper.accionImprimir.firmaWacom);
        }

        private void mnuExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }

        private void IrADocManager_Click(object sender, EventArgs e)
        {
            IrADocManager();
        }

    /// <summary>
    /// The out flag comes from the template chooser and is forwarded to imprimirPlantilla as
    /// blineaSelec.
    /// </summary>
    public Modelo.Entidades.Plantillas.linedcto SeleccionarPlantillaWord(out bool blineaSelec) => WordHelper.SeleccionarPlantillaWord(instancia, numEmpresa, out blineaSelec, true, EsCliente, tipoCliente);

        public void ImprimirSeguimientoProcesal()
        {
            // Clients and opportunities get no procedural report; the table passed is built from
            // actuaciones.DefaultView, so it holds the rows as currently filtered and sorted by
            // that view.
            if (EsCliente || EsOportunidad) return;
            GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(new SeguimientoHisto(instancia, numEmpresa, inumexp, iyear, actuaciones.DefaultView.ToTable()), false, "");
        }

        /// <summary>
        /// pnlScroll is hidden first and each branch decides again whether to show it. In grid view
        /// the filter bar shows if view options, filters or appointment states are wanted; invoices
        /// hide both view buttons. In notes view the filter and its buttons are hidden.
        /// </summary>
        public void AjustarModoVista(bool ForzarRecarga)
        {
            pnlScroll.Visible = false;
            flpBotones.Visible = MostrarOpcionesVistaPanel;

            switch (ModoVista)
            {
                case pnlListaActuaciones.EModoVista.Grid:
                    MostrarOcultarPanelHisNotas(true, ForzarRecarga);
                    pnlFiltroBotones.Visible = MostrarOpcionesVistaPanel || MostrarFiltros != pnlListaActuaciones.EMostrarFiltros.Nunca || mostrarEstadosCita;
                    btnRejillaFiltro.Image = Resources.vista_rejilla_verde;
                    this.pnlFiltro.MostrarFiltroColor = !esFactura && !esHistoriaClinica;
                    if (esFactura)
                    {
                        btnRejillaFiltro.Visible = false;
                        btnNotasFiltro.Visible = false;
                    }
                    else btnNotasFiltro.Image = Resources.vista_notas;

                    pnlScroll.BackColor = SystemColors.Window;
                    btnFiltrar2.Visible = btnFiltrar.Visible = MostrarFiltros != EMostrarFiltros.Nunca;

                    if (!FiltroEstatico)
                    {
                        this.pnlFiltro.Visible = true;
                    }
                    else
                    {
                        pnlScroll.Visible = MostrarBotonesGrid;
                        this.pnlFiltro.Visible = true;
                    }

                    pnlFiltros.Visible = MostrarFiltros != EMostrarFiltros.Nunca;
                    // flpBotones is put back into the filter bar only when it is not already
                    // there, so repeated calls do not add it twice.
                    if (!pnlFiltroBotones.Controls.Contains(flpBotones))
                        pnlFiltroBotones.Controls.Add(flpBotones);
                    break;
                case pnlListaActuaciones.EModoVista.Notas:
                    MostrarOcultarPanelHisNotas(false, ForzarRecarga);
                    pnlFiltroBotones.Visible = MostrarOpcionesVistaPanel;
                    btnRejillaFiltro.Image = Resources.vista_rejilla;
                    btnNotasFiltro.Image = Resources.vista_notas_on;
                    btnFiltrar2.Visible = false;
                    btnBajas2.Visible = false;
                    btnFavoritos.Visible = false;

                    if (!FiltroEstatico)
                    {
                        this.pnlFiltro.Visible = false;
                        pnlScroll.Visible = false;
                    }
                    else
                    {
                        this.pnlFiltro.Visible = false;
                        btnBotones.Visible = false;
                        pnlScroll.Visible = pnlBotonesGridImagen.Visible = MostrarBotonesGrid;
                    }

                    pnlFiltros.Visible = false;
                    break;
            }

            // SendToBack moves a control to the back of the z-order, and docked controls at the
            // back are laid out first; after these calls pnlSuperior is outermost, and the flag
            // swaps the order of pnlFiltroBotones and pnlScroll beneath it.
            if (OrdenPanelFiltrosInverso)
            {
                pnlFiltroBotones.SendToBack();
                pnlScroll.SendToBack();
            }
            else
            {
                pnlScroll.SendToBack();
                pnlFiltroBotones.SendToBack();
            }
            pnlSuperior.SendToBack();
        }

        /// <summary>
        /// visible is true for grid view and false for notes view. The split container and grid
        /// buttons follow it; the top panels show only when there is more than one tab, and Panel2
        /// is collapsed when MostrarPanelNotas is Oculto.
        /// </summary>
        private void MostrarOcultarPanelHisNotas(bool visible, bool ForzarRecarga)
        {
            splitGridNotas.Visible = visible;
            bool Panel2Colapsado = MostrarPanelNotas == MNSplitContainer.EPosicionPanel2.Oculto;
            splitGridNotas.Panel2Collapsed = Panel2Colapsado;
            pnlBotonesGrid.Visible = MostrarBotonesGrid && visible && _estiloBotonesGrid == Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            pnlBotonesGridImagen.Visible = MostrarBotonesGrid && visible && _estiloBotonesGrid == Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
            bool mostrarFiltros = MostrarFiltros != EMostrarFiltros.Nunca;
            pnlFiltros.Visible = visible && mostrarFiltros;
            mnuBuscar.Checked = mostrarFiltros;

            pnlSuperior.Visible = visible && tabPestaña.TabPages.Count > 1;
            pnlTop.Visible = visible && tabPestaña.TabPages.Count > 1;

            if (!Comun.Auxiliar.Disenho.IsInDesignMode())
            {
                // Outside the designer and with the button bar not on top, pnlOpcionesExternas
                // sits in the filter bar when filters are shown in grid view, otherwise in pnlTop;
                // in that case pnlTop is shown whenever grid buttons are off, even in notes view.
                if (!AppContext.AppContext.BotoneraArriba)
                {
                    if (visible && mostrarFiltros)
                    {
                        pnlTop.Visible = tabPestaña.TabPages.Count > 1;
                        pnlFiltroBotones.Controls.Add(pnlOpcionesExternas);
                    }
                    else
                    {
                        pnlTop.Visible = !MostrarBotonesGrid;
                        pnlTop.Controls.Add(pnlOpcionesExternas);
                    }
                }
            }

            if (!visible)
            {
                // The notes panel is created only once, found by the name "pnlHisNotas" among
                // pnlContenido's panels; in clinical history the editor is then moved back from
                // the split panel.
                if (!pnlContenido.Controls.OfType<Panel>().Any(x => x.Name== "pnlHisNotas")) CargarControlesNotasHistorial();
                if(esHistoriaClinica && !pnlHisNotas.Controls.Contains(txtHisClinicaNotas))
                {
                    splitGridNotas.Panel2.Controls.Remove(txtHisClinicaNotas);
                    pnlHisNotas.Controls.Add(txtHisClinicaNotas);
                }
            }
            pnlHisNotas.Visible = !visible;
            // Indicators are hidden in the clinical-history notes view and always when
            // desdePanelConsulta is set.
            pnlIndicadores.Visible = (visible || !esHistoriaClinica) && ! desdePanelConsulta;

            if (!visible)
            {
                pnlContenido.Controls.Add(pnlScroll);
                // Notes are rebuilt only when ForzarRecarga is set, so switching views without it
                // keeps the last text.
                if (ForzarRecarga) CargarNotasHistorial();
            }
        }

        private void btnVistaRejilla_Click(object sender, EventArgs e)
        {
            // The setter runs only on a real change, so clicking the active view again does
            // nothing.
            if (ModoVista != EModoVista.Grid) ModoVista = EModoVista.Grid;
        }

        private void btnVistaNotas_Click(object sender, EventArgs e)
        {
            if (ModoVista != EModoVista.Notas) ModoVista = EModoVista.Notas;
        }

        /// <summary>
        /// Clinical history gets HTML; otherwise every grid row, not only the selected ones, is
        /// turned into an ActuacionVistaNotas and the service builds RTF from them. An empty grid
        /// clears the text instead of calling the service.
        /// </summary>
        private void CargarNotasHistorial()
        {
            if (esHistoriaClinica)
            {
                CargarNotasHistoriaClinica();
            }
            else
            {
                var listaActu = new List<Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas>();
                //se recuperan los datos en RTF de la rejilla y se juntan con las nuevas
                foreach (DataGridViewRow row in getCurrentGrid().Rows)
                {
                    var dataRow = (row.DataBoundItem as DataRowView).Row;
                    listaActu.Add(Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas.fromDataRow(dataRow));
                }

                if (listaActu.Count == 0) txtHisNotas.Text = string.Empty;
                else txtHisNotas.Rtf = Modelo.Factorias.Servicios.ServicioOportunidades.CargarNotasHistorial(instancia, configuracion, listaActu, esTimeReport, true, Iyear>0, LimiteActuacionesMostrar);
            }
        }

        /// <summary>
        /// Builds HTML for txtHisClinicaNotas from the full actuaciones table; when several rows
        /// are selected only the first is passed.
        /// </summary>
        private void CargarNotasHistoriaClinica(int? idAct = null)
        {
            bool estaFirmadoPorTodos = false;
            // With no grid row selected no row is passed, so only idAct can pick one. The
            // signed-by-all flag is always passed as false here.
            var filasSeleccionadas = getCurrentGrid().SelectedRows;
            txtHisClinicaNotas.HtmlText = Modelo.Factorias.Servicios.ServicioOportunidades.CargarNotasHistorialClinico(instancia, contexto, actuaciones, inumexp, estaFirmadoPorTodos, filasSeleccionadas.Count > 0 ? ((DataRowView)filasSeleccionadas[0].DataBoundItem).Row : null, idAct);
        }

        /// <summary>
        /// Called once, when pnlHisNotas is not yet in pnlContenido. Outside clinical history
        /// txtHisNotas is added with the context menu chosen by esSesionFormativa; the clinical
        /// editor is placed by the moves in MostrarOcultarPanelHisNotas instead.
        /// </summary>
        private void CargarControlesNotasHistorial()
        {
            pnlContenido.Controls.Add(pnlHisNotas);
            if (!esHistoriaClinica)
            {
                txtHisNotas.ContextMenuStrip = esSesionFormativa ? menuClickDerechoSesionFormativa : menuContextualVistaNotas;
                pnlHisNotas.Controls.Add(txtHisNotas);
            }
        }

        /// <summary>
        /// Replaces NotasCacheadas with a new empty dictionary, dropping every cached entry at
        /// once.
        /// </summary>
        private void RenovarCacheNotas()
        {
            NotasCacheadas = new Dictionary<int, string>();
        }
        #endregion
    }
}
