/*
 * Drives the concept grid of an invoice or account panel. It answers the toolbar, menu and grid
 * events and offers public actions to print Word templates for the selected rows, export the
 * visible columns to Excel, import actuaciones as new concepts and turn chosen accounts into a new
 * document through the invoice editor. Most handlers read the current row through
 * getConceptoSeleccionado and the shared panel state: cliente, configuracion, factura and the
 * accesobotones flag, which blocks editing. The pairs codigo/iyear and cod/anho supply the
 * expediente context, and codigo wins whenever it is positive.
 */
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.Facturas;
using Comun.Facturas.Clases;
using Comun.Facturas.Pestañas;
using Comun.Historial;
using Comun.PlantillasWord.Auxiliar;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo.Auxiliar;
using static Modelo.Auxiliar.ExcelExport;
using Modelo.Conversores;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Microsoft.Win32;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Modelo.Servicios.ServicioFacturacion;
using Comun.VideoConferencia;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConceptos : MNUserControl
    {
        #region Metodos Publicos
        /// <summary>
        /// Lets the user pick a template (HistorialExpediente or HistorialCliente, by esExpediente)
        /// and prints it for every selected row. Only the current concept decides the expediente or
        /// client context passed along. Choosing no template, or having no rows selected, ends the
        /// method without printing.
        /// </summary>
        public void imprimirPlantillaWord(bool enPdf, bool wacom = false)
        {
            int idPlantilla = -1;
            string plantilla = "";
            Modelo.Plantillas.tipoPlantilla tipopl = esExpediente ? Modelo.Plantillas.tipoPlantilla.HistorialExpediente : Modelo.Plantillas.tipoPlantilla.HistorialCliente;
            bool soloMaster = false;
            var pl = Comun.PlantillasWord.Auxiliar.WordHelper.SeleccionarPlantillaWord(instancia, numEmpresa, out soloMaster, true, true, tipoPlant: tipopl);
            if (pl != null)
            {
                idPlantilla = pl.id;
                plantilla = pl.plantilla;
            }
            if (idPlantilla == -1)
                return;
            var accion = WordHelper.accionImprimir.imprimir;
            // The Wacom menu calls this with enPdf true and wacom true. Otherwise the action stays
            // the plain print.
            if (wacom)
                accion = WordHelper.accionImprimir.firmaWacom;

            if (grid.SelectedRows.Count == 0)
                return;

            // -1 means no expediente or year. For example, an expediente concept with
            // inumexprelacionado 120 and a year set gives numexp 120 and that year. An expediente
            // concept with no relation keeps both at -1. A client view sets numexp to the client
            // code and leaves year at -1.
            int numexp = -1, year = -1;
            var altaAdjuntos = getConceptoSeleccionado();
            if (esExpediente && altaAdjuntos.inumexprelacionado > 0 && altaAdjuntos.iyearrelacionado > 0)
            {
                numexp = altaAdjuntos.inumexprelacionado.Value;
                year = altaAdjuntos.iyearrelacionado.Value;
            }
            else if (!esExpediente)
                numexp = altaAdjuntos.icodcli.Value;
            WordHelper.ImprimirPlantillaCuentas(contexto, grid.SelectedRows.Cast<DataGridViewRow>().ToArray(), idPlantilla, soloMaster, plantilla, accion, enPdf, numexp, year, altaAdjuntos.icodcli.Value);
        }
        /// <summary>
        /// Only works in GeneralCuentas mode. Grid field names are mapped to the column names of
        /// the account table, so "precio" becomes "fsalidaseuro" and "iva" becomes "euroiva". Names
        /// not in the map pass through unchanged. Hidden columns are left out.
        /// </summary>
        public void ExportarAExcel()
        {
            if (!GeneralCuentas)
                return;
            var CorrespondenciaTablaICuenta = new Dictionary<string, string>
            {
                ["descripcion"] = "sdescripcion",
                ["fecha"] = "dfecha",
                ["preciounitario"] = "fpreciounitario",
                ["precio"] = "fsalidaseuro",
                ["importeEntrada"] = "fentradaseuro",
                ["iva"] = "euroiva",
                ["irpf"] = "euroirpf"
            };
            var listaCols = new List<Modelo.Auxiliar.ExcelExport.Columna>();
            Columnas?
                .Where(c => c.Visible).ToList()
                .ForEach(col => {
                    col.Campo = CorrespondenciaTablaICuenta.ContainsKey(col.Campo) ? CorrespondenciaTablaICuenta[col.Campo] : col.Campo;
                    listaCols.Add(Auxiliar.AuxExportadorExcel.ObtenerColumnaExcel(col, "remesa"));
                });
            // Covers both a null Columnas and no visible column. In either case no template dialog
            // is opened.
            if (listaCols.Count() == 0)
                return;
            using (var frm = Comun.Auxiliar.frmExcelplantillas.CrearFormularioExcelPlantillas(contexto, _tabla, listaCols))
            {
                // The null-conditional call allows the factory to return no form.
                frm?.ShowDialog();
            }
        }
        /// <summary>
        /// Opens an actuación picker and adds the chosen actuaciones as NUEVO concepts. For each
        /// one, every billable service row is added first, then a concept for the actuación itself.
        /// Positive codaux and anhoaux together select the expediente list. Anything else selects
        /// the client list.
        /// </summary>
        public void ImportarActuaciones(int codaux, int anhoaux = -1)
        {
            // A blocked panel shows the proforma or invoice message, depending on the type of
            // factura, and imports nothing.
            if (accesobotones)
            {
                if (factura is Modelo.Entidades.proforma)
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(PROFORMA_TRASPASADA);
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(FACTURA_COBRADA);
                return;
            }
            if (cliente.icodcli <= 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Debes seleccionar un cliente antes de poder importar una actuación.");
                return;
            }

            frmListaActuaciones frm;
            if (codaux > 0 && anhoaux > 0)
                frm = frmListaActuaciones.CrearFormularioListaSegexp(contexto, codaux, anhoaux, true, null, true);
            else
            {
                int codClienteFr;
                // Client used for the list. It is the related client for Prevcobros with clifactu
                // set. Otherwise it is codaux when that is positive with no valid year, which is
                // what happens when the caller has a code but a year of 0 or less. Otherwise it is
                // the panel's client.
                if (Tipo == ETipo.Prevcobros && clifactu && _icodclirelacionado != null)
                    codClienteFr = _icodclirelacionado.Value;
                else
                    codClienteFr = (codaux > 0 && anhoaux <= 0) ? codaux : cliente.icodcli;
                frm = frmListaActuaciones.CrearFormularioListaSegcli(contexto, codClienteFr, false, null, true, false);
            }
            if (frm == null)
                return;

            using (frm)
            {
                frm.InvalidarEnSeleccionCompleta = Tipo == ETipo.Pendiente;
                if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                bool anhadido = false;
                foreach (var idAct in frm.IdsActuacionesSel)
                {
                    DataTable tabla = new DataTable();
                    segexp segexpSel = null;
                    segcli segcliSel = null;
                    if (codaux > 0 && anhoaux > 0)
                    {
                        segexpSel = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, idAct, false);
                        // Actuaciones that can no longer be found are skipped. They don't count
                        // toward anhadido.
                        if (segexpSel == null)
                            continue;
                        tabla = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, segexpSel.inumexp, segexpSel.iyear, segexpSel.dfechaact, segexpSel.linea);
                    }
                    else
                    {
                        segcliSel = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, idAct, true);
                        if (segcliSel == null)
                            continue;
                        tabla = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, segcliSel.icodcli, segcliSel.dfechaact, segcliSel.linea);
                    }

                    // A null table only skips the service lines. The concept for the actuación
                    // itself is still added below.
                    if (tabla != null)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            segclider dacli = Clases.AuxFacturacion.parsearFilaaSegclider(fila, cliente);
                            cuencli altaAdjuntos = Clases.AuxFacturacion.GetCuencliFromSegclider(instancia, numEmpresa, dacli, cliente, true);
                            AñadirConcepto(Concepto.FromICuenta(altaAdjuntos, Concepto.estadoConcepto.NUEVO, true));
                        }
                    }
                    // Only one of segcliSel and segexpSel is non-null here, depending on the
                    // branch taken above. Both are passed along.
                    var cuenta = Clases.AuxFacturacion.GetCuencliFromSegcli(instancia, numEmpresa, configuracion, segcliSel, cliente, segexpSel, false);
                    AñadirConcepto(Concepto.FromICuenta(cuenta, Concepto.estadoConcepto.NUEVO, true));
                    // Set as soon as any actuación is added, even one with no service rows.
                    anhadido = true;
                }
                if (!anhadido)
                {
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se ha podido añadir ningún concepto nuevo.");
                    return;
                }
                // Raised with null sender and args once the concepts are added, and only when
                // iyear is negative.
                if (iyear < 0)
                    ImpedirCambiarCliente?.Invoke(null, null);
            }
        }
        #endregion

        #region Eventos Gui
        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// A blocked panel explains why instead of adding.
        /// </summary>
        void btnAltas_Click(object sender, EventArgs e)
        {
            if (accesobotones)
                MostrarMensajeNoAccesobotones("dar de alta");
            else
                Altas();
        }
        /// <summary>
        /// Checks run in order: operator permission (siBorCue null or 0 denies), the editing block,
        /// non-invoiced accounts in GeneralCuentas mode, and the saldo check. After the removal the
        /// last row is selected, with index -1 when the grid is empty.
        /// </summary>
        void btnBajas_Click(object sender, EventArgs e)
        {
            if ((operador.siBorCue ?? 0) == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No tienes permiso para dar de baja conceptos.");
                return;
            }
            if (accesobotones)
                MostrarMensajeNoAccesobotones("dar de baja");
            else
            {
                if (GeneralCuentas && !SonCuentasNoFacturadas())
                    return;
                if (EsSaldoEnPrevias(false))
                    return;
                Bajas();
                SeleccionarFila(grid.Rows.Count - 1);
            }
        }
        void btnModificar_Click(object sender, EventArgs e)
        {
            ComprobarModificar();
        }
        /// <summary>
        /// For an invoice calculated by totals without permission, COBROS_FACTURADOS is filled with
        /// the action text and the entity type name. Every lowercase "s" is removed from that name,
        /// so a type named "proformas" would read "proforma". Otherwise the proforma or invoice
        /// message is shown, chosen by the type of factura.
        /// </summary>
        void MostrarMensajeNoAccesobotones(string stexto)
        {
            if (factura.bcalculoportotal == 1 && !PermitirModificarFacturaPorTotales)
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format(COBROS_FACTURADOS, stexto, factura.GetType().Name.Replace("s", "")));
            else
            {
                if (factura is Modelo.Entidades.proforma)
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(PROFORMA_TRASPASADA);
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(FACTURA_COBRADA);
            }
        }
        /// <summary>
        /// The Down button passes +1 and the Up button passes -1 to IncrementarNumeroConcepto.
        /// </summary>
        private void btnNumeroDown_Click(object sender, EventArgs e)
        {
            IncrementarNumeroConcepto(1);
        }

        private void btnNumeroUp_Click(object sender, EventArgs e)
        {
            IncrementarNumeroConcepto(-1);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking it doesn't open the editor. The
            // buttons must also be visible.
            if (e.RowIndex != -1 && MostrarBotonesGrid)
                ComprobarModificar();
        }
        /// <summary>
        /// Accepted quick entries are added and then go through Altas. A blocked panel rejects them
        /// with the same messages as the import.
        /// </summary>
        private void pnlAltaRapida_ConceptoAceptado(object sender, ConceptoRapido nuevo)
        {
            if (accesobotones)
            {
                if (factura is Modelo.Entidades.proforma)
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(PROFORMA_TRASPASADA);
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(FACTURA_COBRADA);
                return;
            }
            AñadirConcepto(nuevo);
            Altas();
        }
        private void pnlAltaRapida_ConceptoEditar(object sender, ConceptoRapido nuevo)
        {
            // The quick entry is expanded into a full account line, using the tax caches and the
            // last properties, before it opens in the full editor. The concept is added only if
            // the editor returns OK.
            var cueNueva = nuevo.ToCuencli(cachetiposiva, cachetiposirpf, configuracion, configuracion_contable, cliente, UltimasPropiedades);
            var frmEditarConcepto = new frmEditarConceptoActu(contexto, Concepto.FromICuenta(cueNueva, Concepto.estadoConcepto.NUEVO, true), esRecibida, esPrevision);
            if (frmEditarConcepto.ShowDialog(this) == DialogResult.OK)
            {
                var altaAdjuntos = frmEditarConcepto.Concepto;
                AñadirConcepto(altaAdjuntos);
            }
        }
        /// <summary>
        /// codigo/iyear take priority over cod/anho. If neither code is positive, both values stay
        /// -1 and the client list is used. If codigo is positive but iyear is 0 or less,
        /// ImportarActuaciones treats codigo as a client code.
        /// </summary>
        private void btnImportarActu_Click(object sender, EventArgs e)
        {
            int numexp = -1;
            int year = -1;
            if (codigo > 0)
            {
                numexp = codigo;
                year = iyear;
            }
            else
            {
                if (cod > 0)
                {
                    numexp = cod;
                    year = anho;
                }
            }
            ImportarActuaciones(numexp, year);
        }

        /// <summary>
        /// Listeners are notified before the indicators are rebuilt and the list is re-sorted by
        /// concept number.
        /// </summary>
        void conceptos_ListChanged(object sender, ListChangedEventArgs args)
        {
            ConceptosModificados?.Invoke(sender, args);
            CrearIndicadores(false);
            ReordenarConceptosPorNumero();
        }

        private void pnlConceptos_Resize(object sender, EventArgs e)
        {
            Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Reloads only with the search box shown in GeneralCuentas mode. It resolves code and year
        /// the same way as btnImportarActu_Click. Pending concepts and saldos use different
        /// loaders.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            if (MostrarBuscador && GeneralCuentas)
            {
                int numexp = -1;
                int year = -1;
                if (codigo > 0)
                {
                    numexp = codigo;
                    year = iyear;
                }
                else
                {
                    if (cod > 0)
                    {
                        numexp = cod;
                        year = anho;
                    }
                }
                if (Tipo == ETipo.Pendiente)
                    CargarConceptosPendientes(numexp, year);
                else
                    CargarSaldos(numexp, year);
            }
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            using (var frmAdjuntos = new frmMostrarAdjuntos(true))
            {
                var altaAdjuntos = getConceptoSeleccionado();
                // Attachments are keyed by client, line and date. A concept missing any of these
                // returns before the dialog opens, and the using block still disposes the form.
                if ((altaAdjuntos?.icodcli ?? -1) <= 0 || (altaAdjuntos.linea ?? -1) <= 0 || altaAdjuntos.fecha == null)
                    return;
                frmAdjuntos.CargarDatosCuentas(contexto, altaAdjuntos.icodcli.Value, altaAdjuntos.linea.Value, altaAdjuntos.fecha.Value, altaAdjuntos.inumexprelacionado, altaAdjuntos.iyearrelacionado);
                frmAdjuntos.ShowDialog();
            }
        }
        private void mnuImprimirPlantWord_Click(object sender, EventArgs e)
        {
            imprimirPlantillaWord(false);
        }

        private void mnuImprimirPlantPDF_Click(object sender, EventArgs e)
        {
            imprimirPlantillaWord(true);
        }
        private void mnuImprimirPlantWacom_Click(object sender, EventArgs e)
        {
            imprimirPlantillaWord(true, true);
        }

        private void btnFacturar_Click(object sender, EventArgs e)
        {
            // In multi-select view only the checked concepts are used. Otherwise every concept in
            // the list is used.
            var conceptosAMarcar = TipoVista == Auxiliar.Disenho.ETipoVista.SeleccionMultiple ? ConceptosSeleccionados : Conceptos;
            if(conceptosAMarcar.Count == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No hay cuentas seleccionadas");
                return;
            }
            // A single concept must itself be billable and gets a specific message. With several
            // concepts, the non-billable ones are just filtered out below.
            var soloFacturables = conceptosAMarcar.Count > 1;
            if(!soloFacturables && conceptosAMarcar[0].facturar != true)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se puede Facturar la cuenta porque está marcada para No Facturar");
                return;
            }
            if((cliente?.icodcli ?? 0) <= 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo($"No se ha podido recuperar el cliente {(esExpediente ? "principal" : "")}");
                return;
            }
            var faccuentasFacturables = conceptosAMarcar.Where(x => x.facturar == true).ToList();
            if(faccuentasFacturables.Count == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No existen cuentas facturables en la selección");
                return;
            }
            // A positive tipoprof marks an account that belongs to a proforma. If all of them do,
            // nothing is billed. Otherwise they are reported and removed, so 5 billable accounts
            // with 2 proforma ones go on as 3.
            var cuentasProforma = faccuentasFacturables.Where(x => (x.tipoprof ?? 0) > 0).ToList();
            if (cuentasProforma.Count > 0)
            {
                bool todas = cuentasProforma.Count == faccuentasFacturables.Count;
                string mensaje = $"{(todas?"Estas cuentas pertenecen a una proforma,":"Hay cuentas que pertenecen a una proforma en la selección, ")}" +
                    $"para poder facturarlas hazlo desde la pestaña Proformas";
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(mensaje);
                if (todas)
                    return;
                faccuentasFacturables = faccuentasFacturables.Except(cuentasProforma).ToList();
            }
            // Comprobamos si mostramos modal para seleccionar el tipo a Facturar
            ClaseCuenta tipoSelecArt = ClaseCuenta.OFICIAL;
            var listaArt = new Dictionary<string, object>();

            if (configuracion.bverproforma == 1)
                listaArt.Add(ClaseCuenta.PROFORMA.ToDescription(), ClaseCuenta.PROFORMA);
            listaArt.Add(ClaseCuenta.OFICIAL.ToDescription(), ClaseCuenta.OFICIAL);
            if (configuracion.bverAlbaran == 1)
                listaArt.Add(ClaseCuenta.ALBARAN.ToDescription(), ClaseCuenta.ALBARAN);
            if (configuracion.bverPedido == 1)
                listaArt.Add(ClaseCuenta.PEDIDO.ToDescription(), ClaseCuenta.PEDIDO);
            if (configuracion.bverPresupuesto == 1)
                listaArt.Add(ClaseCuenta.PRESUPUESTO.ToDescription(), ClaseCuenta.PRESUPUESTO);
            if (configuracion.bverParteTrab == 1)
                listaArt.Add(ClaseCuenta.PARTE_TRABAJO.ToDescription(), ClaseCuenta.PARTE_TRABAJO);

            // With only OFICIAL available, no dialog is shown and OFICIAL is used.
            if (listaArt.Count > 1)
            {
                var seleArt = new frmSeleccionarValorEnCombo("Facturar Cuentas",
                                                             "Selecciona el tipo:",
                                                             listaArt,
                                                             ComboBoxStyle.DropDownList, "pnlConceptos", null);

                // Cancelling, or confirming with a blank choice, aborts the billing.
                if (seleArt.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(seleArt.Seleccionado))
                    return;
                tipoSelecArt = (ClaseCuenta)seleArt.ValorSeleccionado;
            }
            // The expediente code and year are sent only in expediente mode. Otherwise -1 is sent
            // for both.
            using (var frmFactura = frmEditarFactura.CrearFormAltaFacturaFromCuentas(contexto, ejercicio, tipoSelecArt, cliente?.icodcli??-1, faccuentasFacturables, esExpediente ? cod : -1, esExpediente ? anho : -1, null))
            {
                if (frmFactura.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    OnFacturado?.Invoke(sender, tipoSelecArt);
                    string mensaje = "Se ha creado {0} {1} correctamente"; 
                    string articulo;
                    // Picks the Spanish article for the message: "la" for OFICIAL and PROFORMA,
                    // "el" for every other type.
                    switch (tipoSelecArt)
                    {
                        case ClaseCuenta.OFICIAL:
                        case ClaseCuenta.PROFORMA:
                            articulo = "la";
                            break;
                        default:
                            articulo = "el";
                            break;
                    }
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format(mensaje, articulo, tipoSelecArt.ToDescription()));
                }
                else
                {
                    // If the editor is cancelled, the accounts that were passed are marked
                    // MODIFICADO.
                    faccuentasFacturables.ForEach(c => c.estado = Concepto.estadoConcepto.MODIFICADO);
                }
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExportarAExcel();
        }
        private void btnConfig_Click(object sender, EventArgs e)
        {
            OnConfiguracion?.Invoke(sender, e);
        }
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            OnActualizar?.Invoke(sender, e);
        }
        private void btnCorreo_Click(object sender, EventArgs e)
        {
            Correo();
        }
        private void mnuCorreoNuevo_Click(object sender, EventArgs e)
        {
            Correo();
        }

        private void mnuCorreoPlantilla_Click(object sender, EventArgs e)
        {
            CorreoConPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.PLAEXE);
        }

        private void mnuCorreoValoracion_Click(object sender, EventArgs e)
        {
            CorreoConPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones);
        }

        private void whatsappToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Whatsapp();
        }
        private void mnuCorreoInterno_Click(object sender, EventArgs e)
        {
            MensajeInterno();
        }
        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            // No conference is created while no client is loaded.
            if (cliente != null)
                FactoriaConferencias.CrearConferencia(FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, cliente.icodcli);
        }

        private void menuActuacionRapida_Click(object sender, EventArgs e)
        {
            Actuacion();
        }

        private void menuActuacionCompleta_Click(object sender, EventArgs e)
        {
            Actuacion(true);
        }

        /// <summary>
        /// Runs only with exactly one selected row and configuracion.bverContPGC equal to 1. The
        /// concept is converted to an account line and cast to cuencli for the posting service.
        /// </summary>
        private void EnviarADiarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            var fbaja = getConceptoSeleccionado();
            if (configuracion.bverContPGC == 1)
            {
                string sErrores = "";
                var conceptoEnviar = fbaja.ToICuenta(configuracion, configuracion_contable, cliente);
                int resultado = Modelo.Factorias.Servicios.ServicioContabilidad.EnviarCuentaADiario(instancia, numEmpresa, (cuencli)conceptoEnviar, configuracion, out sErrores);
                // Diario, asiento and yearconta are copied back to the grid concept only when the
                // result is positive and the sent account came back with diario "S". Null asiento
                // or yearconta values leave the old ones in place.
                if (resultado > 0)
                {
                    // En fbaja hay que actualizar el diario, asiento y el año cuando se pase al diario
                    if (conceptoEnviar.diario == "S")
                    {
                        fbaja.diario = conceptoEnviar.diario;
                        if (conceptoEnviar.asiento != null)
                            fbaja.asiento = conceptoEnviar.asiento;
                        if (conceptoEnviar.yearconta != null)
                            fbaja.yearconta = conceptoEnviar.yearconta;
                    }
                }
                // Errors are shown whenever the service reports any, even when the posting
                // returned a positive result.
                if (!string.IsNullOrEmpty(sErrores))
                {
                    sErrores += "\n";
                    MessageBox.Show(sErrores, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Flips the facturar flag of the single selected concept, and a null flag counts as false.
        /// A "VARIOS" concept can be switched off but never switched on. The concept's current date
        /// is stored in FechaAntiguaConcepto before ConceptoModificado runs.
        /// </summary>
        private void mnuMarcarFacturar_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            var concepto = getConceptoSeleccionado();
            if (concepto.stipo == "VARIOS" && concepto.facturar != true)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se puede facturar");
            }
            else
            {
                concepto.facturar = concepto.facturar != true;
                concepto.estado = Concepto.estadoConcepto.MODIFICADO;
                FechaAntiguaConcepto = concepto.fecha;
                ConceptoModificado();
            }
        }

        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right click in GeneralCuentas mode. Sending to the
            // diary is enabled only for pending concepts with PGC accounting on. The billing
            // toggle is visible only for pending concepts.
            if (GeneralCuentas && e.Button == MouseButtons.Right)
            {
                EnviarADiarioToolStripMenuItem.Enabled = Tipo == ETipo.Pendiente && configuracion.bverContPGC == 1;
                mnuMarcarFacturar.Visible = Tipo == ETipo.Pendiente;
                mnuRejilla.Show(Cursor.Position);
            }
        }
        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            Whatsapp();
        }
        #endregion

        #region Metodos Estaticos
        /// <summary>
        /// False for a null list. For a list of 3 concepts, indices 0 to 2 are valid, while -1 and
        /// 3 are not.
        /// </summary>
        public static bool esRowIndexValido(global::Controles.SortedBindingList<Concepto> lista, int RowIndex)
        {
            return lista != null && RowIndex >= 0 && RowIndex < lista.Count;
        }
        #endregion

    }
}
