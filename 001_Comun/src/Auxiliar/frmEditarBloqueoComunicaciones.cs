/*
 * A small dialog built in code for editing one phone or email value together with its
 * blocked-communications flag. The checkbox starts from the stored state of the initial value and
 * is refreshed from the service whenever the text box loses focus. Aceptar saves the trimmed value
 * and the flag through the service in one call, then closes with OK; callers read the final value
 * from valorTexto.
 */
using System;
using System.Windows.Forms;
using TipoBloqueoComunicaciones = Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Edita un valor de contacto (móvil, correo) y si tiene bloqueadas las comunicaciones. Se abre al escribir en el campo: la
    /// tecla pulsada (cadena) sustituye al texto si estaba todo seleccionado o se añade al final.
    /// </summary>
    public class frmEditarBloqueoComunicaciones : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly TipoBloqueoComunicaciones tipo;
        private readonly TextBox txtValor = new TextBox();
        private readonly CheckBox chkBloqueado = new CheckBox();

        /// <summary>
        /// Trimmed, so surrounding spaces are never saved or returned.
        /// </summary>
        public string valorTexto { get { return txtValor.Text.Trim(); } }

        public frmEditarBloqueoComunicaciones(string instancia, int numEmpresa, TipoBloqueoComunicaciones tipo, string valor, string cadena, int longitudSeleccion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;

            valor = valor ?? "";
            // Example: with valor "600" and cadena "1", a selection of 3 or more characters
            // replaces the text with "1", while no selection gives "6001". An empty cadena leaves
            // the value as is.
            if (!string.IsNullOrEmpty(cadena))
                valor = (longitudSeleccion > 0 && longitudSeleccion >= valor.Length) ? cadena : valor + cadena;

            string medio = tipo == TipoBloqueoComunicaciones.E_Mail ? "Correo electrónico" : "Teléfono móvil";
            Text = medio;
            ClientSize = new System.Drawing.Size(360, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            Label lblValor = new Label() { Text = medio + ":", AutoSize = true, Location = new System.Drawing.Point(10, 14) };
            txtValor.SetBounds(120, 10, 230, 22);
            txtValor.Text = valor;
            chkBloqueado.Text = "Comunicaciones bloqueadas";
            chkBloqueado.SetBounds(120, 40, 230, 22);
            // Looked up on the value after the keystroke has been merged, so the checkbox matches
            // the text shown.
            chkBloqueado.Checked = ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, tipo, valor);
            // Re-reads the stored flag for the current text each time focus leaves the box, so the
            // checkbox follows the value being typed.
            txtValor.Leave += (s, e) => chkBloqueado.Checked = ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, tipo, txtValor.Text);

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(190, 85) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(275, 85), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblValor, txtValor, chkBloqueado, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;

            // Once the dialog is visible, the caret moves to the end so that further typing
            // continues after the merged keystroke instead of replacing it.
            Shown += (s, e) => { txtValor.Focus(); txtValor.SelectionStart = txtValor.Text.Length; };
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            ServicioBloqueoComunicaciones.BloquearValor(instancia, numEmpresa, tipo, valorTexto, chkBloqueado.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
