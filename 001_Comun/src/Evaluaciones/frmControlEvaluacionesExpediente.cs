/*
 * Shows a list of expedientes or of clients/students, chosen by Modulo, beside a
 * pnlControlEvaluaciones panel that shows the evaluations of the selected row. The constructor
 * stores Modulo and then calls inicializar, which sets up the search filters, builds the grid
 * columns, loads tablaSeleccion into the grid and prepares the panel for that mode. Each selection
 * change passes the row's key to the panel through cargarTabla. Filter changes set a RowFilter on
 * tablaSeleccion's DefaultView, and a double click opens the record's card, whose callback reloads
 * the list. The print menu items pick a panel method by Modulo, and closing the form saves the
 * panel's configuration.
 */
namespace Comun.Evaluaciones
{
    using Comun.AppContext;
    using Comun.Auxiliar;
    using Comun.Expedientes;
    using Comun.Expedientes.Paneles;
    using Controles.IxraLix;
    using Modelo.Entidades;
    using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
    using Modelo.Servicios.ServicioComun;
    using static Modelo.Servicios.ServicioClientes.ServicioClientes;
    using static Modelo.Servicios.ServicioEvaluaciones;
    using Modelo.Servicios.ServicioFicheros;
    using Modelo.Contexto;
    using static Modelo.Factorias.Servicios;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Controles.Grid;

    public partial class frmControlEvaluaciones : LorreVik
    {
        /// <summary>
        /// Context shared by every load and passed on to the panel and to the card openers; the
        /// instancia and ConfigGenerales properties cast it to ContextoCom, so a context of another
        /// type makes them throw InvalidCastException.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Header text for the NIF column of the client grid; it is set only in the client branch
        /// of inicializar, before cargarClientes builds the columns that use it.
        /// </summary>
        private string _etiqueta_nif;
        private TipoFichero Modulo;
        /// <summary>
        /// Table currently bound to mnGridSeleccion; each cargarExpedientes or cargarClientes call
        /// replaces it, and ActualizarRowFilterDatos filters its DefaultView.
        /// </summary>
        DataTable tablaSeleccion;

        #region Propiedades

        string instancia =>  ((ContextoCom)contexto).instancia;
        int numEmpresa  => contexto.numEmpresa;
        Operador operador => contexto.operador;
        config configuracion => contexto.configuracion;
        configgenerales ConfigGenerales => ((ContextoCom)contexto).confGeneral;

        #endregion Propiedades

        #region Constructor

        /// <summary>
        /// The window title depends on the mode: Alumnos gets "Plan individual " and every other
        /// mode "Calificaciones ", replacing the designer text.
        /// </summary>
        public frmControlEvaluaciones(ContextoUsu contexto, TipoFichero Modulo)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.Modulo = Modulo;
            if (Modulo == TipoFichero.Alumnos)
                this.Text = "Plan individual ";
            else
                this.Text = "Calificaciones ";
            // Runs last because it needs the designer controls and the stored Modulo and contexto.
            inicializar();
        }
        #endregion Constructor

        #region Eventos
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The same button is the form's CancelButton, so Escape also ends here with
            // DialogResult.Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnuImprimirCalificacionesCursoPorAlumno_Click(object sender, EventArgs e)
        {
            // In expediente mode the panel prints on its own; in client mode the name, NIF and
            // address are read from the selected grid row, and with no row selected nothing is
            // printed.
            if (Modulo == TipoFichero.Expedientes)
            {
                pnlControlEvaluaciones.imprimirCalificacionesExpedientePorAlumno();
            }
            else
            {
                if (mnGridSeleccion.SelectedRows.Count != 0)
                {
                    DataRow row = ((DataRowView)mnGridSeleccion.SelectedRows[0].DataBoundItem).Row;
                    pnlControlEvaluaciones.imprimirCalificacionesAlumnoPorObjetivo((row["snombrecli"]).ToString(), (row["snifcli"]).ToString(), (row["sdomiciliocli"]).ToString(), ConfigGenerales.logoEmpresa);
                }
            }
        }

        private void mnuImprimirCalificacionesCurso_Click(object sender, EventArgs e)
        {
            if (Modulo == TipoFichero.Expedientes)
            {
                pnlControlEvaluaciones.imprimirCalificacionesExpediente();
            }
            else
            {
                if (mnGridSeleccion.SelectedRows.Count != 0)
                {
                    DataRow row = ((DataRowView)mnGridSeleccion.SelectedRows[0].DataBoundItem).Row;
                    // The client row values are turned to text with ToString, so the grid's data
                    // table must contain snombrecli, snifcli and sdomiciliocli even though they
                    // feed only the printout.
                    pnlControlEvaluaciones.imprimirCalificacionesAlumno((row["snombrecli"]).ToString(), (row["snifcli"]).ToString(), (row["sdomiciliocli"]).ToString(), ConfigGenerales.logoEmpresa, "Objetivo");
                }
            }
        }

        private void mnuImprimirPlantillaWord_Click(object sender, EventArgs e)
        {
            if (Modulo == TipoFichero.Expedientes)
            {
                pnlControlEvaluaciones.ImprimirCalificacionExpConPlantilla();
            }
            else
            {
                // Unlike the two other print handlers, this path does not read or check the grid
                // selection.
                pnlControlEvaluaciones.ImprimirObjetivosAlumConPlantilla(-1);
            }
        }

        private void frmControlEvaluacionesExpediente_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saving happens after the form has closed, so it also runs when the form closes
            // through Escape or the window's close box.
            pnlControlEvaluaciones.guardarConfiguraciones();
        }

        private void mnGridSeleccion_SelectionChanged(object sender, EventArgs e)
        {
            // With MultiSelect off the grid has zero or one selected rows; with none, the panel
            // still gets a call with 0 and -1.
            int valorSeleccionado = 0;
            int year = -1;
            if (mnGridSeleccion.SelectedRows.Count == 1)
            {
                DataRow row = ((DataRowView)mnGridSeleccion.SelectedRows[0].DataBoundItem).Row;

                // Worked example: an expediente row with inumexp 12 and iyear 7 gives
                // cargarTabla(12, 7); a client row with icodcli 57 gives cargarTabla(57, -1),
                // since the year is only read for expedientes.
                if (Modulo == TipoFichero.Expedientes)
                {
                    // A DBNull value turns into an empty string here, which int.Parse rejects with
                    // FormatException, so these key columns need a value in every row.
                    valorSeleccionado = int.Parse(row["inumexp"] + "");
                    year = int.Parse(row["iyear"] + "");
                }
                else
                {
                    valorSeleccionado = int.Parse(row["icodcli"] + "");
                }
            }
            pnlControlEvaluaciones.cargarTabla(valorSeleccionado, year);
        }

        private void pnlFiltroMultiple1_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // Subscribed in inicializar, not in the designer, once the filter list has been set.
            ActualizarRowFilterDatos();
        }

        private void mnGridSeleccion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header, so double clicks there do not open a card.
            if (e.RowIndex == -1) return;
            IrAFicha();
        }
        #endregion Eventos

        #region Métodos
        private void inicializar()
        {
            List<FiltroDataTable> listaFiltros = new List<FiltroDataTable>();
            // Each FiltroDataTable names a column of tablaSeleccion, because the filter panel's
            // output is used directly as its RowFilter; the names must match the columns returned
            // by the list service.
            if (Modulo == TipoFichero.Expedientes)
            {
                listaFiltros.Add(new FiltroDataTable("Año", "iyear", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
                listaFiltros.Add(new FiltroDataTable("Descripción", "descripcion"));
                listaFiltros.Add(new FiltroDataTable("Número", "expediente", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
                listaFiltros.Add(new FiltroDataTable("Tipo", "stipoexpediente"));
                listaFiltros.Add(new FiltroDataTable("Estado", "estado"));
                listaFiltros.Add(new FiltroDataTable("Usuario", "susuario"));

                cargarExpedientes();
                // The list is loaded before the panel is set up, and the panel gets the mode that
                // matches the list type.
                pnlControlEvaluaciones.cargarControl(contexto, TipoControlEvaluaciones.ControlAlumnos);
            }
            else
            {
                listaFiltros.Add(new FiltroDataTable("Código", "codigo", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
                listaFiltros.Add(new FiltroDataTable("Nombre", "snombrecli"));
                // Read before cargarClientes, because crearRejillaClientes uses it as a column
                // header.
                _etiqueta_nif = Comun.AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa);

                cargarClientes();
                pnlControlEvaluaciones.cargarControl(contexto, TipoControlEvaluaciones.Cliente);
                // In client mode the two print items act on the selected student, so their
                // captions change to match.
                mnuImprimirCalificacionesCurso.Text = "Calificaciones del alumno";
                mnuImprimirCalificacionesCursoPorAlumno.Text = "Calificaciones del alumno por objetivo";
            }
            pnlFiltroMultiple.FiltrosBuscar = listaFiltros;
            pnlFiltroMultiple.FiltroCambiado += pnlFiltroMultiple1_FiltroCambiado;

            // With bverPonderacion on, only the Word template print item stays visible.
            if (configuracion.bverPonderacion)
            {
                mnuImprimirCalificacionesCurso.Visible = false;
                mnuImprimirCalificacionesCursoPorAlumno.Visible = false;
            }
        }
        private void crearRejillaExpedientes()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The untitled inumexp column is the one getInumexpSeleccionado reads by name, so it
            // must stay in this list.
            columnas.Add(new ColumnaGridTexto("", "inumexp", 100, false));
            columnas.Add(new ColumnaGridTexto("Número", "expediente", 75));
            columnas.Add(new ColumnaGridTexto("Año", "iyear", 75));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 300));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 80));
            columnas.Add(new ColumnaGridTexto("Tipo Expediente", "stipoexpediente", 150));
            columnas.Add(new ColumnaGridTexto("Usuario", "susuario", 150));

            mnGridSeleccion.añadirColumnas(columnas);
        }
        private void crearRejillaClientes()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // getIcodcliSeleccionado reads the selected student's key from this untitled icodcli
            // column by name.
            columnas.Add(new ColumnaGridTexto("", "icodcli", 100, false));
            columnas.Add(new ColumnaGridFecha("Fecha Alta", "fechaalta"));
            columnas.Add(new ColumnaGridTexto("Código", "codigo", 75));

            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 250));
            columnas.Add(new ColumnaGridTexto("Correo electrónico", "email", 175));
            columnas.Add(new ColumnaGridTexto(_etiqueta_nif, "snifcli", 100));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonocli", 100));

            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcli", 100));
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliocli", 175));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacioncli", 125));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciacli", 125));
            mnGridSeleccion.añadirColumnas(columnas);
        }
        private void cargarExpedientes()
        {
            crearRejillaExpedientes();
            // Replaces tablaSeleccion with a newly fetched list, so callers such as the card
            // callback in IrAFicha see fresh data.
            tablaSeleccion = ServicioExpedientes.obtenerListaExpedientes(instancia, numEmpresa, null, null, null, true);
            mnGridSeleccion.DataSource = tablaSeleccion;
        }
        private void cargarClientes()
        {
            crearRejillaClientes();
            // Alumnos mode asks for students and every other client mode asks for plain clients.
            tablaSeleccion = ServicioClientes.obtenerListaClientes(instancia, numEmpresa, Modulo == TipoFichero.Alumnos ? tipoCliente.Alumno : tipoCliente.Cliente);
            mnGridSeleccion.DataSource = tablaSeleccion;
        }
        /// <summary>
        /// Returns -1 when nothing is selected; IrAFicha treats any negative value as "no
        /// selection", and the getiyear and icodcli getters below use the same rule.
        /// </summary>
        int getInumexpSeleccionado()
        {
            if (mnGridSeleccion.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(mnGridSeleccion.SelectedRows[0].Cells["inumexp"].Value);
        }
        int getIyearSeleccionado()
        {
            if (mnGridSeleccion.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(mnGridSeleccion.SelectedRows[0].Cells["iyear"].Value);
        }
        int getIcodcliSeleccionado()
        {
            if (mnGridSeleccion.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(mnGridSeleccion.SelectedRows[0].Cells["icodcli"].Value);
        }

        /// <summary>
        /// Opens the card for the selected expediente or client and hands it a callback that
        /// reloads the whole list when the card reports a change.
        /// </summary>
        private void IrAFicha()
        {
            if (Modulo == TipoFichero.Expedientes)
            {
                int iNumExp = getInumexpSeleccionado();
                int iYear = getIyearSeleccionado();
                // Both keys are needed to identify an expediente, so either one missing stops the
                // call.
                if (iNumExp < 0 || iYear < 0)
                    return;

                AbrirFichasNet.abrirFichaExpediente(contexto, iNumExp, iYear, null, null,
                    (object s, expedien expediente) =>
                    {
                        cargarExpedientes();
                    }, false);
            }
            else
            {
                //Se manda a modificar el Cliente pasado por parámetros
                int icodcli = getIcodcliSeleccionado();
                if (icodcli < 0)
                    return;

                AbrirFichasNet.abrirFichaCliente(contexto, icodcli, null, null,
                    (object sender, clientes clientes) => cargarClientes());
            }
        }
        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
            string nuevoFiltro = args.NuevoFiltro;
            cargarExpedientes();
        }
        private void ActualizarRowFilterDatos()
        {
            try
            {
                // FiltroSeleccionado is a DataView filter expression; the grid is bound to the
                // table, so setting it on DefaultView hides the non-matching rows without
                // reloading data.
                tablaSeleccion.DefaultView.RowFilter = pnlFiltroMultiple.FiltroSeleccionado;
            }
            catch (Exception ex)
            {
                // A filter expression that the DataView cannot parse or apply ends here as an
                // error message instead of an unhandled exception.
                MessageBoxHelper.ShowError("Error al aplicar los filtros seleccionados sobre los datos", ex);
            }
        }
        #endregion Métodos
    }
}
