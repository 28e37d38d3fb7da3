/*
 * Edits the automatic task distribution settings. On load it fetches the user list and appends a
 * "DESPACHO" entry with code 0, sets the three check boxes from the shared configuration, builds
 * the grid columns, fills the client-state checklist and re-checks the stored states, then loads
 * the rules grid. While the grid paints, pipe-separated user codes are shown as names and quotes
 * are removed from types. Saving writes back only the flags that changed plus the text settings,
 * then closes; the add, modify and delete buttons open the editor dialog or delete a row and
 * reload the grid.
 */
namespace Comun.Oportunidades.Formularios
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Modelo;
    using Modelo.Contexto;
    using Modelo.Entidades;
    using Modelo.Factorias;

    public partial class frmRepartoAutomaticoTareas : Controles.IxraLix.MNAdjustableForm
    {
        #region Private Properties
        /// <summary>
        /// The cast throws InvalidCastException if the user context is not a ContextoCom.
        /// </summary>
        private string instancia
        {
            get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }
        #endregion

        /// <summary>
        /// Taken once when the form is created; every service call uses its instance and company
        /// number.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto = Comun.AppContext.AppContext.ContextoUsu;

        /// <summary>
        /// Stays null until Load runs; CellFormatting looks up names here, so the grid must not be
        /// filled before it is set.
        /// </summary>
        private List<subusu> usuariosTodos;

        private Modelo.Entidades.config Configuracion
        {
            get { return contexto.configuracion; }
        }

        public frmRepartoAutomaticoTareas()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// btnAceptar compares the boxes against these same flags, so a flag is persisted only when
        /// the user changed it.
        /// </summary>
        private void CargarConfiguracion()
        {
            this.chkActivarRepAuto.Checked = this.Configuracion.bactivarRepartoAutomaticoTareas;
            this.chkExcepRepAutoCliEstado.Checked = this.Configuracion.bExcepRepAutoCliEstado;
            this.chkExcepRepAutoDescp.Checked = this.Configuracion.bExcepRepAutoDescp;
        }

        private void CrearRejilla()
        {
            #region Creo las columnas
            // The names "id", "tipos" and "usuarios" are matched in CellFormatting and in the
            // modify and delete handlers, so renaming one breaks them.
            List<Controles.Grid.IColumnaGrid> oColumnas = new List<Controles.Grid.IColumnaGrid>();

            oColumnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 0, false));
            oColumnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipos", 180, true));
            oColumnas.Add(new Controles.Grid.ColumnaGridTexto("Usuarios", "usuarios", 180));
            #endregion

            this.mngvConfRepAuto.añadirColumnas(oColumnas);
            this.mngvConfRepAuto.CellFormatting += mngvConfRepAuto_CellFormatting;
            this.mngvConfRepAuto.AutoAdjustColumnsWidthToGridWidth = true;
        }

        private void InicializarControles()
        {
            // Items must be added before the stored selection below is applied, because that loop
            // only checks items that already exist.
            string[] lEstados = Modelo.Factorias.Servicios.Estados.ObtenerListaEstados(this.instancia, this.numEmpresa, "Clientes");
            this.cbxchkExcepRepAutoCliEstado.Properties.Items.AddRange(lEstados);

            Modelo.Entidades.ConfigValores ConfigIdExcepRepAutoCliEstado = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(this.instancia, this.numEmpresa, "ExcepRepAutoCliEstado");
            if (ConfigIdExcepRepAutoCliEstado != null)
            {
                if (!(string.IsNullOrEmpty(ConfigIdExcepRepAutoCliEstado.valorstring)))
                {
                    // Example: a stored value "A","B" loses its quotes, giving A,B, which splits
                    // into A and B; empty pieces such as those from a trailing comma are dropped.
                    // Matching with item values is exact and case-sensitive.
                    List<string> valoresAbuscar = new List<string>(ConfigIdExcepRepAutoCliEstado.valorstring.Replace("\"", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));                   
                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem checkedBoxItem in this.cbxchkExcepRepAutoCliEstado.Properties.Items)
                    {
                        if (valoresAbuscar.Contains(Convert.ToString(checkedBoxItem.Value)))
                            checkedBoxItem.CheckState = CheckState.Checked;
                    }                   
                }
            }

            Modelo.Entidades.ConfigValores ConfigIdExcepRepAutoDescp = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(this.instancia, this.numEmpresa, "ExcepRepAutoDescp");
            // When no record exists, the text box keeps its designer value.
            if (ConfigIdExcepRepAutoDescp != null) this.txtExcepRepAutoDescp.CampoTexto.Text = ConfigIdExcepRepAutoDescp.valorstring;
        }

        private void CargarGrid()
        {
            this.mngvConfRepAuto.FiltrarYAsignarDataSource(Modelo.Factorias.Servicios.ServicioRepartoAutomaticoTareas.ObtenerRepartoAutomaticoTareas(this.instancia, this.numEmpresa));
        }

        private void frmRepartoAutomatico_Load(object sender, EventArgs e)
        {
            // Order matters: the user list and the columns must exist before CargarGrid, since
            // formatting reads both.
            this.usuariosTodos = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerListaUsuarios(this.instancia, this.numEmpresa);
            subusu despacho = new subusu();
            // Code 0 lets a rule whose user list contains 0 show "DESPACHO".
            despacho.icodsubusu = 0;
            despacho.nombre = "DESPACHO";
            usuariosTodos.Add(despacho);            
            this.CargarConfiguracion();
            this.CrearRejilla();
            this.InicializarControles();
            this.CargarGrid();
        }

        /// <summary>
        /// Changes only the displayed value; the bound data keeps the raw codes and quotes.
        /// </summary>
        private void mngvConfRepAuto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.mngvConfRepAuto.Columns[e.ColumnIndex].Name == "usuarios")
            {
                string Ids = e.Value == DBNull.Value ? "" : Convert.ToString(e.Value);

                // Example: "3|0|7" becomes 3, 0 and 7; a piece that is not a number makes
                // Convert.ToInt32 throw FormatException.
                int[] usuariosSeleccionados = Ids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(u => Convert.ToInt32(u)).ToArray();

                // Obtener nombres en base a IDs seleccionados
                e.Value = string.Join(";", usuariosTodos
                    .Where(u => usuariosSeleccionados.Contains(u.icodsubusu))
                    .Select(u => u.nombre)
                    .ToArray());
            }

            if (this.mngvConfRepAuto.Columns[e.ColumnIndex].Name == "tipos")
            {
                string Tipos = e.Value == DBNull.Value ? "" : Convert.ToString(e.Value);

                // Example: "A","B" is shown as A,B.
                e.Value = Tipos.Replace("\"", "");
            }
        }

        #region Eventos Botones
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (this.chkActivarRepAuto.Checked != this.Configuracion.bactivarRepartoAutomaticoTareas)
            {
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(this.instancia, this.numEmpresa, this.chkActivarRepAuto.Checked, "bactivarRepartoAutomaticoTareas");
            }

            if (this.chkExcepRepAutoCliEstado.Checked != this.Configuracion.bExcepRepAutoCliEstado)
            {
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(this.instancia, this.numEmpresa, this.chkExcepRepAutoCliEstado.Checked, "bExcepRepAutoCliEstado");
            }

            if (this.chkExcepRepAutoDescp.Checked != this.Configuracion.bExcepRepAutoDescp)
            {
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(this.instancia, this.numEmpresa, this.chkExcepRepAutoDescp.Checked, "bExcepRepAutoDescp");
            }

            // These two texts are written only when not empty, so an empty field leaves the
            // previously stored text untouched.
            if (!string.IsNullOrEmpty(this.txtExcepRepAutoDescp.CampoTexto.Text))
                Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(this.instancia, this.numEmpresa, "TextoExcepRepAutoDescp", this.txtExcepRepAutoDescp.CampoTexto.Text);

            if (!string.IsNullOrEmpty(this.cbxchkExcepRepAutoCliEstado.Text))
                Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(this.instancia, this.numEmpresa, "TextoExcepRepAutoCliEstado", this.cbxchkExcepRepAutoCliEstado.Text);

            //coger seleccion
            string lCodigos = "";
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem checkedBoxItem in this.cbxchkExcepRepAutoCliEstado.Properties.Items)
            {
                if (checkedBoxItem.CheckState == CheckState.Checked)
                {
                    if (lCodigos != "") lCodigos = lCodigos + ",";
                    lCodigos = lCodigos + "\"" + checkedBoxItem.Value + "\"";
                }                
            }
            Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(this.instancia, this.numEmpresa, "ExcepRepAutoCliEstado", lCodigos);

            Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(this.instancia, this.numEmpresa, "ExcepRepAutoDescp", this.txtExcepRepAutoDescp.CampoTexto.Text);

            // No DialogResult is set here, so a caller sees only the form closing.
            this.Close();
        }

        private void btnpredef_Click(object sender, EventArgs e)
        {
            // The selector lists predefined task items; on OK each selected row's nombre is quoted
            // and the results are joined with commas, skipping null rows and rows with a null
            // nombre.
            frmSeleccionItemPredefinido frm = new frmSeleccionItemPredefinido(this.contexto, false, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea, false);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<string> lDescripciones = new List<string>();

                foreach (DataRow drItem in frm.RowItemsSeleccionados)
                {
                    if (drItem != null)
                    {
                        if (!drItem.IsNull("nombre"))
                            lDescripciones.Add("\"" + drItem["nombre"] + "\"");
                    }
                }
                this.txtExcepRepAutoDescp.Text = string.Join(",", lDescripciones);
            }
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            // The editor is opened without Inicializar, so it starts empty; the grid reloads only
            // when the dialog returns OK.
            using (var formModif = new frmEditarRepartoAutomaticoTareas())
            {
                if (formModif.ShowDialog() == DialogResult.OK) this.CargarGrid();
            }            
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            int lfila = this.mngvConfRepAuto.GetFilaSeleccionada();
            int id = -1;

            // -1 means no row is selected.
            if (lfila == -1) return;

            // If the id cell is missing or not numeric, the editor is not opened.
            if (this.mngvConfRepAuto.SelectedRows.Count > 0
                && int.TryParse(this.mngvConfRepAuto.Rows[lfila].Cells["id"]?.Value?.ToString(), out id))
            {
                using (var formModif = new frmEditarRepartoAutomaticoTareas())
                {
                    formModif.Inicializar(id);
                    if (formModif.ShowDialog() == DialogResult.OK) this.CargarGrid();
                }
            }
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            int lfila = this.mngvConfRepAuto.GetFilaSeleccionada();
            int id = -1;
            if (lfila == -1) return;

            if (this.mngvConfRepAuto.SelectedRows.Count > 0)
            {
                // The row is deleted without confirmation; the grid is reloaded even when the id
                // could not be read.
                if (int.TryParse(this.mngvConfRepAuto.Rows[lfila].Cells["id"]?.Value?.ToString(), out id))
                {
                    Modelo.Factorias.Servicios.ServicioRepartoAutomaticoTareas.EliminarRepartoAutomaticoTareas(this.instancia, this.numEmpresa, id);
                }
                this.CargarGrid();
            }
        }
        #endregion
    }
}
