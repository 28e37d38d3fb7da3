/*
 * Shows the company's remittances in a read-only grid and runs the actions on the selected one:
 * marking or unmarking collection, posting to the accounting journal, building the bank file,
 * printing, Excel export, deletion, and opening a query of receipts still to remit. Rows come from
 * ServicioRemesas.obtenerListaRemesas through the base list's CargarDatos. After each load the
 * filter is applied and the visible count and amount total are sent out through
 * CalculoIndicadores. Selection changes and finished collection actions raise RemesaSeleccionada
 * with the remittance id, or -1 when nothing is selected. Inicializar must run once before use,
 * and every reload goes through the CargarTabla overloads, which keep GridRefreshing set while
 * they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Comun.Auxiliar;

using Controles.Grid;

using Comun.AppContext;
using Modelo;
using Comun.Facturas.Forms;
using Modelo.PlantillasWord.Auxiliar;
using Modelo.Gestor;
using Modelo.Auxiliar;
using Comun.Facturas.Pestañas;
using Modelo.Entidades;

namespace Comun.Facturas.Pestañas
{
    /// <summary>
    /// Remittance list tab built on MNElementList, which supplies the grid, the table `tabla`, row
    /// selection, filters and the load cycle that this class overrides.
    /// </summary>
    public class pnlPestañaRemesas : MNElementList
    {
        #region Propiedades
        /// <summary>
        /// These properties read AppContext on every access, so a change of company, instance,
        /// operator or fiscal year in the context is picked up by the next action.
        /// </summary>
        private int numEmpresa
        {
            get { return AppContext.AppContext.numEmpresa; }
        }
        private string instancia
        {
            get { return AppContext.AppContext.instancia; }
        }
        private config configuracion
        {
            get { return AppContext.AppContext.configuracion; }
        }
        private Operador ope
        {
            get { return AppContext.AppContext.operador; }
        }
        private int ejercicio
        {
            get { return AppContext.AppContext.ejercicio; }
        }
        /// <summary>
        /// Each service is fetched from the factory on every access rather than kept in a field.
        /// </summary>
        private Modelo.Servicios.ServicioRemesas.ServicioRemesas ServicioRemesas
        {
            get
            { return Modelo.Factorias.Servicios.ServicioRemesas; }
        }
        private Modelo.Servicios.ServicioCobros.ServicioCobros ServicioCobros
        {
            get
            { return Modelo.Factorias.Servicios.ServicioCobros; }
        }

        private Modelo.Servicios.ServicioContabilidad.ServicioContabilidad ServicioContabilidad
        {
            get
            { return Modelo.Factorias.Servicios.ServicioContabilidad; }
        }
        private Modelo.Servicios.ServicioFacturacion.ServicioFacturacion ServicioFacturacion
        {
            get
            { return Modelo.Factorias.Servicios.ServicioFacturacion; }
        }
        private Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas ServicioGestorConsultas
        {
            get
            { return Modelo.Factorias.Servicios.ServicioGestorConsultas; }
        }
        #endregion
        #region Eventos
        /// <summary>
        /// Raised with the selected remittance id on selection change, or -1 when no row is
        /// selected, and again after collection is marked or unmarked.
        /// </summary>
        public event SeleccionarRemesa RemesaSeleccionada;
        public delegate void SeleccionarRemesa(int idRemesa);

        /// <summary>
        /// Receives the number of rows that pass the current filter and the sum of their amounts.
        /// </summary>
        public event RecalcularIndicador CalculoIndicadores;
        public delegate void RecalcularIndicador(int numRemesas, decimal totalRemesas);
        #endregion

        private List<IColumnaGrid> _columnas = null;
        /// <summary>
        /// Built lazily and cached, so the grid, the Excel export and any later call all share the
        /// same column list.
        /// </summary>
        private List<IColumnaGrid> Columnas
        {
            get
            {
                if (_columnas == null)
                {

                    _columnas = new List<IColumnaGrid>();
                    _columnas.Add(new ColumnaGridNumero("Núm Remesa", "idremesa", 10, true));
                    _columnas.Add(new ColumnaGridTexto("Fecha Remesa", "fecharemesa", 100));
                    _columnas.Add(new ColumnaGridTexto("Banco", "banco", 250));
                    _columnas.Add(new ColumnaGridMoneda("Importe", "Importe", 100, true));
                    _columnas.Add(new ColumnaGridTexto("IBAN", "IBAN", 150));
                    _columnas.Add(new ColumnaGridTexto("Comentario", "Comentario", 250, true, false, null));
                    _columnas.Add(new ColumnaGridTexto("Fecha Cobro", "fechacobro", 100));
                    // Image lookup matches on the boxed key, so (short)1 matches only a short cell
                    // value and (int)1 below matches only an int; a key of the wrong numeric type
                    // would show the NoRealizada image for every row. Cobrar also reads this field
                    // as short.
                    _columnas.Add(new ColumnaGridImagen("Cobrado", "cobrado", 50, new Dictionary<object, Image>() { { (short)1, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, true));
                    // The journal column's last argument depends on configuration: it is true only
                    // when bverContPGC equals 1.
                    _columnas.Add(new ColumnaGridImagen("Diario", "diario", 50, new Dictionary<object, Image>() { { (int)1, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, (_configuracion.bverContPGC == 1) ? true : false));
                    // The bank id is kept in the grid because GenerarXML needs it to decide
                    // whether the bank file can be built.
                    _columnas.Add(new ColumnaGridTexto("", "idbanco", 10, false));
                    _columnas.Add(new ColumnaGridTexto("Cuenta Contable Cobro", "ctacobrado", 100));
                }

                return _columnas;
            }
        }

        /// <summary>
        /// Set only while Inicializar runs, so GridSelectionChanged does not raise
        /// RemesaSeleccionada for selections the grid makes while it is being built.
        /// </summary>
        private bool inicializando;

        private System.ComponentModel.IContainer components = null;

        #region Constructora
        public pnlPestañaRemesas()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// Must be called once after construction. PK_UNO is set before CrearRejilla, and
        /// EliminarElemento later reads it to get the id of the selected row.
        /// </summary>
        public void Inicializar()
        {
            inicializando = true;

            PermiteModificar = MostrarBotonesGrid = false;
            string ConfigKey = "Comun\\Facturas\\gridremesas";
            PK_UNO = "idremesa";
            CrearRejilla(Columnas, ConfigKey, "idremesa");
            // The date filter saves its period under this key, so the chosen range is restored the
            // next time it is opened.
            inicializarFiltros("Comun\\Facturas\\frmRemesas\\filtroFechas", new OpcionesGuardarRegistro() { GuardarPeriodoFechas = true });
            RecalcularIndicadores();

            DeshabilitarEdicion();

            inicializando = false;
        }

        public void CargarDatos2()
        {
            CargarTabla(true);
        }

        /// <summary>
        /// try/finally resets GridRefreshing even when the base load throws. Without that reset the
        /// flag would stay set after a failed reload.
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {
            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Toggles the collection state of the selected remittance. When it is already collected
        /// (cobrado == 1) and the user confirms, the mark is removed from every linked receipt
        /// forecast; otherwise the collection dialog opens. The table reloads in every case, even
        /// when the user declines the confirmation.
        /// </summary>
        internal void Cobrar()
        {
            DataRow currRow = GetFilaSeleccionada()?.Row;
            if (currRow == null) return;

            int idRemesa = currRow.Field<int>("idremesa");
            bool cobrado = (currRow.Field<short>("cobrado") == 1);
            if (cobrado) //quitar marca de cobro
            {
                if (MessageBoxHelper.Confirm("La remesa ya está cobrada. ¿Deseas eliminar la marca de cobro?"))
                {
                    // Each receipt forecast linked to the remittance is unmarked one by one, and
                    // its journal entries are deleted in the same call (Diario).
                    List<int> aux = ObtenerIDsCobros(idRemesa);
                    foreach (int idprevcobro in aux)
                        ServicioCobros.quitarMarcaDeCobroAPrevisionDeCobro(instancia, numEmpresa, idprevcobro, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario);

                    // Listeners are told again so any panel showing this remittance's details
                    // reloads it.
                    RemesaSeleccionada?.Invoke(idRemesa);
                }
            }
            else
            {
                using (frmCobrarRemesa frm = new frmCobrarRemesa(_configuracion, idRemesa, true))
                {
                    frm.ShowDialog();
                }

                RemesaSeleccionada?.Invoke(idRemesa);
            }

            CargarTabla();
        }

        /// <summary>
        /// Each grid column is mapped to an Excel column with the "remesa" context. The template
        /// form factory can return null, so the form is shown only when one was created.
        /// </summary>
        internal void ExportarAExcel()
        {

            List<Modelo.Auxiliar.ExcelExport.Columna> listaCols = new List<Modelo.Auxiliar.ExcelExport.Columna>();
            Columnas.ForEach(col => listaCols.Add(AuxExportadorExcel.ObtenerColumnaExcel(col, "remesa")));
            if (listaCols.Count() == 0) return;
            using (frmExcelplantillas frm = frmExcelplantillas.CrearFormularioExcelPlantillas(bco, tabla, listaCols))
            {
                if (frm != null)
                    frm.ShowDialog();
            }
        }    

        /// <summary>
        /// Builds the bank file for the selected remittance. It needs a bank id on the row; without
        /// one the user is asked to fill in the IBAN instead.
        /// </summary>
        internal void GenerarXML()
        {

            DataRow currRow = GetFilaSeleccionada()?.Row;
            if (currRow == null) return;

            bool bSEPA = false;

            int idremesa = currRow.Field<int>("idremesa");


            // The row is looked up again in the whole table by id, which finds it even if the
            // current filter would hide it.
            DataRow dr = tabla.Select("idremesa = " + idremesa).FirstOrDefault();


            if (!dr.IsNull("idbanco"))
            {
                int idbanco = Convert.ToInt32(dr["idbanco"]);
                string comentario2 = currRow.Field<string>("comentario");
                Modelo.Entidades.remesas remesa = ServicioRemesas.buscarRemesa(_instancia, _numEmpresa, idremesa);

                List<Modelo.Entidades.AgrLinereme> lineremes = ServicioRemesas.buscarAgrLineremePorIdRemesa(_instancia, _numEmpresa, remesa.idremesa);

                // Any non-null result from buscarAgrLineremePorIdRemesa, including an empty list,
                // opens the format form in SEPA mode.
                if (lineremes != null)
                {
                    bSEPA = true;
                }

                using (frmRemesasFormato frm = new frmRemesasFormato(idbanco, comentario2, remesa, bSEPA))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                MessageBoxHelper.ShowInfo("Es necesario cubrir el dato del IBAN.");
            }
        }

        /// <summary>
        /// Returns -1 when no row is selected, the same value GridSelectionChanged uses for no
        /// selection.
        /// </summary>
        internal int IdRemesaSeleccionada()
        {
            DataRow currRow = GetFilaSeleccionada()?.Row;
            if (currRow == null) return -1;
            return currRow.Field<int>("idremesa");
        }

        /// <summary>
        /// Posts the selected remittance to the journal. A remittance with no date is skipped
        /// without a message. The checks run in order: the session's fiscal year must exist, must
        /// not be closed, and the user must confirm. The year checked is the session's ejercicio,
        /// not the year of the remittance date.
        /// </summary>
        internal void EnviarADiario()
        {
            DataRow currRow = GetFilaSeleccionada()?.Row;
            if (currRow == null) return;

            int idremesa = currRow.Field<int>("idremesa");
            DateTime fecha = currRow.Field<DateTime?>("fecharemesa") ?? DateTime.MinValue;
            if (fecha == DateTime.MinValue) return;

            string msg = string.Empty;
            if (!ServicioContabilidad.ExisteEjercicio(instancia, numEmpresa, ejercicio))
                MessageBoxHelper.ShowInfo(string.Format("El ejercicio {0} no existe.", ejercicio));
            else if (Modelo.Factorias.Servicios.ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicio))
                MessageBoxHelper.ShowInfo(string.Format("No se pueden hacer modificaciones en la contabilidad porque el ejercicio {0} está cerrado.", ejercicio));
            else if (MessageBoxHelper.Confirm(string.Format("¿Deseas enviar los cobros cuya fecha pertenezca al {0} y los impagos cuya fecha pertenece al {1} de los recibos seleccionados al diario?", ejercicio, ejercicio)))
            {
                remesas remesa = ServicioRemesas.buscarRemesa(instancia, numEmpresa, idremesa);
                if (remesa == null) return;
                int numAsientos = 0;
                // A null basientocobroremesa counts as 0. Only when it is 1 are the invoice
                // collections also posted. The two counts are then reported separately: the
                // EnviarCobroRemesaADiario result as collections and the EnviarRemesaDiario result
                // as unpaid items.
                if ((configuracion.basientocobroremesa ?? 0) == 1)
                {
                    int asientosFacturas = 0;
                    int asientosRemesa = 0;

                    asientosFacturas = ServicioContabilidad.EnviarCobroRemesaADiario(instancia, numEmpresa, idremesa, -1, ejercicio, false);
                    asientosRemesa = ServicioContabilidad.EnviarRemesaDiario(instancia, numEmpresa, remesa, true);

                    numAsientos = asientosFacturas + asientosRemesa;
                    // The message covers the combined count, so 0 collection entries plus 2 unpaid
                    // entries still reports "2" rather than "nothing generated".
                    msg = numAsientos == 0 ? "No se han generado nuevos apuntes en el diario." :
                        string.Format("Se han generado {0} nuevos apuntes de cobros y {1} nuevos apuntes de impagados en el diario.", asientosFacturas, asientosRemesa);
                    MessageBoxHelper.ShowInfo(msg);
                }
                else
                {
                    numAsientos =  ServicioContabilidad.EnviarRemesaDiario(instancia, numEmpresa, remesa, false);
                    msg = numAsientos == 0 ? "No se han generado nuevos apuntes en el diario." :
                       string.Format("Se han generado {0} nuevos apuntes en el diario.", numAsientos);

                    MessageBoxHelper.ShowInfo(msg);
                }

                CargarTabla();
            }
        }
        /// <summary>
        /// Runs deferred after a cell edit. Only the "Comentario" column is written back to the
        /// service; any other column just causes a reload. After the reload the row is reselected
        /// by the edited column and its new value, and no reselection happens when that value is
        /// null.
        /// </summary>
        private void ActualizarComentarioRemesa(int row, int col)
        {
            DataRow currRow = GetFila(row)?.Row;
            if (currRow == null) return;

            int idRemesa = currRow.Field<int>("idremesa");
            string nombreColumna = GetNombreColumna(col);

            string value = getElementoGrid<string>(nombreColumna, row);

            switch (nombreColumna)
            {
                case "Comentario":
                    Modelo.Factorias.Servicios.ServicioRemesas.ActualizarComentarioRemesa(instancia, numEmpresa, idRemesa, value);
                    break;
            }

            CargarTabla(nombreColumna, value);
        }

        /// <summary>
        /// Builds the remittance listing report from the selected row and prints it through a
        /// temporary "Listado.rtf" file.
        /// </summary>
        internal void AImprimir()
        {
            DataRow currRow = GetFilaSeleccionada()?.Row;
            string RutaFichero = AuxDocWord.getRutaFicheroTemporal("Listado.rtf");

            Modelo.Gestor.Informes.ListadoRemesas report;
            report = new Modelo.Gestor.Informes.ListadoRemesas(currRow, instancia, numEmpresa);
            GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(report, true, RutaFichero);
        }

        /// <summary>
        /// Opens the receipts-to-remit query in the query manager, creating it first for the
        /// operator's user code if no query with that name exists. A new query gets two saved
        /// filters: receipts paid by "Recibo" and receipts whose estaremesado is 0 or null. The
        /// existing or new query is then opened.
        /// </summary>
        internal void RecibosRemesar()
        {
            tipogestor tipoGestor = ServicioGestorConsultas.buscarTipoGestor(_instancia, 6);

            int codusu = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(_instancia, ope.CodOpe, _numEmpresa);
            consulta consulta = ServicioGestorConsultas.BuscarConsultaPorNombre(_instancia, "Recibos para Remesar", codusu, tipoGestor.idtipogestor);
            if (consulta == null)
            {
                consulta = new consulta();
                // A provisional id one past the user's last query; it is replaced at 345 by the id
                // that crearConsulta returns.
                consulta.idconsulta = ServicioGestorConsultas.buscarUltimaConsulta(_instancia, codusu, tipoGestor.idtipogestor) + 1;
                consulta.nombre = "Recibos para Remesar";
                consulta.Codusu = codusu;
                consulta.tipoconsulta = 1001;
                consulta.orden = 1;
                consulta.idtipogestor = tipoGestor.idtipogestor;
                consulta.VerVistaPreviaDocs = false;

                consulta.fechaconsulta = DateTime.Now;
                // The default period is the current month. From any day of a 31-day month, desde
                // becomes the 1st, and the 1st plus one month minus one day gives the 31st as
                // hasta.
                consulta.desde = new DateTime(consulta.fechaconsulta.Year, consulta.fechaconsulta.Month, 1);
                consulta.hasta = consulta.desde.Value.AddMonths(1).AddDays(-1);
                consulta.periodo = 7;
                int idconsulta = ServicioGestorConsultas.crearConsulta(_instancia, consulta);
                consulta.idconsulta = idconsulta;
                filtrosalvado salva = new filtrosalvado() { nombrefiltro = "Forma de Cobro", idconsulta = idconsulta, guidConsulta = consulta.guidConsulta };
                salva.datos = "(formapago1 LIKE 'Recibo')";
                ServicioGestorConsultas.crearSalva(_instancia, salva);

                filtrosalvado salva2 = new filtrosalvado() { nombrefiltro = "No Remesado", idconsulta = idconsulta, guidConsulta = consulta.guidConsulta };
                salva2.datos = "estaremesado = 0 or estaremesado is null";
                ServicioGestorConsultas.crearSalva(_instancia, salva2);

                // Thirteen columns are shown in the order given by the last argument, 0 to 12.
                creaColumnaConfig(6463, true, idconsulta, consulta.guidConsulta, 0);
                creaColumnaConfig(184, true, idconsulta, consulta.guidConsulta, 1);
                creaColumnaConfig(185, true, idconsulta, consulta.guidConsulta, 2);
                creaColumnaConfig(186, true, idconsulta, consulta.guidConsulta, 3);
                creaColumnaConfig(188, true, idconsulta, consulta.guidConsulta, 4);
                creaColumnaConfig(6466, true, idconsulta, consulta.guidConsulta, 5);
                creaColumnaConfig(6464, true, idconsulta, consulta.guidConsulta, 6);
                creaColumnaConfig(6465, true, idconsulta, consulta.guidConsulta, 7);
                creaColumnaConfig(7744, true, idconsulta, consulta.guidConsulta, 8);
                creaColumnaConfig(200, true, idconsulta, consulta.guidConsulta, 9);
                creaColumnaConfig(196, true, idconsulta, consulta.guidConsulta, 10);
                creaColumnaConfig(197, true, idconsulta, consulta.guidConsulta, 11);
                creaColumnaConfig(199, true, idconsulta, consulta.guidConsulta, 12);

                // These eighteen columns are stored hidden, all with the default order 0.
                creaColumnaConfig(183, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(417, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(414, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(187, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(189, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(190, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(198, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(192, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(193, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(403, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(6462, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(194, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(195, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(418, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(191, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(201, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(202, false, idconsulta, consulta.guidConsulta);
                creaColumnaConfig(314, false, idconsulta, consulta.guidConsulta);
            }
            EnviarDatos.AbrirPestañaEnGestorConsultas(_instancia, _numEmpresa, ope, ModulosControl.Cobros, consulta.idconsulta, consulta.nombre);
        }

        /// <summary>
        /// Stores one column setting for the query. Ids unknown to buscarColumna are skipped. The
        /// width is the column's own anchoPropio when set, otherwise 100.
        /// </summary>
        private void creaColumnaConfig(int id, bool visible, int idconsulta, string guidconsulta, int orden = 0)
        {
            var col = ServicioGestorConsultas.buscarColumna(_instancia, id);
            col = ServicioGestorConsultas.buscarColumna(_instancia, id);
            if (col != null)
            {
                Modelo.Entidades.columnaconfig model = new columnaconfig();
                model.idcolumna = id;
                model.idconsulta = idconsulta;
                model.vercolumna = visible ? 1 : 0;
                model.orden = orden;
                model.ancho = col.anchoPropio.HasValue ? col.anchoPropio.Value : 100;
                model.guidConsulta = guidconsulta;
                ServicioGestorConsultas.crearColumnaConfig(_instancia, model);
            }
        }
        #endregion

        #region Eventos clase base

        /// <summary>
        /// Supplies the base list's load cycle with all remittances of the current company and
        /// instance.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return Modelo.Factorias.Servicios.ServicioRemesas.obtenerListaRemesas(_instancia, _numEmpresa);
        }

        protected override void Altas()
        {
        }

        protected override void Imprimir()
        {
        }

        protected override void ModificarElemento()
        {
        }

        /// <summary>
        /// Reads the id from the PK_UNO column set in Inicializar and opens the removal form
        /// modally.
        /// </summary>
        protected override void EliminarElemento()
        {
            int idRemesa = GetFilaSeleccionada().Row.Field<int>(PK_UNO);
            using (frmBajaRemesa frm = new frmBajaRemesa(idRemesa))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The filter is applied before the indicators are recalculated, because
        /// RecalcularIndicadores reads DefaultView.RowFilter and DefaultView.Count.
        /// </summary>
        protected override void ExecDespuesDeCarga()
        {
            base.ExecDespuesDeCarga();
            AplicarFiltro();
            RecalcularIndicadores();
        }

        /// <summary>
        /// Sums importe over the rows matching the view's filter and counts the visible rows. For
        /// example, three visible rows of 100 and 50.25 and 0 give (3, 150.25). When the nullable
        /// helper returns null, the total is 0.
        /// </summary>
        protected override void RecalcularIndicadores()
        {

            decimal suma = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(tabla.Compute("SUM(importe)", tabla.DefaultView.RowFilter)) ?? decimal.Zero;
            int num = tabla.DefaultView.Count;

            CalculoIndicadores?.Invoke(num, suma);
        }


        /// <summary>
        /// Quick filters on comment and bank as text, and on remittance number as a numeric filter.
        /// </summary>
        protected override List<FiltroDataTable> Filtros()
        {

            List<FiltroDataTable> filtro = new List<FiltroDataTable>();
            filtro.Add(new FiltroDataTable("Comentario", "comentario"));
            filtro.Add(new FiltroDataTable("Banco", "banco"));
            filtro.Add(new FiltroDataTable("Núm. Remesa", "idremesa", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
            return filtro;
        }


        /// <summary>
        /// The date filter can act on either the remittance date or the collection date.
        /// </summary>
        protected override List<FiltroDataTable> FiltrosFecha()
        {

            List<FiltroDataTable> filtro = new List<FiltroDataTable>() { new FiltroDataTable("Fecha Remesa", "fecharemesa"), new FiltroDataTable("Fecha Cobro", "fechacobro") };
            return filtro;
        }

        #endregion
        #region Eventos Controles

        /// <summary>
        /// The base handler always runs; only the RemesaSeleccionada notification is held back
        /// during initialisation.
        /// </summary>
        protected override void GridSelectionChanged(object sender, EventArgs e)
        {
            base.GridSelectionChanged(sender, e);
            if (inicializando) return;
             
            DataRow currRow = GetFilaSeleccionada()?.Row;
            int idremesa = currRow != null ? currRow.Field<int>("idremesa") : -1;
            RemesaSeleccionada?.Invoke(idremesa);
        }

        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // BeginInvoke postpones the save and reload until the grid has finished ending the
            // edit, so the data source is not rebuilt inside the grid's own CellEndEdit handling.
            this.BeginInvoke(new MethodInvoker(() => ActualizarComentarioRemesa(e.RowIndex, e.ColumnIndex)));
        }
        #endregion

        /// <summary>
        /// Calls without arguments, such as CargarTabla(), resolve to this overload, because the
        /// bool overload has no default value. This overload always forces a reload.
        /// </summary>
        private void CargarTabla(string columna = null, object valor = null)
        {
            try
            {
                GridRefreshing = true;
                base.CargarTabla(true);
                if (columna != null && valor != null) SetFilaSeleccionada(columna, valor);
            }
            finally
            {
                GridRefreshing = false;
            }
        }

        #region Auxiliar

        /// <summary>
        /// Collects the receipt-forecast ids of the remittance's lines and skips lines with no
        /// forecast. For example, lines with forecasts 7, null and 9 give [7, 9].
        /// </summary>
        private List<int> ObtenerIDsCobros(int idremesa)
        {
            List<linereme> lineremes = ServicioRemesas.buscarLineremesDeRemesa(instancia, numEmpresa, idremesa);
            List<int> lIdsCobros = lineremes.Where(x => ((IRecibo)x).idprevcobros != null).Select(x => ((IRecibo)x).idprevcobros).Cast<int>().ToList();
            return lIdsCobros;
        }
        #endregion

        /// <summary>
        /// Standard disposal of the designer container, followed by the base list's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    

        /// <summary>
        /// Designer setup: lays out the inherited indicator footer from left to right and sets
        /// font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            // 
            // pnlPestañaRemesas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaRemesas";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
