/*
 * Loads the rows of one combo-values table and field for a given instance, shows them in a
 * read-only grid with multiple selection, and saves every row back when the user confirms. The
 * constructor stores the parameters, sets the title and caption from the origin, and builds the
 * two bound columns. On Load, the data is read inside the DoWork handler of a modal ProgressForm,
 * and only after that dialog returns is the result bound to the grid. Guardar then maps each bound
 * row to a combovalores entity and sends it to the update service.
 */
using Controles.IxraLix;
using Modelo.Logs;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    /// <summary>
    /// Formulario para seleccionar elementos de combo y poder disfrutarlo (mostrarlo) o no luego en toda la app principal
    /// </summary>
    public partial class frmSeleccionMultipleComboValores : MNAdjustableForm
    {
        #region Variables

        /// <summary>
        /// Filled by CargarDatos and bound to the grid on Load; it stays null if the first read
        /// fails.
        /// </summary>
        private DataTable datos;
        private string instancia;
        private int numEmpresa;
        private string tabla;
        private string campo;
        private string columnaSel;
        private string origen;
        private int? idTipoExp = -1;

        #endregion

        #region Constructor
        public frmSeleccionMultipleComboValores(string instancia, int numEmpresa, string tabla, string campo, string columnaSel, string origen = "", int? idTipoExp = -1)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tabla = tabla;
            this.campo = campo;
            this.columnaSel = columnaSel;
            this.origen = origen;
            //Configuración para Económico
            if (origen == "Económico")
            {
                Text = "Configuración Pestañas Económico";
                pnlTexto.Visible = true;
                lblMNTexto.Text = "Selecciona los tipos de Oportunidades a mostrar en la Pestaña Económico";
            }
            else
            {
                Text = "Personalizar estados a mostrar";
                pnlTexto.Visible = true;
                lblMNTexto.Text = "Personalizar estados a mostrar";
            }
            this.idTipoExp = idTipoExp;
            // Columns are built here, before Load binds data, so that with AutoGenerateColumns off
            // only these columns appear.
            CrearColumnas();
        }
        #endregion

        #region Metodos
        public void CrearColumnas()
        {
            garraNixDatos.Columns.Clear();
            garraNixDatos.AutoGenerateColumns = false;
            // The selection column is set up in Multiple mode under the name passed by the caller,
            // before the data columns are added.
            garraNixDatos.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Multiple, columnaSel);

            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
            col1.Visible = false;
            col1.Name = "id";
            col1.HeaderText = "id";
            // DataPropertyName must match the column names in datos ("id" and "valor") or the
            // cells stay empty.
            col1.DataPropertyName = "id";
            garraNixDatos.Columns.Add(col1);

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.Name = "valor";
            col2.HeaderText = "Valor";
            col2.DataPropertyName = "valor";
            col2.Width = 440;
            garraNixDatos.Columns.Add(col2);
        }

        /// <summary>
        /// Método para carga de datos
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                datos = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValores(instancia, tabla, campo);
            }
            catch (Exception ex)
            {
                // Errors are shown here and not rethrown, so the catch in workCargarDatos does not
                // see them and datos keeps its previous value.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Eventos de controles

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Escape does the same, because the designer makes this button the form's
            // CancelButton.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmFiltroMultiple_Load(object sender, EventArgs e)
        {
            ProgressForm f = new ProgressForm();
            f.StartPosition = FormStartPosition.CenterParent;
            f.DoWork += new ProgressForm.DoWorkEventHandler(workCargarDatos);
            var resultado = f.ShowDialog(this);
            // Binding runs after ShowDialog returns, that is, once the load handler has finished.
            garraNixDatos.FiltrarYAsignarDataSource(datos);
        }

        private void btnSeleccion_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow fila in garraNixDatos.Rows)
            {
                // The row is reached through DataRowView, so the grid must be bound to a DataTable
                // or DataView.
                DataRow filaDatos = ((DataRowView)garraNixDatos.Rows[fila.Index].DataBoundItem).Row;

                // Every bound row is written back, checked or not.
                actuComboComun(filaDatos);
            }
            DialogResult = DialogResult.OK;
            Hide();
        }

        /// <summary>
        /// Método para actualizar info en tabla comun
        /// </summary>
        /// <param name="filaDatos"></param>
        private void actuComboComun(DataRow filaDatos)
        {
            Modelo.Entidades.combovalores cv = new Modelo.Entidades.combovalores();
            // Field<int> throws on a DBNull id, while selec and selec2 are read as nullable and
            // may be null.
            cv.id = filaDatos.Field<int>("id");
            cv.selec = filaDatos.Field<int?>("selec");
            cv.selec2 = filaDatos.Field<int?>("selec2");
            cv.tabla = tabla;
            cv.campo = campo;
            // Besides the grid columns, datos must also hold selec, selec2, color and
            // pestañadinamica, or Field throws for each row.
            cv.valor = filaDatos.Field<string>("valor");
            cv.color = filaDatos.Field<string>("color");
            cv.pestañaDinamica = Convert.ToInt16(filaDatos.Field<Int16>("pestañadinamica"));
            Modelo.Factorias.Servicios.ServicioComun.actualizarCombovalores(instancia, cv);
        }


        #endregion

        #region Otros Eventos

        private void workCargarDatos(ProgressForm sender, DoWorkEventArgs e)
        {
            try
            {
                CargarDatos();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.Error);
                MessageBox.Show("Ha ocurrido un error:" + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting Cancel reports the failure to the ProgressForm that raised DoWork.
                e.Cancel = true;
            }
        }
        #endregion
    }
}
