/*
 * Dialog that shows a message and a combo box of text keys, each mapped to a value, and on accept
 * records the combo text and the value stored under it. The list constructor maps each string to
 * itself and passes the result to the dictionary constructor. That constructor fills the combo
 * with the keys and preselects either the key of the default value or the first item. Cancel
 * closes through DialogResult.Cancel and leaves both properties null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    /// <summary> Pide elegir un valor de una lista desplegable </summary>
    public class frmSeleccionarValorEnCombo : Controles.IxraLix.LorreVik
    {
        private Label lblMensaje;
        private ComboBox cmbValores;
        private Button btnAceptar;
        private Button btnCancelar;
        private readonly Dictionary<string, object> valores;

        /// <summary> Texto elegido (o escrito, si el combo no es DropDownList); null si se cancela </summary>
        public string Seleccionado { get; private set; }

        /// <summary> Valor asociado al texto elegido </summary>
        public object ValorSeleccionado { get; private set; }

        /// <summary>
        /// Distinct is required because ToDictionary throws on a repeated key; for example
        /// {"a","a","b"} becomes {a→"a", b→"b"}.
        /// </summary>
        public frmSeleccionarValorEnCombo(string titulo, string mensaje, List<string> valores, ComboBoxStyle estilo)
            : this(titulo, mensaje, valores.Distinct().ToDictionary(v => v, v => (object)v), estilo)
        {
        }

        public frmSeleccionarValorEnCombo(string titulo, string mensaje, Dictionary<string, object> valores,
            ComboBoxStyle estilo = ComboBoxStyle.DropDownList, string nombreFormulario = null, object valorDefecto = null)
        {
            InitializeComponent();
            this.valores = valores;
            Text = titulo;
            lblMensaje.Text = mensaje;
            cmbValores.DropDownStyle = estilo;
            cmbValores.Items.AddRange(valores.Keys.Cast<object>().ToArray());

            // The key is found by value equality. When no value matches, FirstOrDefault yields a
            // default pair whose Key is null, so the code falls back to index 0, as it does when
            // valorDefecto is null.
            var clave = valorDefecto == null ? null : valores.FirstOrDefault(v => Equals(v.Value, valorDefecto)).Key;
            if (clave != null)
                cmbValores.SelectedItem = clave;
            else if (cmbValores.Items.Count > 0)
                cmbValores.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new Label();
            this.cmbValores = new ComboBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new Point(12, 12);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new Size(296, 20);
            // 
            // cmbValores
            // 
            this.cmbValores.Location = new Point(12, 36);
            this.cmbValores.Name = "cmbValores";
            this.cmbValores.Size = new Size(296, 21);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(152, 72);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(233, 72);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarValorEnCombo
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(320, 108);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.cmbValores);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarValorEnCombo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionado = cmbValores.Text;
            // In an editable combo, text typed by the user that is not a key keeps Seleccionado
            // but leaves ValorSeleccionado null.
            ValorSeleccionado = Seleccionado != null && valores.ContainsKey(Seleccionado) ? valores[Seleccionado] : null;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
