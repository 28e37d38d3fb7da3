/*
 * Builds a read-only report of invoice-numbering problems for one company and year, in one of two
 * modes chosen at construction. In number mode it lists, per series, the numbers between the
 * lowest and highest issued invoice that have no invoice. In date mode it lists invoices whose
 * number is higher than an earlier one but whose date is earlier, and lets the user open the
 * selected invoice. The constructor runs the whole load, so results and the noHayDatosErroneos
 * flag are ready as soon as the form exists. Both modes fill the same tablaDatos, which is then
 * bound to the grid.
 */
using Comun.Clientes.Auxiliar;
using Comun.Facturas;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Comun.HerramientasChequeo
{
    using static Modelo.Factorias.Servicios;
    public partial class frmNumNoCorrelativo : Form
    {
        public enum TipoChequeo { NumNoCorrelativo, FechaNoCorrelativa }

        private ContextoUsu contexto;
        private int ejercicio;
        private TipoChequeo tipo;

        private string instancia {get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Starts false and is set to true only when the chosen check finds nothing, so the caller
        /// can skip showing an empty form.
        /// </summary>
        public bool noHayDatosErroneos { get; set; }

        private bool rejillaInicializada = false;
        List<Controles.Grid.IColumnaGrid> Columnas = new List<Controles.Grid.IColumnaGrid>();

        /// <summary>
        /// Keyed by series, holding the missing numbers; a series gets an entry only if it has at
        /// least one gap.
        /// </summary>
        Dictionary<string, List<int>> datosNoCorrelativos = new Dictionary<string, List<int>>();
        Dictionary<string, List<TuplaFechaNoCorrelativa>> datosFechasNoCorrelativas = new Dictionary<string, List<TuplaFechaNoCorrelativa>>();
        /// <summary>
        /// Gets its columns only when some problem is found, so it stays column-less when
        /// noHayDatosErroneos is true.
        /// </summary>
        System.Data.DataTable tablaDatos = new System.Data.DataTable();

        public frmNumNoCorrelativo(ContextoUsu contexto, int ejercicio, TipoChequeo tipo)
        {
            // The fields must be set before CargarDatos, which reads tipo and the contexto-backed
            // properties, and InitializeComponent must run first so the controls it fills exist.
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            this.tipo = tipo;
            noHayDatosErroneos = false;
            InitializeComponent();
            CargarDatos();
        }

        private void opcionesVisibles()
        {
            if (tipo == TipoChequeo.NumNoCorrelativo)
            {
                btnIraFactura.Visible = false;
                this.Text = "Números no correlativos";
            }
            else if(tipo == TipoChequeo.FechaNoCorrelativa)
            {
                // Only date mode shows the button, because only that mode's rows carry the
                // codsubusu value that iraFactura reads.
                btnIraFactura.Visible = true;
                this.Text = "Fechas no correlativas";
            }
        }

        private void CargarDatos()
        {
            opcionesVisibles();
            CrearRejilla();
            if (tipo == TipoChequeo.NumNoCorrelativo)
            {
                lblTexto.Text = "Las Facturas Emitidas deben ser correlativas para cada Serie por fecha y número. Se muestran números no facturados en cada serie.";
                obtenerNumNoCorrelativos();
            }
            else
            {
                lblTexto.Text = "Se muestran Facturas que no cumplen la obligación de ser correlativas en cada Serie por Fecha y Número.";
                obtenerFechasNoCorrelativas();
            }
            // The grid is bound once, after one of the two checks has filled tablaDatos.
            grid.DataSource = tablaDatos;
        }

        private void CrearRejilla()
        {
            // The guard keeps columns from being added twice if this is called again.
            if (rejillaInicializada)
                return;

            grid.ClaveRegistro = @"Comun\Chequeos\gridNumNoCorrelativos";
            Columnas = new List<Controles.Grid.IColumnaGrid>();
            // The data property names must match the column names that the check methods give
            // tablaDatos.
            Columnas.Add(new Controles.Grid.ColumnaGridTexto("Serie", "serie", 10));
            Columnas.Add(new Controles.Grid.ColumnaGridNumero("Núm. Factura", "inumfactura", 10, true));
            if(tipo == TipoChequeo.FechaNoCorrelativa)
                Columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha", "fecha"));

            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "serie";
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
        }

        private void iraFactura()
        {
            System.Data.DataRow fila = getFilaSeleccionada();
            if (fila != null)
            {
                int iNumFactura = Convert.ToInt32(fila["inumfactura"]);
                int ejercicioFact = ejercicio;
                // codsubusu has no declared grid column but is still read from the bound DataRow,
                // which keeps every table column.
                int codsubusu = Convert.ToInt32(fila["codsubusu"]);
                string serie = Convert.ToString(fila["serie"]);
                Modelo.Entidades.IFactura factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, ejercicioFact, iNumFactura, codsubusu, serie, false);
                frmEditarFactura form = frmEditarFactura.CrearFormEditarFactura(contexto, ejercicio, factura, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, true, false, false, false, false);
                if (form != null && GestionVentanas.PermitirAbrirMultiplesFichas)
                {
                    // When several windows may be open, the editor hides itself once the invoice
                    // is saved.
                    form.FacturaGuardada += (s, fac) => { form.Visible = false; };
                }
                GestionVentanas.ObtenerVentanaUnica(form);
            }
        }

        private System.Data.DataRow getFilaSeleccionada()
        {
            if (grid.SelectedRows.Count < 1)
                return null;

            // Since the grid is bound to a DataTable, each bound item is a DataRowView; with
            // MultiSelect off there is at most one selected row.
            return ((System.Data.DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
        }

        private void obtenerNumNoCorrelativos()
        {
            List<string> listaSeries = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerDistintasSeries(instancia, numEmpresa, ejercicio);

            foreach (string serie in listaSeries)
            {
                System.Data.DataTable minMaxNumFactura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerMinMaxNumFact(instancia, numEmpresa, ejercicio, serie);
                if (minMaxNumFactura != null)
                {
                    // A DBNull minimum or maximum is read as 0.
                    int minimo = minMaxNumFactura.Rows[0]["minimo"] is DBNull ? 0 : Convert.ToInt32(minMaxNumFactura.Rows[0]["minimo"]);
                    int maximo = minMaxNumFactura.Rows[0]["maximo"] is DBNull ? 0 : Convert.ToInt32(minMaxNumFactura.Rows[0]["maximo"]);

                    List<int> todosNumeros = new List<int>();
                    // The loop stops before maximo, which needs no check because it is an issued
                    // number. For example, min 1, max 5 and issued 1, 2, 4, 5 give the list 1 to
                    // 4, and removing 1, 2 and 4 leaves 3 as the gap.
                    for (int i = minimo; i < maximo; i++)
                    {
                        todosNumeros.Add(i);
                    }

                    System.Data.DataTable todosBDD = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerNumFactDeUnaSerie(instancia, numEmpresa, ejercicio, serie);
                    if (todosBDD != null)
                    {
                        foreach (DataRow fila in todosBDD.Rows)
                        {
                            int NumFactura = Convert.ToInt32(fila["inumfactura"]);
                            // Every number read from the database is removed from the candidate
                            // list, so what remains are numbers with no invoice.
                            if (todosNumeros.Contains(NumFactura))
                                todosNumeros.Remove(NumFactura);
                        }
                    }

                    if (todosNumeros.Count > 0)
                    {
                        // A series that repeats in listaSeries keeps only its first list of gaps.
                        if (!datosNoCorrelativos.ContainsKey(serie))
                            datosNoCorrelativos.Add(serie, todosNumeros);
                    }
                }
            }

            if (datosNoCorrelativos.Count > 0)
            {
                tablaDatos.Columns.Add("serie");
                tablaDatos.Columns.Add("inumfactura");
                foreach (string serie in datosNoCorrelativos.Keys)
                {
                    foreach (int noFacturado in datosNoCorrelativos[serie])
                        tablaDatos.Rows.Add(new object[] { serie, noFacturado });
                }
            }
            else
                noHayDatosErroneos = true;
        }

        private void obtenerFechasNoCorrelativas()
        {
            List<string> listaSeries = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerDistintasSeries(instancia, numEmpresa, ejercicio);

            foreach (string serie in listaSeries)
            {
                System.Data.DataTable fechaNumFactura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFechaNumFactDeUnaSerie(instancia, numEmpresa, ejercicio, serie);
                if (fechaNumFactura != null)
                {
                    // The first row seeds the last accepted number and date, so it is never
                    // flagged; rows are checked in the order the service returns them.
                    DateTime max_actual = Convert.ToDateTime(fechaNumFactura.Rows[0]["fecha"]);
                    int max_num = Convert.ToInt32(fechaNumFactura.Rows[0]["inumfactura"]);

                    List<TuplaFechaNoCorrelativa> erroneasFecha = new List<TuplaFechaNoCorrelativa>();
                    TuplaFechaNoCorrelativa datoErroneo = new TuplaFechaNoCorrelativa();
                    foreach(DataRow fila in fechaNumFactura.Rows)
                    {
                        int iNumFact = Convert.ToInt32(fila["inumfactura"]);
                        DateTime fecha = Convert.ToDateTime(fila["fecha"]);
                        int codsubusu = Convert.ToInt32(fila["codsubusu"]);
                        // A row is flagged when its number is above the last accepted one but its
                        // date is earlier. For rows (1, Jan 5), (2, Jan 3), (3, Jan 6): row 2 is
                        // flagged, and row 3 is accepted because Jan 6 is not before Jan 5.
                        if(iNumFact > max_num && fecha.Date < max_actual.Date)
                        {
                            datoErroneo.inumfactura = iNumFact;
                            datoErroneo.fecha = fecha;
                            datoErroneo.codsubusu = codsubusu;
                            // One variable is reused for every flagged row, and each row is still
                            // stored on its own because adding a struct copies its current value.
                            erroneasFecha.Add(datoErroneo);
                        }
                        else
                        {
                            // Any row that is not flagged becomes the new reference, even one with
                            // a lower number.
                            max_num = iNumFact;
                            max_actual = fecha;
                        }
                    }

                    if (erroneasFecha.Count > 0)
                    {
                        if (!datosFechasNoCorrelativas.ContainsKey(serie))
                            datosFechasNoCorrelativas.Add(serie, erroneasFecha);
                    }
                }
            }

            if(datosFechasNoCorrelativas.Count > 0)
            {
                tablaDatos.Columns.Add("serie");
                tablaDatos.Columns.Add("inumfactura");
                tablaDatos.Columns.Add("fecha", typeof(DateTime));
                tablaDatos.Columns.Add("codsubusu");
                foreach(string serie in datosFechasNoCorrelativas.Keys)
                {
                    foreach(TuplaFechaNoCorrelativa erroneas in datosFechasNoCorrelativas[serie])
                        tablaDatos.Rows.Add(new object[] { serie, erroneas.inumfactura, erroneas.fecha.Date, erroneas.codsubusu });
                }
            }
            else
                noHayDatosErroneos = true;
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the grid as the user sees it, not tablaDatos.
            ExportadorExcel.Exportar(grid, false, false, null);
        }

        /// <summary>
        /// Holds one flagged invoice: its number, date and codsubusu, which together with the
        /// series and year are what iraFactura passes to look the invoice up.
        /// </summary>
        private struct TuplaFechaNoCorrelativa
        {
            public int inumfactura;
            public DateTime fecha;
            public int codsubusu;

            public TuplaFechaNoCorrelativa(int inumfactura, DateTime fecha, int codsubusu)
            {
                this.inumfactura = inumfactura;
                this.fecha = fecha;
                this.codsubusu = codsubusu;
            }
        }

        private void daltaVia_WinForms1_Click(object sender, EventArgs e)
        {
            iraFactura();
        }
    }
}
