using Comun.Pestañas.PersoCampos;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Clientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    public partial class FrmConfPerfil : LorreVik
    {
        // Constante para el registro de configuración del perfil
        private const string CLAVE_REGISTRO = @"Perfil\Configuracion";

        // Campos de la clase
        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.config configuracion; // Objeto de configuración para el perfil.
        /// <summary>
        /// This is the same table bound to the grid, so reading its rows picks up the user's edits
        /// without querying the service again.
        /// </summary>
        private DataTable datos; // Almacena los datos cargados en el grid.
        private int maxColumnas; // Máximo número de columnas.

        /// <summary>
        /// Constructor de la clase FrmConfPerfil.
        /// </summary>
        /// <param name="instancia">Instancia del programa.</param>
        /// <param name="numEmpresa">Número de la empresa programa.</param>
        /// <param name="conf">Objeto de configuración del perfil.</param>
        public FrmConfPerfil(string instancia, int numEmpresa, config conf)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = conf;

            // Inicializa los componentes de la interfaz y configura las páginas de pestañas.
            InitializeComponent();

            // Abrir la pestaña de editar campos.
            var page = mnTabControl1.TabPages[1];
            // Index 1 is the "Campos" tab, the second page in the AddRange order.
            if (page != null)
            {
                mnTabControl1.SelectedTabPage = page;
            }

            // Cargar los datos de la página de configuración de columnas y otras opciones.
            pnlConfigColumnas.CargarDatosPerfil(instancia, numEmpresa, configuracion);

            // Obtiene el máximo de columnas.
            maxColumnas = pnlConfigColumnas.NumColumnas;

            // Crear y cargar la tabla de campos con los datos de la empresa.
            CrearRejillaCampos();
            // The data is bound only after the columns are defined and maxColumnas is read,
            // because the column combo needs that count.
            CargarDatos();
        }

        /// <summary>
        /// Crea los campos de la tabla de listado de campos.
        /// </summary>
        private void CrearRejillaCampos()
        {
            // Configura la rejilla con los parámetros necesarios
            grid.ClaveRegistro = CLAVE_REGISTRO;

            // Crear listas para opciones de combo: tipos de campo y columnas.
            List<string> columnasOpcionesCombo = new List<string>(); // Tipos de campo.
            columnasOpcionesCombo.Add("Campo de texto");
            columnasOpcionesCombo.Add("Campo desplegable");
            columnasOpcionesCombo.Add("Campo de fecha");
            columnasOpcionesCombo.Add("Campo sel. múltiple");

            // Opciones desplegable para columnas.
            List<string> valoresColumna = Enumerable.Range(1, maxColumnas).Select(n => n.ToString()).ToList();

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridNumero("Núm.", "id", 20, true));

            // The options are fixed from maxColumnas at construction, e.g. 3 gives "1", "2", "3".
            // Later changes on the configuration tab do not refresh this list.
            ColumnaGridComboBox posicion = new ColumnaGridComboBox(
                "Columna", "columna", 25, false, valoresColumna, 10, false
            );
            columnas.Add(posicion);

            columnas.Add(new ColumnaGridComboBox("Tipo de Campo", "tipocampo", 200, false, columnasOpcionesCombo, 100, true));
            columnas.Add(new ColumnaGridTexto("Etiqueta", "etiqueta", 200));
            columnas.Add(new ColumnaGridCheckBox("Visualizar", "visualizar", 100, true));
            columnas.Add(new ColumnaGridCheckBox("Usar en %", "usarEnCalculo", 100, true));

            // Se añade la columna al grid
            grid.añadirColumnas(columnas);

            // Se pone false para editar las celdas
            grid.ReadOnly = false;

            // Se desbloquean las columnas que se podrán editar
            grid.Columns["columna"].ReadOnly = false;
            // The grid-level ReadOnly must already be false, otherwise these per-column settings
            // have no effect. Columns not listed keep the setting from their constructor.
            grid.Columns["tipocampo"].ReadOnly = false;
            grid.Columns["etiqueta"].ReadOnly = false;
            grid.Columns["visualizar"].ReadOnly = false;
        }

        /// <summary>
        /// Carga los datos en la tabla desde el servicio.
        /// </summary>
        private void CargarDatos()
        {
            // Obtiene la lista de campos perfil desde el servicio
            datos = ServicioPerfil.obtenerListaCamposPerfilDatatable(instancia, numEmpresa);

            // Vincula los datos a la tabla (grid)
            grid.DataSource = datos;
        }

        /// <summary>
        /// Obtiene una lista de campos de perfil desde la tabla.
        /// </summary>
        private List<campoPerfil> ObtenerCamposDesdeTabla()
        {
            List<campoPerfil> campos = new List<campoPerfil>();
            // There is one campoPerfil per row, in table order, and an empty table gives an empty
            // list. Rows cannot be removed from the grid because AllowUserToDeleteRows is false.
            foreach (DataRow fila in datos.Rows)
            {
                campos.Add(campoPerfil.FromDataRow(fila));
            }
            return campos;
        }

        /// <summary>
        /// Guarda los datos del perfil.
        /// </summary>
        private void GuardarDatos()
        {
            // Obtiene la lista de campoPerfiles
            List<campoPerfil> campos = ObtenerCamposDesdeTabla();

            // Actualiza la posición de los campos, según el orden en la pantalla.
            pnlOrdenarCampos.ActualizarPosicionesCampos(campos);

            // Primero actualiza lo que tenga en el grid.
            ServicioPerfil.ActualizarCamposPerfil(instancia, numEmpresa, campos);

            // Ahora guarda la configuración.
            pnlConfigColumnas.GuardarDatos();
        }

        /// <summary>
        /// Manejador de eventos en el clic del botón Guardar (guardar datos).
        /// </summary>
        /// <param name="sender">Objeto invocador.</param>
        /// <param name="e">Evento de clic del botón.</param>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // btnAceptar has DialogResult OK, so the form closes once this handler returns.
            GuardarDatos();
        }
        #region Eventos de tabla

        /// <summary>
        /// Evento para manejar el cambio de valor en la tabla.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Comprueba si cambian los tipos de campo.
            if (e.ColumnIndex == 2) // Si es el tipo campo.
            {
                // The indices are column positions in the order CrearRejillaCampos adds them, so
                // reordering that list changes which cells this handler reads and writes. Index is
                // unaffected when the user drags columns, because that only changes DisplayIndex.
                if (grid.SelectedRows[0].Cells[2].Value != DBNull.Value) // Y no es nulo.
                {
                    // Writing cells 4 and 5 raises CellValueChanged again, but with those column
                    // indices, so it never re-enters this branch.
                    grid.SelectedRows[0].Cells[4].Value = 1; // Por defecto visualizar estará marcado.
                    grid.SelectedRows[0].Cells[5].Value = 1; // Si se usa en cálculo estará marcado.
                }
            }

        }
        #endregion

        private void mnTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The design is rebuilt from the current table every time this tab is entered, so
            // unsaved grid edits and column-count changes show up.
            if (mnTabControl1.SelectedTabPage == tabEdicion)
            {
                // Obtengo el número máximo de columnas.
                maxColumnas = pnlConfigColumnas.NumColumnas;

                // Obtengo el nombre de las columnas configuradas.
                string[] etiquetasColumnas = pnlConfigColumnas.ObtenerEtiquetasColumnas();

                // Obtengo los campos configurados
                List<campoPerfil> listaCampos = ObtenerCamposDesdeTabla();

                // Pongo las etiquetas de las columnas, y me paso la lista, para reubicar los campos.
                pnlOrdenarCampos.CargarDisenoPerfil(maxColumnas, etiquetasColumnas, listaCampos);
            }
        }
    }
}
