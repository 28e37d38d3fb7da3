/*
 * Lets the user pick one Word template from the templates of several document types, shown as a
 * single list sorted by description. The constructor only stores its arguments. Load fills the
 * list by querying ServicioPlantillas once per type and importing every row into one table. It
 * preselects the row whose plantilla matches the end of the current path, or else the default
 * index. Aceptar closes with OK only when a row is selected, and SelectedId, SelectedFile and
 * SelectedTipoLinea then read that selected row.
 */
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.PantillasWord
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una plantilla Word de los tipos de documento indicados; tras DialogResult.OK, SelectedId y SelectedFile
    /// devuelven la plantilla elegida.
    /// </summary>
    public class frmSelecPlantilla : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly List<string> tipos;
        private readonly int indicePorDefecto;
        private readonly string rutaPlantillaActual;
        private DataTable tabla;

        private ListBox lstPlantillas;
        private CheckBox chkLineaSeleccionada;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;

        public frmSelecPlantilla(string instancia, int numEmpresa, string[] tipost, bool mostrarLinea = false, int indicePorDefecto = 0,
            tipoPlantillaPredef predef = tipoPlantillaPredef.Ninguno, string rutaPlantillaActual = null, List<string> rutasAuxiliares = null)
        {
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            // Types and auxiliary paths are merged into one list. Distinct drops repeats, so a
            // type is not queried twice and its rows are not imported twice; for example {"A","B"}
            // plus {"B"} gives A, B.
            this.tipos = (tipost ?? new string[0]).Concat(rutasAuxiliares ?? new List<string>()).Distinct().ToList();
            this.indicePorDefecto = indicePorDefecto;
            chkLineaSeleccionada.Visible = mostrarLinea;
            this.rutaPlantillaActual = rutaPlantillaActual;
        }

        private DataRowView FilaSeleccionada => lstPlantillas.SelectedItem as DataRowView;

        /// <summary> Id de la plantilla elegida, o -1 si no hay ninguna (con soloSiAceptado, también si no se aceptó) </summary>
        public int SelectedId(bool soloSiAceptado = false)
        {
            // With soloSiAceptado, a selection left in a cancelled dialog still returns -1.
            if (FilaSeleccionada == null || (soloSiAceptado && DialogResult != DialogResult.OK)) return -1;
            return Convert.ToInt32(FilaSeleccionada["id"]);
        }

        /// <summary> Ruta completa de la plantilla elegida, o cadena vacía </summary>
        public string SelectedFile()
        {
            string plantilla = FilaSeleccionada == null ? null : Convert.ToString(FilaSeleccionada["plantilla"]);
            if (string.IsNullOrEmpty(plantilla)) return string.Empty;
            // A relative name is joined to the instance's CRM templates directory, so "carta.docx"
            // becomes that directory plus carta.docx. A rooted path is returned unchanged.
            return Path.IsPathRooted(plantilla) ? plantilla : Path.Combine(ObtenerConfiguracion.directorioPlantillasCRM(instancia), plantilla);
        }

        /// <summary> Si la plantilla se aplica sólo a la línea seleccionada </summary>
        public bool SelectedTipoLinea()
        {
            // A hidden checkbox (mostrarLinea false) always gives false, whatever its checked
            // state.
            return chkLineaSeleccionada.Visible && chkLineaSeleccionada.Checked;
        }

        private void frmSelecPlantilla_Load(object sender, EventArgs e)
        {
            tabla = null;
            foreach (string tipo in tipos)
            {
                DataTable porTipo = ServicioPlantillas.ObtenerPlantillasPorTipo(instancia, numEmpresa, tipo);
                // The first type's result supplies the schema. Clone copies only the columns, so
                // the first type's rows are also added by the import on the next line.
                if (tabla == null) tabla = porTipo.Clone();
                foreach (DataRow fila in porTipo.Rows) tabla.ImportRow(fila);
            }
            // With no types the table stays null, so an empty table is used instead. The
            // description column is added when missing, so the sort and DisplayMember below have a
            // column to use.
            tabla = tabla ?? new DataTable();
            if (!tabla.Columns.Contains("descripcion")) tabla.Columns.Add("descripcion", typeof(string));
            tabla.DefaultView.Sort = "descripcion";

            lstPlantillas.DisplayMember = "descripcion";
            lstPlantillas.DataSource = tabla.DefaultView;

            // Matches by suffix, ignoring case: a current path that ends with a row's plantilla
            // value selects that row.
            int indice = string.IsNullOrEmpty(rutaPlantillaActual) ? -1
                : tabla.DefaultView.Cast<DataRowView>().ToList().FindIndex(f => rutaPlantillaActual.EndsWith(Convert.ToString(f["plantilla"]), StringComparison.OrdinalIgnoreCase));
            if (indice < 0) indice = indicePorDefecto;
            // The index is checked against the item count, so -1 or a default past the end of the
            // list leaves nothing selected.
            if (indice >= 0 && indice < lstPlantillas.Items.Count) lstPlantillas.SelectedIndex = indice;
        }

        private void Aceptar()
        {
            if (FilaSeleccionada == null)
            {
                // Setting DialogResult to None keeps the form open when nothing is selected, for
                // example after pressing Enter through AcceptButton.
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void lstPlantillas_DoubleClick(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void InitializeComponent()
        {
            this.lstPlantillas = new System.Windows.Forms.ListBox();
            this.chkLineaSeleccionada = new System.Windows.Forms.CheckBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstPlantillas
            // 
            this.lstPlantillas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPlantillas.IntegralHeight = false;
            this.lstPlantillas.Name = "lstPlantillas";
            this.lstPlantillas.TabIndex = 0;
            this.lstPlantillas.DoubleClick += new System.EventHandler(this.lstPlantillas_DoubleClick);
            // 
            // chkLineaSeleccionada
            // 
            this.chkLineaSeleccionada.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkLineaSeleccionada.Name = "chkLineaSeleccionada";
            this.chkLineaSeleccionada.Size = new System.Drawing.Size(400, 24);
            this.chkLineaSeleccionada.TabIndex = 1;
            this.chkLineaSeleccionada.Text = "Sólo la línea seleccionada";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(400, 56);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Location = new System.Drawing.Point(105, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(205, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // frmSelecPlantilla
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(420, 400);
            this.Controls.Add(this.lstPlantillas);
            this.Controls.Add(this.chkLineaSeleccionada);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSelecPlantilla";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selecciona una plantilla";
            this.Load += new System.EventHandler(this.frmSelecPlantilla_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
