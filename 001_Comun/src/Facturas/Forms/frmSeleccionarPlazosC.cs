/*
 * Shows the payment terms that ServicioCobros returns for the context's instance and company in a
 * grid, lets the user filter them, and returns the chosen one in plazoSeleccionado with
 * DialogResult.OK. The constructor hooks the search fields' change events, and Load then runs
 * Inicializar, which builds the columns before CargarTabla fills them. A change in either search
 * field restarts a one-second timer, and its tick reloads and refilters the whole list. So a burst
 * of keystrokes causes one reload. Adding or deleting a term reloads the table once that action
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarPlazosC : Controles.IxraLix.MNAdjustableForm {
        /// <summary>
        /// The combo lists these values, and the selected one picks which field the text filter is
        /// matched against.
        /// </summary>
        private enum TipoBusqueda {
            Descripcion,
            Referencia,
        }

        private ContextoUsu contexto = null;
        /// <summary>
        /// Throws InvalidCastException if the context passed to the constructor is not a
        /// ContextoCom.
        /// </summary>
        private string instancia {
            get { return ((ContextoCom)contexto).instancia; }
        } 
        private int numEmpresa { get { return contexto.numEmpresa; } }

        private List<plazosc> plazos = new List<plazosc>();
        public plazosc plazoSeleccionado;
        /// <summary>
        /// Set after both search fields are wired so that any later inicializarCampos call returns
        /// without attaching a handler twice.
        /// </summary>
        bool camposinicializados = false;

        public frmSeleccionarPlazosC(ContextoUsu contexto) {
            InitializeComponent();
            this.contexto= contexto;

            inicializarCampos(txtBuscar);
            inicializarCampos(cmbBuscar);

            // The combo items are the boxed TipoBusqueda values, which is why CargarTabla tests
            // SelectedItem with "is TipoBusqueda".
            cmbBuscar.CampoCombo.DataSource = Enum.GetValues(typeof (TipoBusqueda));

            camposinicializados = true;
        }
        
        public void Inicializar() {
            CrearRejilla();
            CargarTabla();
            // Botonera inferior o superior
            if (AppContext.AppContext.BotoneraArriba) Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlDatos, new[] { btnAltas, btnBajas, btnModificar, btnSeleccionar, btnSalir }, null, true, this, new[] { pnlBotonera });
        }

        /// <summary>
        /// Always fetches the full list again and filters it in memory. The filter applies only
        /// when the text is non-empty and a TipoBusqueda is selected. Both sides are upper-cased,
        /// so searching "con" on Descripcion keeps a term described "Contado".
        /// </summary>
        private void CargarTabla() {
            plazos = ServicioCobros.obtenerPlazosC(instancia, numEmpresa);

            // filtrar
            if (txtBuscar.CampoTexto.Text.Length > 0 && cmbBuscar.CampoCombo.SelectedItem is TipoBusqueda) {
                if ((TipoBusqueda)cmbBuscar.CampoCombo.SelectedItem == TipoBusqueda.Descripcion) {
                    plazos = plazos.Where(p => p.descripcion.ToUpper().Contains(txtBuscar.CampoTexto.Text.ToUpper())).ToList();
                }
                else if ((TipoBusqueda) cmbBuscar.CampoCombo.SelectedItem == TipoBusqueda.Referencia) {
                    plazos = plazos.Where(p => p.referencia.ToUpper().Contains(txtBuscar.CampoTexto.Text.ToUpper())).ToList();
                }
            }

            gridDatos.DataSource= plazos;
            // Row index -1 is the header row and is skipped. For the itipoimporte column, the
            // stored number is replaced by the name from GetDescripcionTipoImporte.
            gridDatos.CellFormatting += new DataGridViewCellFormattingEventHandler((sender, e) => {
                if (e.RowIndex == -1) return;

                if (gridDatos.Columns[e.ColumnIndex].Name == "itipoimporte") {
                    plazosc p = (plazosc)(gridDatos.Rows[e.RowIndex].DataBoundItem);
                    e.Value = GetDescripcionTipoImporte(p);
                }
            });
        }

        /// <summary>
        /// Each column takes a header, the bound property and a width. The false argument on the
        /// two id columns sets an option that the other columns leave at its default.
        /// </summary>
        public void CrearRejilla() {
            gridDatos.ClaveRegistro = @"Comun\plazosC\grid";

            List<Controles.Grid.IColumnaGrid> columnas= new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Id", "id", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("iddiascobro", "iddiascobro", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Orden", "orden", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Referencia", "referencia", 100));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Descripcion", "descripcion", 300));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Plazo", "stipoplazo", 300));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Importe", "itipoimporte", 300));

            gridDatos.añadirColumnas(columnas);
        }
        
        /// <summary>
        /// Returns null when nothing is selected. MultiSelect is off in the grid, so at most one
        /// row can be selected.
        /// </summary>
        private plazosc GetSelPlazosC() {
            return (gridDatos.SelectedRows.Count == 0) ? null : (plazosc) gridDatos.SelectedRows[0].DataBoundItem;
        }

        /// <summary>
        /// Returns null when no type is stored. Otherwise the integer is cast to TipoImporte and
        /// its name is returned, and a value with no matching member prints as the number itself.
        /// </summary>
        private string GetDescripcionTipoImporte(plazosc plazo) {
            if (!plazo.itipoimporte.HasValue) return null;

            return ((Modelo.Servicios.ServicioCobros.ServicioCobros.TipoImporte)(plazo.itipoimporte.Value)).ToString();
        }

        private void frmSeleccionarPlazosC_Load(object sender, EventArgs e) {
            Inicializar();
        }

        /// <summary>
        /// Shared by the Seleccionar button and a double-click on a row. If no row is selected it
        /// warns and leaves the form open.
        /// </summary>
        public void Seleccionar() {
            if (gridDatos.SelectedRows.Count == 0) {
                MessageBox.Show("Debes seleccionar un elemento", "Aviso", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            plazoSeleccionado = GetSelPlazosC();
            DialogResult= DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// In the designer this button has DialogResult set to Cancel, so closing here reports
        /// Cancel to the caller.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e) {
            Seleccionar();
        }

        /// <summary>
        /// Reloads after the modal editor closes so that a newly created term appears in the list.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e) {
            frmEditarPlazosC frm= new frmEditarPlazosC(contexto);
            frm.ShowDialog();
            CargarTabla();
        }

        /// <summary>
        /// Asks first, because a change to a predefined term reaches every client linked to it. The
        /// editor opens only when a row is selected and the user answers Yes.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e) {
            plazoSeleccionado = GetSelPlazosC();
            if (plazoSeleccionado != null)
                if (MessageBox.Show("Los cambios realizados en este Plazo Predefinido afectarán a todos los clientes que tengan el plazo asociado. El día de cobro NO afectará a los clientes ya creados, sólo afectará " +
                    "a los clientes que se le asocie de nuevo este Plazo Predefinido ¿Desea modificarlo de todas formas?"
                        , "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    frmEditarPlazosC frm = new frmEditarPlazosC(contexto,plazoSeleccionado);
                    frm.ShowDialog();
                }
        }

        /// <summary>
        /// Deletes by id after a Yes, then reloads so that the removed row disappears.
        /// </summary>
        private void btnBajas_Click(object sender, EventArgs e) {
            plazoSeleccionado = GetSelPlazosC();
            if (plazoSeleccionado == null) return;

            if (MessageBox.Show("¿Desea eliminar el registro seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            ServicioCobros.eliminarPlazosc(instancia, numEmpresa, plazoSeleccionado.id);

            CargarTabla();
        }

        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            Seleccionar();
        }

        /// <summary>
        /// Stops first so that one pause in typing produces a single reload.
        /// </summary>
        private void timerInterval_Tick(object sender, EventArgs e) {
            timerInterval.Stop();
            CargarTabla();
        }

        /// <summary>
        /// Restarting resets the 1000 ms countdown, so each change pushes the reload back.
        /// </summary>
        private void cmbBuscar_SelectedIndexChanged(object sender, EventArgs e) {
            timerInterval.Stop();
            timerInterval.Start();
        }

        private void txtBuscar_TextChanged(object sender, EventArgs e) {
            timerInterval.Stop();
            timerInterval.Start();
        }

        /// <summary>
        /// Chooses by control name. The DropDown style lets the user type into the combo as well as
        /// pick from it.
        /// </summary>
        private void inicializarCampos(Controles.MNCampo campo) {
            if (camposinicializados) return;
            switch(campo.Name) {
                case "txtBuscar" :
                    campo.CampoTexto.TextChanged += txtBuscar_TextChanged;
                    break;

                case "cmbBuscar":
                    ((ComboBox) campo.CampoCombo).SelectedIndexChanged += cmbBuscar_SelectedIndexChanged;
                    ((ComboBox)campo.CampoCombo).DropDownStyle = ComboBoxStyle.DropDown;
                    break;
            }
        }
    }
}
