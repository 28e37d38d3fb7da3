/*
 * Lets the user edit the label shown for each field of one table. The constructor loads the
 * etiexcel entries once and adds one grid row per entry, in the same order. btnAceptar_Click walks
 * the rows by index against that list, writes back only the labels that changed, then sets
 * DialogResult to OK. Cancelar closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.EtiquetasExcel
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Etiquetas de los campos de una tabla de etiexcel (por ejemplo las columnas de "gridasistencia"): cada campo con
    /// el texto que se muestra para él.
    /// </summary>
    public class frmEtiquetas : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly string tabla;
        private readonly List<etiexcel> etiquetas;
        private readonly DataGridView grid = new DataGridView();

        public frmEtiquetas(string instancia, string tabla)
        {
            this.instancia = instancia;
            this.tabla = tabla;
            Text = "Personalizar etiquetas";
            ClientSize = new System.Drawing.Size(460, 360);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            grid.SetBounds(10, 10, 440, 305);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // With rows fixed, row i always matches etiquetas[i], which the save loop relies on.
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("campo", "Campo");
            grid.Columns.Add("etiqueta", "Etiqueta");
            // The field name is the key used when a label is written back, so it cannot be edited.
            grid.Columns["campo"].ReadOnly = true;

            etiquetas = ServicioComun.obtenerCamposEtiquetaExcelList(instancia, tabla);
            foreach (etiexcel eti in etiquetas)
                grid.Rows.Add(eti.campo, eti.etiqueta);

            // Aceptar has no DialogResult of its own, so the form stays open until the handler has
            // written the changes.
            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(290, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(375, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { grid, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited; without this the last typed label would be
            // missed.
            grid.EndEdit();
            for (int i = 0; i < etiquetas.Count; i++)
            {
                // Convert.ToString turns an empty (null) cell into "".
                string valor = Convert.ToString(grid.Rows[i].Cells["etiqueta"].Value);
                // A null original label counts as "", so an empty cell over a null label writes
                // nothing, while changing "Fecha" to "Fecha alta" writes once.
                if (valor != (etiquetas[i].etiqueta ?? ""))
                    ServicioComun.escribirEtiquetaExcel(instancia, tabla, etiquetas[i].campo, valor);
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
