/*
 * Runs the user actions of a grid panel that lists invoices and their related documents
 * (proformas, budgets, delivery notes, orders, work parts): create, logical delete, edit,
 * attachments, Excel export, email, WhatsApp, actions, Word templates and collections. Most
 * actions start from the selected grid row. They either build a key tuple and load the entity
 * through ServicioFacturacion, or build a key dictionary with ObtenerLlaves and pass it to helpers
 * and forms. The panel's fields tipo, origen, contexto, instancia, numEmpresa, icodcli and
 * TipoVista decide which keys are read and which variant of each action runs. Actions that change
 * data call CargarDatos(null) afterwards so the grid is reloaded.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes.Auxiliar;
using Comun.Correo.Forms;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Comun.WhatsApp;
using Controles.Auxiliar;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using static Modelo.Auxiliar.ExcelExport;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Entidades.Plantillas;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioClientes;
using Modelo.Tuplas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClaseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFacturas : UserControl
    {

        /// <summary>
        /// Builds the key tuple of the selected row, or returns null when no row is selected;
        /// invoices are keyed by serie and the other documents by tipoprof.
        /// </summary>
        private TuplaIFactura getClavesSeleccionada()
        {
            DataRow drFila = getFilaSeleccionada();

            if (drFila == null)
                return null;

            int inumfactura = drFila.Field<int>(INUMFACTURA);
            int yearfact = drFila.Field<int>(YEARFACT);
            int codsubusu = drFila.Field<int>(CODSUBUSU);
            // In the Facturacion origin the grid mixes invoices and proformas, so a row with an
            // empty TIPOPROF is an invoice; in every other origin the panel's own tipo decides,
            // and only OFICIAL means invoice.
            bool esfactura = origen == EOrigen.Facturacion ? !drFila.Field<int?>(TIPOPROF).HasValue : tipo == ClaseCuenta.OFICIAL;

            if (esfactura)
            {
                string serie = drFila.Field<string>(SERIE);
                return new TuplaIFactura(inumfactura, yearfact, codsubusu, serie);
            }
            else
            {
                // Non-invoice rows must carry a TIPOPROF value, since Field<int> cannot read a
                // null here.
                int tipoprof = drFila.Field<int>(TIPOPROF);
                return new TuplaIFactura(inumfactura, yearfact, codsubusu, tipoprof);
            }
        }

        /// <summary>
        /// Obtiene la entidad IFactura de la item seleccionada
        /// </summary>
        private IFactura getFacturaSeleccionada()
        {
            var llaves = getClavesSeleccionada();

            if (llaves == null)
                return null;

            IFactura iFactura;
            //Check first if it's a factura or proforma
            var esFactura = llaves.tipoprof <= 0;
            // This relies on the serie constructor of TuplaIFactura leaving tipoprof at zero or
            // below; otherwise an invoice would be looked up as a proforma.
            if (esFactura)
                iFactura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, llaves.yearfact, llaves.inumfactura, llaves.codsubusu, llaves.serie, false);
            else
                iFactura = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, llaves.yearfact, llaves.inumfactura, llaves.codsubusu, llaves.tipoprof);

            return iFactura;
        }

        /// <summary>
        /// Da de alta una factura completa. Se muestra el formulario de nueva factura para que el usuario la rellene manualmente
        /// </summary>
        private void Altas()
        {

            // The reminder only informs and does not stop the creation; it is skipped for budgets
            // and when no pending accounts exist.
            if ((origen == EOrigen.Facturacion || origen == EOrigen.Expediente) && Pendientes > 0 && tipo != ClaseCuenta.PRESUPUESTO)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Recuerda que existen cuentas en la pestaña Pendientes de Facturar");
            }

            // The client is the panel's icodcli outside an expediente, or the expediente's
            // codcliente (0 when it has none) inside one; the expediente number and year go as -1
            // when the panel is not an expediente.
            using (var frmFactura =
                frmEditarFactura.CrearFormAltaFactura(contexto, ejercicio, tipo, false,
                !esExpediente ? icodcli : Expediente.codcliente.HasValue ? Convert.ToInt32(Expediente.codcliente) : 0,
                string.Empty, true, true, false, null,
                esExpediente ? inumexp : -1, esExpediente ? iyear : -1, null, false, null))
            {
                // The grid is reloaded only when the user confirms the form.
                if (frmFactura.ShowDialog() == DialogResult.OK)
                    CargarDatos(null);
            }
        }

        /// <summary>
        /// Baja lógica. El cliente de la factura o Proforma deja de estar activo 
        /// </summary>
        private void Bajas()
        {
            IFactura iFactura = getFacturaSeleccionada();
            if (iFactura == null)
                return;
            // The grid is reloaded only when bajaFactura reports success, so a cancelled or failed
            // delete leaves the list as it was.
            if (AuxFacturacion.bajaFactura(contexto, iFactura))
                CargarDatos(null);
        }

        /// <summary>
        /// Muestra el formulario para editar la factura
        /// </summary>
        private void Modificar()
        {
            var iFactura = getFacturaSeleccionada();
            if (iFactura == null)
                return;


            // A local tipo hides the field: in the Facturacion origin the document class comes
            // from the loaded entity, OFICIAL for facturas and the proforma's tipoprof otherwise,
            // instead of the panel-wide value.
            var tipo = this.tipo;
            if (origen == EOrigen.Facturacion)
            {
                if (iFactura is facturas)
                    tipo = ClaseCuenta.OFICIAL;
                else
                {
                    var proforma = iFactura as proforma;
                    tipo = (ClaseCuenta)proforma.tipoprof;
                }
            }
            bool eliminardiario = false;
            bool soloLectura = false;
            var titulo = "modificar";
            // Documents calculated by totals open read-only unless
            // PermitirModificarFacturaPorTotales allows editing; in that case the diary check
            // below is skipped entirely.
            if (iFactura.bcalculoportotal == 1 && !PermitirModificarFacturaPorTotales)
            {
                soloLectura = true;
            }
            else if (iFactura.ClaseCuenta == ClaseCuenta.OFICIAL && ServicioFacturacion.estaEnDiario((facturas)iFactura))
            {
                //preguntar si se eliminará el diario.
                frmEliminarFactura frmEliminarazo = new frmEliminarFactura(contexto, frmEliminarFactura.ETipo.Facturas);
                // For an official invoice already posted to the diary the user must first choose
                // in frmEliminarFactura; cancelling that dialog aborts the edit.
                if (frmEliminarazo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // When the user chose to modify the diary, EsDiarioModificable checks the
                    // accounting date's fiscal year and fills titulo with the reason it is closed,
                    // which is shown lowercased in the question.
                    eliminardiario = frmEliminarazo.ModificarDiario;

                    //comprobar que el diario está en un ejercicio abierto
                    if (eliminardiario && ((facturas)iFactura).fechaconta != null &&
                        !ServicioContabilidad.EsDiarioModificable(this.instancia, this.numEmpresa, ((facturas)iFactura).fechaconta.Value.Year, ((facturas)iFactura).fechaconta.Value, out titulo))
                    {
                        //fuerzo a consulta
                        if (MessageBox.Show("Esta factura no se puede modificar porque " + titulo.ToLower() + "¿Deseas consultar la factura de todos modos?", "Aviso"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            return;

                        // The user accepted to consult a document whose diary cannot be changed,
                        // so the form opens read-only.
                        soloLectura = true;
                    }
                }
                else
                    return;
            }

            // The form is not shown with ShowDialog; ObtenerVentanaUnica below decides how it is
            // opened, keeping a single window per record.
            var frmEditarFacturaRapida = frmEditarFactura.CrearFormEditarFactura(contexto, ejercicio,
                iFactura, tipo, eliminardiario, soloLectura, false, false, false);
            // With multiple windows allowed the form stays modeless, so on each save it is hidden
            // and the grid is reloaded from here.
            if (frmEditarFacturaRapida != null && GestionVentanas.PermitirAbrirMultiplesFichas)
            {
                frmEditarFacturaRapida.FacturaGuardada += (s, fac) =>
                {
                    frmEditarFacturaRapida.Visible = false;
                    CargarDatos(null);
                };
            }
            //Gestionar que sólo se pueda abrir un formulario de un mismo registro
            GestionVentanas.ObtenerVentanaUnica(frmEditarFacturaRapida);
        }

        /// <summary>
        /// Obtiene el tipo de módulo que corresponde para crear IDocumento equivales a las fichas de Facturas/Presupuestos/Proformas/Pedidos/Albarán/Parte de Trabajo
        /// </summary>
        private ModulosControl getModuloControlEquivalente()
        {
            // OFICIAL and any class not listed below fall back to the Facturas module.
            var modulo = ModulosControl.Facturas;
            switch (tipo)
            {
                case ClaseCuenta.PROFORMA:
                    modulo = ModulosControl.Proformas;
                    break;
                case ClaseCuenta.ALBARAN:
                    modulo = ModulosControl.Albaranes;
                    break;
                case ClaseCuenta.PEDIDO:
                    modulo = ModulosControl.Pedidos;
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    modulo = ModulosControl.Presupuestos;
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    modulo = ModulosControl.ParteTrabajo;
                    break;
            }

            return modulo;
        }

        /// <summary>
        /// Abre los adjuntos de la factura seleccionada
        /// </summary>
        private void AbrirAdjuntos()
        {
            // Attachments belong to exactly one document, so nothing happens with zero or several
            // selected rows.
            if (grid.SelectedRows.Count != 1)
                return;
            var llaves = ObtenerLlaves(grid.SelectedRows[0].Index);

            int inumfactura = Convert.ToInt32(llaves[INUMFACTURA]);
            int yearfact = Convert.ToInt32(llaves[YEARFACT]);
            int codsubusu = Convert.ToInt32(llaves[CODSUBUSU]);
            // Invoices are identified by serie and the rest by tipoprof; the unused one goes as
            // null or -1.
            string serie = tipo == ClaseCuenta.OFICIAL ? llaves[SERIE].ToString() : null;
            int tipoProf = tipo != ClaseCuenta.OFICIAL ? Convert.ToInt32(llaves[TIPOPROF]) : -1;
            int icodcli = Convert.ToInt32(llaves["icodcli"]);

            // Rows without a related expediente send -1 for its number and year.
            int inumexp = llaves.ContainsKey("inumexp") ? Convert.ToInt32(llaves["inumexp"]) : -1;
            int iyear = llaves.ContainsKey("iyear") ? Convert.ToInt32(llaves["iyear"]) : -1;

            using (Comun.DocManager.frmMostrarAdjuntos adjuntos = new Comun.DocManager.frmMostrarAdjuntos(true))
            {
                adjuntos.CargarDatosFacturas(contexto, icodcli, inumexp, iyear, inumfactura, serie, codsubusu, yearfact, tipoProf);
                adjuntos.ShowDialog();
            }
        }

        /// <summary>
        /// Exportar datos de la rejilla a Excel
        /// </summary>
        private void ExportarExcel()
        {
            var modulo = this.getModuloControlEquivalente();
            // Exports the panel's data table limited to the columns currently in the grid, using
            // the Excel templates of the module that matches tipo.
            using (Comun.Auxiliar.frmExcelplantillas f = Comun.Auxiliar.frmExcelplantillas.CrearFormularioExcelPlantillas(tabla,
                modulo, contexto, ExcelExport.TipoExportacion.Datos, Comun.Auxiliar.frmExcelplantillas.ObtenerColumnasRejilla(grid),
                null, false, default(OrigenListado), true, 0))
            {
                // The factory may return no form, in which case nothing is shown.
                if (f != null)
                    f.ShowDialog();
            }
        }

        private void CargarBotonesPorSeleccion()
        {
            // Single-document actions need exactly one selected row; grouping needs the
            // multiple-selection view and more than one row.
            var haySeleccion = grid.SelectedRows.Count == 1;

            //Herramientas
            btnAdjuntos.Enabled = haySeleccion;
            btnCorreo.Enabled = haySeleccion;
            btnWhatsapp.Enabled = haySeleccion;
            btnTraspasar.Enabled = haySeleccion;
            btnBajas.Enabled = haySeleccion;
            EnviarADiarioToolStripMenuItem.Enabled = haySeleccion;

            //Opciones
            menuOpcionesAgrupar.Enabled = TipoVista == ETipoVista.SeleccionMultiple && grid.SelectedRows.Count > 1;
            menuOpcionesToolStripMenuItem.Enabled = TipoVista == ETipoVista.SeleccionMultiple && grid.SelectedRows.Count > 1;
            mnuOpcionesIrAsientoDiario.Enabled = asientoDiarioToolStripMenuItem.Enabled = haySeleccion;
            mnuOpcionesRelacionarExpediente.Enabled = haySeleccion;
            RelacionarExpedienteToolStripMenuItem.Enabled = haySeleccion;
            mnuOpcionesTraspasarCliente.Enabled = haySeleccion;
            TraspasarClienteToolStripMenuItem.Enabled = haySeleccion;
        }

        private void CargarDatosPestañaSeleccionada()
        {
            // Tabs are only loaded when they are enabled and the current view shows them.
            if (!MostrarOpcionListadoMasPestañas || (TipoVista == ETipoVista.SoloRejilla))
                return;

            //Obtenemos la factura seleccionada
            var fac = getFacturaSeleccionada();
            var cli = new clientes();
            // The tab panels are hidden together when the selection gives no document.
            this.pnlNotas.Visible = this.pnlConceptos.Visible = this.pnlPrevCobro.Visible = fac != null;
            if (fac == null)
                return;

            // Only the visible tab is loaded, so switching tabs must call this again.
            switch (getPestañaSeleccionada())
            {
                case EPestañas.Notas:
                    this.pnlNotas.CargarDatos(contexto, fac);
                    break;
                case EPestañas.Conceptos:
                    this.pnlConceptos.Inicializar(contexto, ejercicio, pnlConceptos.ETipo.Emitidas, -1, -1, -1, false, false, false, fac.ClaseCuenta, -1, -1, -1);
                    this.pnlConceptos.CargarConceptos(fac, true);
                    break;
                // The client for the payment forecast is found through the document's inumexp,
                // read from facturas or proforma as the entity type requires.
                case EPestañas.Cobros:
                    //Envío la Factura/Proforma
                    if (fac is facturas)
                        cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, ((facturas)fac).inumexp.Value, true);
                    else
                        cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, ((proforma)fac).inumexp, true);

                    this.pnlPrevCobro.CargarDatos(contexto, fac, ejercicio, false, cli);
                    break;
            }
        }

        /// <summary>
        /// Procedimiento que cambia la disposición de los formularios.
        /// </summary>
        private void auxCambiarTipoVista(ETipoVista tipo)
        {

            // Setting the same view again is ignored, so it does not re-save the setting or reload
            // the tabs.
            if (TipoVista == tipo)
                return;
            TipoVista = tipo;

            AjustarVisibilidadPestañas();

            // The chosen view is saved under CLAVEREGISTROBASE so the panel can reopen with it.
            Disenho.GuardarTipoVista(CLAVEREGISTROBASE, TipoVista);
            if (tipo == ETipoVista.RejillaYPestañas)
                CargarDatosPestañaSeleccionada();

            // The selection mode is updated last, after the tab visibility has been adjusted.
            GestionarSeleccionMultiple();
        }

        /// <summary>
        /// Gestiona la selección múltiple de la rejilla dependiendo de la vista seleccionada.
        /// </summary>
        private void GestionarSeleccionMultiple()
        {
            // Extended selection, which allows several rows, is only enabled in the
            // multiple-selection view; the other views use full-row selection.
            if (TipoVista == ETipoVista.SeleccionMultiple)
            {
                ((ExtendedDataGridView)grid).GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Extendida, "");
            }
            else
            {
                ((ExtendedDataGridView)grid).GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Completa, "");
            }
        }

        /// <summary>
        /// Abre un frmEditarCorreo de la factura seleccionada
        /// </summary>
        private void EnviarCorreo(Boolean interno = false)
        {
            if (grid.SelectedRows.Count != 1)
                return;

            Dictionary<String, Object> llaves = null;
            DataRow fila = null;

            llaves = ObtenerLlaves(grid.SelectedRows[0].Index);
            fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            int codcliente = 0;
            int numexp = -1;
            int yearexp = -1;
            DateTime? fechaFacturacion = null;
            int numSolicitudFirma = -1;

            // Expediente keys take precedence; the client code is only used when the row has no
            // related expediente number and year.
            try
            {
                if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
                {
                    numexp = (int)llaves["inumexp"];
                    yearexp = (int)llaves["iyear"];
                }
                else if (codcliente==0 && llaves.ContainsKey("icodcli"))
                {
                    codcliente = (int)llaves["icodcli"];
                    yearexp = -1;
                }
            }
            catch { }

            // An internal message gets the expediente number when a year was found and the client
            // code otherwise; for example a row with related expediente 120 and a positive year
            // sends 120 with that year.
            if (interno)
                Comun.Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(yearexp > 0 ? numexp : codcliente, yearexp, -1, numSolicitudFirma, fechaFacturacion);
            else
                AuxCorreos.EnviarCorreo(numEmpresa, numSolicitudFirma, fechaFacturacion, numexp, yearexp, codcliente, -1, null, 0);
        }

        public void EnviarCorreoConPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoSel = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Desconocido)
        {
            DataRow drFila = null;

            if (grid.SelectedRows.Count != 1)
                return;

            drFila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            int inumplantilla = -1;

            // A result of -1 means no template was chosen, and the email is not sent.
            inumplantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoSel, "Facturas", null, true);

            if (inumplantilla == -1)
                return;

            var llaves = ObtenerLlaves(grid.SelectedRows[0].Index);
            // The panel's own client wins when positive; otherwise the row's icodcli key is used,
            // for example panel 0 and key 57 gives 57.
            int codcliente = ((icodcli <= 0 && llaves.ContainsKey("icodcli")) ? Convert.ToInt32(llaves["icodcli"]) : icodcli);

            var entidades = new Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, Key>();
            // Only OFICIAL maps to the Facturas module; every other class uses the Proformas
            // entities.
            AuxPlantillasCorreo.AnhadirEntidadesPlantilla(entidades, tipo == ClaseCuenta.OFICIAL? ModulosControl.Facturas : ModulosControl.Proformas, llaves);

            AuxCorreos.EnviarCorreoConPlantilla(numEmpresa, entidades, codcliente, inumplantilla, "Facturas", 0, null, 0);
        }


        /// <summary>
        /// Envía el codcliente de la factura al frmEditarWhatsapp para mandar un mensaje
        /// </summary>
        private void EnviarWhatsapp()
        {
            if (grid.SelectedRows.Count != 1)
                return;

            var fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            Dictionary<String, Object> llaves = ObtenerLlaves(grid.SelectedRows[0].Index);
            // Same client rule as the template email: the panel's icodcli when positive, else the
            // row's key.
            var codcliente = (icodcli <= 0 && llaves.ContainsKey("icodcli")) ? Convert.ToInt32(llaves["icodcli"]) : icodcli;
            int? inumexp = !llaves.ContainsKey("inumexp") ? (int?)null : Convert.ToInt32(llaves["inumexp"]);
            int? iyear = !llaves.ContainsKey("iyear") ? (int?)null : Convert.ToInt32(llaves["iyear"]);
            // No message is opened when no positive client code could be found.
            if (codcliente > 0)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, codcliente, null, null, inumexp, iyear, null, null, null, false, null, null);
        }

        /// <summary>
        /// Obtiene las llaves de la fila actual
        /// </summary>
        Dictionary<String, Object> ObtenerLlaves(int RowIndex)
        {
            // Holds INUMFACTURA, YEARFACT, CODSUBUSU, then SERIE for OFICIAL or TIPOPROF for other
            // classes, then icodcli, plus inumexp and iyear only for related expedientes.
            Dictionary<String, Object> llaves = new Dictionary<string, object>();
            DataRow drFila = ((DataRowView)grid.Rows[RowIndex].DataBoundItem).Row;
            try
            {
                llaves.Add(INUMFACTURA, Convert.ToInt32(drFila[INUMFACTURA]));
                llaves.Add(YEARFACT, Convert.ToInt32(drFila[YEARFACT]));
                llaves.Add(CODSUBUSU, Convert.ToInt32(drFila[CODSUBUSU]));
                if (tipo == ClaseCuenta.OFICIAL)
                    llaves.Add(SERIE, drFila[SERIE].ToString());
                else
                    llaves.Add(TIPOPROF, Convert.ToInt32(drFila[TIPOPROF]));
                //Posiblemente codcliente. Depende de vista
                llaves.Add("icodcli", Convert.ToInt32(drFila["inumexp"]));

                // The related expediente keys are added only when their columns exist, parse as
                // integers and are positive; a DBNull becomes an empty string and fails to parse.
                // Each key is added on its own, so callers check both.
                int num = -1;
                if (drFila.Table.Columns.Contains("inumexprelacionado")
                    && int.TryParse(drFila["inumexprelacionado"].ToString(), out num)
                    && num > 0)
                {
                    llaves.Add("inumexp", num);
                }
                if (drFila.Table.Columns.Contains("iyearrelacionado")
                    && int.TryParse(drFila["iyearrelacionado"].ToString(), out num)
                    && num > 0)
                {
                    llaves.Add("iyear", num);
                }
            }
            catch (Exception ex)
            {
                // On any error the user gets a generic message, the exception is logged and the
                // keys added so far are returned, so the dictionary can be incomplete.
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Ha ocurrido un error al procesar la operación");
                LogManager.RecordMessage(string.Format("Excepción no contemplada: {0}",ex.ToString()));
            }

            return llaves;
        }

        /// <summary>
        /// CREAR ACTUACIONES PARA UNA FACTURA O PROFORMA.
        /// </summary>
        private void CrearActuacion(bool completa= false)
        {
            // The complete variant works on any selection; the quick variant below needs exactly
            // one row.
            if (completa)
            {
                if (grid.SelectedRows.Count == 0) return;

                DataRow drFila = null;

                if (grid.SelectedRows.Count == 1)
                {
                    drFila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                    AuxActuaciones.CrearActuacion(this, drFila);
                }
                else
                {
                    // Several rows are split into expediente pairs (number, year) and client
                    // codes, and each non-empty group opens one action form for all its entries.
                    List<int> lstCodcli = new List<int>();
                    List<int[]> lstPenexp = new List<int[]>();
                    for (int i = 0; i < grid.SelectedRows.Count; i++)
                    {
                        drFila = ((DataRowView)grid.SelectedRows[i].DataBoundItem).Row;
                        int index = grid.SelectedRows[i].Index;
                        var llaves = this.ObtenerLlaves(index);
                        if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
                        {
                            int[] lstPenCliSelec = new[] { (int)llaves["inumexp"], (int)llaves["iyear"] };
                            lstPenexp.Add(lstPenCliSelec);
                        }
                        else if (llaves.ContainsKey("icodcli")) lstCodcli.Add((int)llaves["icodcli"]);
                    }
                    if (lstCodcli.Count > 0) frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, lstCodcli, frmEditarActuacion.módulo.GestorConsultas, null, false, false, false, false).Show();
                    if (lstPenexp.Count > 0) frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto, lstPenexp, frmEditarActuacion.módulo.GestorConsultas, false, false, null, null).Show();

                }
            }
            else
            {
                if (grid.SelectedRows.Count != 1) return;
                DataRow drFila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                AuxActuaciones.CrearActuacionRapida(this, drFila, numEmpresa);
            }

        }

        /// <summary>
        /// Genera una imprimible o un PDF de las plantillas para las facturas seleccionadas. 
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="accionImprimir">Indica la opción que se realizará con la plantilla: imprimir,previsalizar, generar fichero, con firma manuscrita</param>
        /// <param name="mostrarSelecPlantilla"> Indica si se muestra la ventana de seleccion de la plantilla (ventanaSeleccion) </param>
        private void ImprimirPlantilla(bool pdf = false,
            WordHelper.accionImprimir accionImprimir = WordHelper.accionImprimir.imprimir,
            bool mostrarSelecPlantilla = true)
        {
            // Templates need at least one selected row and a client or expediente context.
            if (grid.SelectedRows.Count == 0 || (!esCliente && !esExpediente))
                return;

            // Expediente and client come from the first selected row only; without an expediente
            // the client code is placed in both inumexp and icodcliente.
            var llaves = ObtenerLlaves(grid.SelectedRows[0].Index);
            int inumexp = -1;
            int iyear = -1;
            int icodcliente = -1;

            if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
            {
                inumexp = (int)llaves["inumexp"];
                iyear = (int)llaves["iyear"];
                if (llaves.ContainsKey("icodcli"))
                    icodcliente = (int)llaves["icodcli"];
            }
            else if (llaves.ContainsKey("icodcli"))
            {
                inumexp = (int)llaves["icodcli"];
                icodcliente = inumexp;
            }


            bool datosAdjuntosGuadados = false;

            tipoPlantilla plantilla = ServicioPlantillas.GetTipoPlantillaFromClaseCuenta(tipo, esCliente);
            tipoPlantillaPredef plantPred = ServicioPlantillas.GetTipoPlantillaPredefFromClaseCuenta(tipo, esCliente);

            // The client type is taken from the panel's cliente when it is a client panel and
            // falls back to 0 otherwise.
            var tipoCliente = (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(esCliente ? (cliente?.tipobd ?? 0) : 0);

            //inumplan = Se guarda el valor obtenido en la selección de la plantilla.
            int inumplan = -1;

            //predef = Plantilla predefinida. Por defecto la predefinida, si existe.
            linedcto predef = AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, plantPred);

            //si existe plantilla predefinida y la selección de plantilla esta desabilitada. Guarda el inumplan de la plantilla predefinida
            if (predef != null && !mostrarSelecPlantilla)
            {
                // The predefined template is used directly only when it exists and the selection
                // window is not requested.
                inumplan = predef.id;
            }

            //si no existe la predefinida o esta habilitada la selección de la plantilla. Muestra la ventan de selección de plantillas.
            if (inumplan == -1 | mostrarSelecPlantilla)
            {
                // The selection window runs when there is no predefined template or when it was
                // asked for; inumplan then comes from the returned template, and -1 skips
                // printing.
                predef = WordHelper.SeleccionarPlantillaWord(instancia, numEmpresa, out datosAdjuntosGuadados,
                    false, esCliente, tipoCliente, plantilla, mostrarSelecPlantilla, true);

                inumplan = predef.id;
            }



            //Solo imprime/previsualiza/envia la plantilla si a finalizado el proceso de seleccion con exito.
            if (inumplan != -1)
            {

                // Each selected row is printed with its own keys; the multiple flag tells
                // WordHelper that more than one row is being processed.
                foreach (DataGridViewRow Fila in grid.SelectedRows)
                {
                    llaves = ObtenerLlaves(Fila.Index);

                    // Invoices use the Facturas attachment type; rows with TIPOPROF switch to the
                    // type of their document class.
                    Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Facturas;
                    //Obtener el tipo de IDocumento según el ClaseCuenta recibido
                    if (llaves.ContainsKey(TIPOPROF))
                    {
                        switch ((ClaseCuenta)Convert.ToInt32(llaves[TIPOPROF]))
                        {
                            case ClaseCuenta.PROFORMA:
                                tipoAdjunto = AdjuntosAuxiliar.TipoAdjunto.Proformas;
                                break;
                            case ClaseCuenta.PRESUPUESTO:
                                tipoAdjunto = AdjuntosAuxiliar.TipoAdjunto.Presupuestos;
                                break;
                            case ClaseCuenta.ALBARAN:
                                tipoAdjunto = AdjuntosAuxiliar.TipoAdjunto.Albaranes;
                                break;
                            case ClaseCuenta.PEDIDO:
                                tipoAdjunto = AdjuntosAuxiliar.TipoAdjunto.Pedidos;
                                break;
                            case ClaseCuenta.PARTE_TRABAJO:
                                tipoAdjunto = AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo;
                                break;
                        }
                    }


                    //se añaden las cabeceras con el INUMFACTURA, VEAR., CODSUBUSU
                    List<Parametro> paramCabecera = new List<Parametro>();

                    // These header parameters identify the document to the template: number, year
                    // and CODSUBUSU, then serie for invoices or tipoprof otherwise.
                    paramCabecera.Add(new Parametro(DbType.Int32, INUMFACTURA, llaves[INUMFACTURA]));
                    paramCabecera.Add(new Parametro(DbType.Int32, YEARFACT, llaves[YEARFACT]));
                    paramCabecera.Add(new Parametro(DbType.Int32, CODSUBUSU, llaves[CODSUBUSU]));
                    if (llaves.ContainsKey(SERIE))
                        paramCabecera.Add(new Parametro(DbType.String, SERIE, llaves[SERIE]));
                    else
                        paramCabecera.Add(new Parametro(DbType.Int32, TIPOPROF, llaves[TIPOPROF]));

                    // The client parameter comes from the first selected row and is the same for
                    // every printed row.
                    paramCabecera.Add(new Parametro(DbType.Int32, "icodcli", icodcliente));

                    if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
                    {
                        paramCabecera.Add(new Parametro(DbType.Int32, "inumexp", llaves["inumexp"]));
                        paramCabecera.Add(new Parametro(DbType.Int32, "iyear", llaves["iyear"]));
                    }
                    //Imprimir la plantilla
                    WordHelper.imprimirPlantilla(contexto, predef.plantilla, inumplan, plantilla, paramCabecera, tipoAdjunto, pdf, grid.SelectedRows.Count > 1, accionImprimir,
                        null, null, null, null, null, false, false, null);
                }

                //RECARGA LA CLASE ADJUNTOS
                mostrarAdjuntos();

                // Raises OnActualizar with null sender and arguments after attachments are
                // reloaded, so listeners can refresh.
                this.OnActualizar?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Loads an invoice when the keys contain SERIE, a proforma when they contain TIPOPROF, and
        /// returns null when they contain neither.
        /// </summary>
        private IFactura getIFactura(Dictionary<String, Object> llaves)
        {
            var inumfactura = Convert.ToInt32(llaves[INUMFACTURA]);
            var yearfact = Convert.ToInt32(llaves[YEARFACT]);
            var codsubusu = Convert.ToInt32(llaves[CODSUBUSU]);

            IFactura iFactura = null;
            if (llaves.ContainsKey(SERIE))
            {
                // string.Concat turns the stored object into a string and gives an empty string
                // for null.
                var serie = string.Concat(llaves[SERIE]);
                iFactura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, false);
            }
            else if (llaves.ContainsKey(TIPOPROF))
            {
                var tipoprof = Convert.ToInt32(llaves[TIPOPROF]);
                iFactura = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);

            }
            return iFactura;
        }

        /// <summary>
        /// Abre el formulario de cobros para la factura seleccionada
        /// </summary>
        private void Cobrar()
        {
            // Collections need exactly one selected row.
            if (grid.SelectedRows.Count != 1)
                return;
            DataRow drFila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            Dictionary<String, Object> llaves = ObtenerLlaves(grid.SelectedRows[0].Index);
            IFactura iFactura = getIFactura(llaves);
            // The client is looked up through the row's inumexp column, the same column
            // ObtenerLlaves stores as icodcli.
            var cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)drFila["inumexp"], true);
            // The collections form is always opened with the OFICIAL class, whatever kind of
            // document is selected.
            using (var form = new frmCobros(contexto, iFactura, ejercicio, ClaseCuenta.OFICIAL, cli))
            {
                form.ShowDialog();
            }
        }

    }
}
