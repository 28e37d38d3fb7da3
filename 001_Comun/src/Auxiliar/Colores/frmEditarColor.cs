/*
 * Lists the named colors stored in one combovalores table, drawing a swatch beside each name, and
 * returns the chosen color as an integer in SelectedColor. The constructor resolves the table for
 * the color type. The list loads on Load and reloads after every add or delete, so it always
 * matches the stored rows. The add and delete buttons appear only when editing is allowed and a
 * table was found. Double-click or Aceptar fills SelectedColor and closes the dialog with OK.
 */
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Auxiliar.Colores
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lista de colores con nombre de una tabla de colores (combovalores). Con permitirEdicion se pueden añadir y quitar colores;
    /// tras DialogResult.OK, SelectedColor tiene el color elegido (en formato entero de Delphi).
    /// </summary>
    public class frmEditarColor : LorreVik
    {
        private readonly string instancia;
        private readonly string tabla;
        /// <summary>
        /// Rows currently shown, sorted by numeric campo; btnAlta reads them to pick the next code.
        /// </summary>
        private List<combovalores> colores = new List<combovalores>();

        private ListBox lstColores;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnAlta;
        private DaltaVia_WinForms btnBaja;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;

        /// <summary>
        /// Null when the dialog was cancelled or closed with nothing selected.
        /// </summary>
        public int? SelectedColor { get; private set; }

        public frmEditarColor(string instancia, Modelo.Conversores.Colores.IdTipos tipo, bool permitirEdicion)
        {
            InitializeComponent();

            this.instancia = instancia;
            string nombreTabla;
            // An unmapped type leaves tabla null, which empties the list and hides editing.
            this.tabla = Modelo.Conversores.Colores.relacionTiposTabla.TryGetValue(tipo, out nombreTabla) ? nombreTabla : null;
            btnAlta.Visible = btnBaja.Visible = permitirEdicion && tabla != null;
        }

        private void CargarColores()
        {
            // Sorting by the parsed number puts 2 before 10, which a string sort would not.
            colores = tabla == null ? new List<combovalores>() : ServicioComun.obtenerCombovalores(instancia, tabla).OrderBy(c => Numero(c.campo)).ToList();
            lstColores.Items.Clear();
            foreach (combovalores color in colores)
                lstColores.Items.Add(color);
        }

        /// <summary>
        /// Non-numeric or empty text counts as 0, both for sort order and for color values.
        /// </summary>
        private static int Numero(string campo)
        {
            int numero;
            return int.TryParse(campo, out numero) ? numero : 0;
        }

        private void frmEditarColor_Load(object sender, EventArgs e)
        {
            CargarColores();
        }

        private void lstColores_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index is -1 when an empty list is still painted, so only the background is
            // drawn.
            if (e.Index < 0) return;
            combovalores color = (combovalores)lstColores.Items[e.Index];
            Rectangle muestra = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, e.Bounds.Height - 4);
            using (SolidBrush pincel = new SolidBrush(Modelo.Conversores.Colores.DelphiIntColorToColor(Numero(color.color))))
                e.Graphics.FillRectangle(pincel, muestra);
            e.Graphics.DrawRectangle(Pens.Gray, muestra);
            TextRenderer.DrawText(e.Graphics, color.valor, e.Font, new Point(muestra.Right + 4, e.Bounds.Y + 2), e.ForeColor);
            e.DrawFocusRectangle();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialogo = new ColorDialog())
            {
                if (dialogo.ShowDialog(this) != DialogResult.OK) return;
                // Cancelling the color picker or entering a blank name adds nothing.
                string nombre = Microsoft.VisualBasic.Interaction.InputBox("Nombre del color", "Nuevo color", string.Empty);
                if (string.IsNullOrWhiteSpace(nombre)) return;

                combovalores nuevo = new combovalores();
                nuevo.tabla = tabla;
                // The new code is one more than the largest existing code: with codes 1, 2 and 5
                // it becomes 6, and an empty table starts at 1.
                nuevo.campo = (colores.Count == 0 ? 1 : colores.Max(c => Numero(c.campo)) + 1).ToString();
                nuevo.valor = nombre.Trim();
                nuevo.color = Modelo.Conversores.Colores.ColorToDelphiIntColor(dialogo.Color).ToString();
                ServicioComun.crearComboValores(instancia, nuevo);
                CargarColores();
            }
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            combovalores color = lstColores.SelectedItem as combovalores;
            if (color == null) return;
            // Deletion asks for confirmation first and removes the row by its id, not by its code.
            if (MessageBoxHelper.ShowQuestion(string.Format("¿Desea eliminar el color {0}?", color.valor)) != DialogResult.Yes) return;
            ServicioComun.eliminarCombovalores(instancia, color.id);
            CargarColores();
        }

        private void Aceptar()
        {
            combovalores color = lstColores.SelectedItem as combovalores;
            SelectedColor = color == null ? (int?)null : Numero(color.color);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void lstColores_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking empty space does not accept.
            if (lstColores.SelectedItem != null) Aceptar();
        }

        private void InitializeComponent()
        {
            this.lstColores = new System.Windows.Forms.ListBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstColores
            // 
            this.lstColores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstColores.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstColores.IntegralHeight = false;
            this.lstColores.ItemHeight = 22;
            this.lstColores.Name = "lstColores";
            this.lstColores.TabIndex = 0;
            this.lstColores.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstColores_DrawItem);
            this.lstColores.DoubleClick += new System.EventHandler(this.lstColores_DoubleClick);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAlta);
            this.pnlBotones.Controls.Add(this.btnBaja);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(380, 56);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAlta
            // 
            this.btnAlta.Location = new System.Drawing.Point(0, 8);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "A&lta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Location = new System.Drawing.Point(96, 8);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 1;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(192, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(288, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // frmEditarColor
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(400, 360);
            this.Controls.Add(this.lstColores);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmEditarColor";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colores";
            this.Load += new System.EventHandler(this.frmEditarColor_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
