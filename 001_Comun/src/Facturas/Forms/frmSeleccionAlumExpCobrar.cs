using Comun.AppContext;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Tuplas;
using Modelo.Contexto;
using Controles;
using Modelo.Entidades;
using Modelo.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionAlumExpCobrar : LorreVik
    {
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// The cast throws if the context passed in is not a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private Modelo.Entidades.config config { get { return contexto.configuracion; } }

        private bool rejillaExpInicializada;
        private bool rejillaFicInicializada;
        TuplaExpedien expedienteSeleccionado = new TuplaExpedien();
        private List<TuplaExpedien> listaExpedientes;
        private ServicioClientes.tipoCliente tipo;
        private DataTable datosFichero;
        private bool bperiodica;

        // Diccionario para almacenar los alumnos seleccionados de forma persistente
        private Dictionary<string, bool> alumnosSeleccionados = new Dictionary<string, bool>();

        // CONSTRUCTOR
        public frmSeleccionAlumExpCobrar(Modelo.Contexto.ContextoUsu contexto, List<TuplaExpedien> listaExpedientes,ServicioClientes.tipoCliente tipo, bool bperiodica)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.listaExpedientes = listaExpedientes;
            this.tipo = tipo;
            this.bperiodica = bperiodica;
        }

        // EVENTOS
        /// <summary>
        /// Se suceden los eventos de carga del formulario
        /// </summary>
        private void frmSeleccionAlumExpCobrar_Load(object sender, EventArgs e)
        {
            ConfiguracionInicial();
            // Expedientes must load first. Binding that grid raises its SelectionChanged, which
            // sets expedienteSeleccionado, and the first file filter below uses that value. At
            // that point the file grid is not built yet, so the filter call made from that event
            // returns at once.
            CargarListaExpedientes();
            CargarListaFicheros();
        }

        /// <summary>
        /// Evento disparado cuando se selecciona un registro en gridExpedientes.
        /// Carga los datos del fichero asociado al registro seleccionado
        /// </summary>
        private void gridExpedientes_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row, for example while the grid is being rebound, the current file
            // filter is left as it is.
            if (gridExpedientes.SelectedRows.Count < 1) return;

            // Rows are DataRowView because the grid is bound to a DataTable.
            var fila = ((DataRowView)gridExpedientes.SelectedRows[0].DataBoundItem).Row;

            expedienteSeleccionado.inumexp = Convert.ToInt32(fila["inumexp"]);
            expedienteSeleccionado.iyear = Convert.ToInt32(fila["iyear"]);

            // Cuando cambia el expediente, NO aplicamos el valor por defecto
            AplicarFiltroFicheros(false);
        }

        /// <summary>
        /// Evento que obtiene la lista de ficheros seleccionados y los envía al controlador de cobros.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            List<TuplaExpFichero> ficherosSelec = ObtenerFicherosSeleccionados();

            // With nothing ticked, the preview is skipped and the form just closes.
            if (ficherosSelec.Count > 0) // != 0 -> Hay alumnos seleccionados
            {
                int ano = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Today.Year);

                frmEditarPrevCobro ventanaCobros = new frmEditarPrevCobro(contexto, ano, ficherosSelec, tipo, bperiodica, false);
                // The preview is modal, so this form closes only after the preview is dismissed.
                ventanaCobros.ShowDialog();
            }
            this.Close();
        }

        /// <summary>
        /// Maneja los cambios en la selección de filas en el grid de ficheros.
        /// Asegura que la siguiente carga cargue los mismos alumnos seleccionados. 
        /// </summary>
        private void gridFicheros_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridFicheros.Rows) // Filas del grid
            {
                var fila = ((DataRowView)row.DataBoundItem).Row;

                if (fila.Table.Columns.Contains("estadocurso"))
                {
                    var key = Convert.ToString(fila["icodcli"]) + "|" + Convert.ToString(fila["inumexp"]) + "|" + Convert.ToString(fila["iyear"]);
                    // Solo guardo en el diccionario si está cargado dentro del mismo
                    if (alumnosSeleccionados.ContainsKey(key))
                    {
                        // Actualizar el diccionario le asigno el estado seleccionado de la fila
                        alumnosSeleccionados[key] = row.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Cierra la ventana actual
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void ConfiguracionInicial()
        {
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, new Control[] { btnAceptar, btnCancelar }, null, false, null, new Panel[] { pnlInferior });
                btnAceptar.Location = new System.Drawing.Point(btnAceptar.Location.X, 6);
                btnCancelar.Location = new System.Drawing.Point(btnCancelar.Location.X, 6);
            }
        }

        /// <summary>
        /// Crea la rejilla del panel de Expedientes con las columnas adecuadas.
        /// </summary>
        private void CrearRejillaExpedientes()
        {
            // Columns are added only once. AplicarFiltroFicheros checks the file grid's flag
            // before filtering.
            if (rejillaExpInicializada)
                return;

            // This overrides the designer's ReadOnly = true.
            gridExpedientes.ReadOnly = false;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "expediente", 50, false));
            columnas.Add(new ColumnaGridTexto("Núm. Exp", "expediente", 50));
            columnas.Add(new ColumnaGridTexto("Año Exp.", "iyear", 50));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 150));
            gridExpedientes.añadirColumnas(columnas);
            gridExpedientes.NombreColumnaPrincipal = "descripcion";
            gridExpedientes.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaExpInicializada = true;
        }

        /// <summary>
        /// Crea la rejilla del panel de ficheros con las columnas adecuadas.
        /// </summary>
        private void CrearRejillaFicheros()
        {
            if (rejillaFicInicializada)
                return;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 150));
            // The status column exists only for students.
            if (tipo == ServicioClientes.tipoCliente.Alumno) columnas.Add(new ColumnaGridTexto("Estado", "estadocurso", 100));

            gridFicheros.añadirColumnas(columnas);
            gridFicheros.NombreColumnaPrincipal = "snombrecli";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            gridFicheros.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Columna, "");
            rejillaFicInicializada = true;
        }

        /// <summary>
        /// Carga el contenido del grid de Expedientes.
        /// Carga la lista de expedientes que entra por parametro.
        /// </summary>
        private void CargarListaExpedientes()
        {
            CrearRejillaExpedientes();

            DataTable dt = ServicioExpedientes.ObtenerExpedientesSeleccionados(instancia, numEmpresa, listaExpedientes);

            gridExpedientes.DataSource = dt;
        }

        /// <summary>
        /// Carga el contenido del grid de ficheros.
        /// </summary>
        private void CargarListaFicheros()
        {
            CrearRejillaFicheros();

            // Carga de datos en rejilla
            CargarTablaFicheros();
            // true ticks every row first. When config.bcobrarmatriculado is set for students,
            // AplicarFiltroFicheros then unticks those without a place.
            AplicarFiltroFicheros(true);
        }

        /// <summary>
        /// Carga los datos en la tabla de ficheros, para poder aplicarles el filtro a posteiori
        /// </summary>
        private void CargarTablaFicheros()
        {
            // Cleared so a reload does not merge into the previous result.
            datosFichero = null;
            foreach (TuplaExpedien tupla in listaExpedientes)
            {
                int inumexp = tupla.inumexp;
                int iyear = tupla.iyear;


                DataTable dt = ServicioExpedientes.ObtenerFicherosDeExpediente(instancia, numEmpresa, inumexp, iyear, tipo, Comun.AppContext.AppContext.configuracion.bEstadoCursoPorTipo);

                // The first result, even an empty one, becomes the base table and later ones are
                // merged into it. If every call returns null, datosFichero stays null.
                if (datosFichero == null)
                    datosFichero = dt;
                else if (dt != null && dt.Rows.Count > 0)
                    datosFichero.Merge(dt);
            }
        }

        /// <summary>
        /// Aplica filtros al grid de ficheros para que solo aparezcan los correspondientes al expediente seleccionado.
        /// </summary>
        /// <param name="valorSeleccionMultipleDefecto">
        /// true = seleccionar todos
        /// false = NO seleccionar por defecto
        /// </param>
        private void AplicarFiltroFicheros(bool valorSeleccionMultipleDefecto)
        {
            // This also catches SelectionChanged raised while the expedientes grid is bound during
            // load, before the file grid has columns and before datosFichero is filled.
            if (!rejillaFicInicializada)
                return;

            // Both key parts are integers, so the filter needs no quoting. For example, file 12
            // gives "inumexp = 12 and iyear = " followed by the year.
            gridFicheros.FiltrarYAsignarDataSource(
                datosFichero,
                string.Format("inumexp = {0} and iyear = {1}", expedienteSeleccionado.inumexp, expedienteSeleccionado.iyear),
                true,
                null,
                null,
                null,
                false,
                valorSeleccionMultipleDefecto // si true -> todas las filas muestran seleccionadas por defecto
            );

            // Desmarcamos las filas desmarcadas previamente y las que no ocupan plaza
            if (tipo == ServicioClientes.tipoCliente.Alumno && config.bcobrarmatriculado)
            {
                // Only rows still selected after filtering are visited, so a row that arrives
                // unselected gets no dictionary entry here.
                foreach (DataGridViewRow row in gridFicheros.SelectedRows)
                {
                    var fila = ((DataRowView)row.DataBoundItem).Row;
                    if (fila.Table.Columns.Contains("estadocurso"))
                    {
                        // The key joins client, file number and year. For example, client 7 in
                        // file 12 gives "7|12|" followed by the year, so the same client in two
                        // files keeps two separate states.
                        var key = Convert.ToString(fila["icodcli"]) + "|" + Convert.ToString(fila["inumexp"]) + "|" + Convert.ToString(fila["iyear"]);
                        // A stored value wins over the default, so the choice survives moving to
                        // another file and back.
                        if (alumnosSeleccionados.ContainsKey(key))
                        {
                            bool val = alumnosSeleccionados[key];
                            if (!val)
                            {
                                // ObtenerFicherosSeleccionados decides from mnsel, not from
                                // Selected, so both are cleared.
                                row.Cells["mnsel"].Value = false;
                                row.Selected = false;
                            }
                        }
                        else
                        {
                            // Convert.ToString gives "" for DBNull, so a missing ocupaplaza counts
                            // as not holding a place. Accepting "True" in any case and "1" covers
                            // both a bool and a numeric column.
                            var ocupa = Convert.ToString(fila["ocupaplaza"]);
                            if (ocupa.ToUpper() != "TRUE" && ocupa != "1")
                            {
                                row.Cells["mnsel"].Value = false;
                                row.Selected = false;
                                // The default is stored once. Later passes use the stored value
                                // and never recompute it from ocupaplaza.
                                alumnosSeleccionados.Add(key, false);
                            }
                            else
                            {
                                alumnosSeleccionados.Add(key, true);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Comprueba si la fila esta seleccionada mediante el campo oculto mnsel.
        /// </summary>
        /// <param name="fila">Fila a comprobar</param>
        private bool esFilaSeleccionada(DataRow fila)
        {
            // A null mnsel counts as unticked.
            return fila.Field<Boolean?>("mnsel") == true;
        }

        /// <summary>
        /// Recorre las filas del grid de ficheros y si el campo oculto mnSel de la fila es 1
        /// añade los campos importantes a una lista de TuplaExpFichero
        /// </summary>
        private List<TuplaExpFichero> ObtenerFicherosSeleccionados()
        {
            List<TuplaExpFichero> listaFicheros = new List<TuplaExpFichero>();

            // Only rows of the grid's current DataSource are read.
            DataTable fichero = (DataTable)gridFicheros.DataSource;

            for (Int32 f = 0; f < fichero.Rows.Count; f++)
            {
                DataRow filaFila = fichero.Rows[f];

                if (esFilaSeleccionada(filaFila))
                {

                    // Field<int> throws on DBNull, so these four columns must hold values in every
                    // ticked row.
                    int inumexp = filaFila.Field<int>("inumexp");
                    int iyear = filaFila.Field<int>("iyear");
                    int icodCli = filaFila.Field<int>("icodcli");
                    int linea = filaFila.Field<int>("linea");

                    TuplaExpFichero tExpFichero;
                    tExpFichero.inumexp = inumexp;
                    tExpFichero.iyear = iyear;
                    tExpFichero.icodcli = icodCli;
                    tExpFichero.linea = linea;
                    // TuplaExpFichero is a struct, so Contains goes through its Equals and a row
                    // matching an earlier one is added only once.
                    if (!listaFicheros.Contains(tExpFichero))
                        listaFicheros.Add(tExpFichero);

                }
            }
            return listaFicheros;
        }
    }
}
