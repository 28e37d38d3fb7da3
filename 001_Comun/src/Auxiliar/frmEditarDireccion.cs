/*
 * A dialog built in code that loads a record's principal address from the service, shows its parts
 * in eleven label-over-box fields and writes them back on Aceptar. When the record has no
 * principal address yet, an empty principal one is prepared for that icod and type; on save it is
 * created rather than updated. The street-type combo is filled from the service but still accepts
 * free text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using tipoDireccion = Modelo.DAOs.DireccionesDao.tipoDireccion;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Edita la dirección principal (tabla de direcciones) de la ficha icod del tipo indicado. Al guardarla, el servicio la
    /// copia también a los campos de dirección de la ficha.
    /// </summary>
    public class frmEditarDireccion : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly direccion direccion;
        /// <summary>
        /// Set once at construction; on save it decides between crearDireccion and
        /// actualizarDireccion.
        /// </summary>
        private readonly bool nueva;

        private readonly ComboBox cmbTipoVia = new ComboBox();
        private readonly TextBox txtNombreVia = new TextBox();
        private readonly TextBox txtNumero = new TextBox();
        private readonly TextBox txtBloque = new TextBox();
        private readonly TextBox txtEscalera = new TextBox();
        private readonly TextBox txtPiso = new TextBox();
        private readonly TextBox txtLetra = new TextBox();
        private readonly TextBox txtCodigoPostal = new TextBox();
        private readonly TextBox txtPoblacion = new TextBox();
        private readonly TextBox txtProvincia = new TextBox();
        private readonly TextBox txtPais = new TextBox();

        public frmEditarDireccion(string instancia, int numEmpresa, int icod, tipoDireccion tipo)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            direccion = ServicioDirecciones.buscarDireccionPrincipal(instancia, numEmpresa, icod, tipo);
            // Null from the lookup means the record has no principal address yet.
            nueva = direccion == null;
            if (nueva)
                direccion = new direccion() { icod = icod, tipo = tipo, principal = true };

            Text = "Dirección";
            ClientSize = new System.Drawing.Size(440, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            // DropDown rather than DropDownList, so a street type missing from the list can still
            // be typed.
            cmbTipoVia.DropDownStyle = ComboBoxStyle.DropDown;
            // Only the names are listed, boxed as objects for AddRange.
            cmbTipoVia.Items.AddRange(ServicioDirecciones.buscarTiposvia(instancia).Select(t => (object)t.nombre).ToArray());

            Anhadir("Tipo de vía", cmbTipoVia, 10, 10, 140);
            Anhadir("Nombre de la vía", txtNombreVia, 160, 10, 270);
            Anhadir("Número", txtNumero, 10, 60, 70);
            Anhadir("Bloque", txtBloque, 90, 60, 70);
            Anhadir("Escalera", txtEscalera, 170, 60, 70);
            Anhadir("Piso", txtPiso, 250, 60, 70);
            Anhadir("Letra", txtLetra, 330, 60, 70);
            Anhadir("Código postal", txtCodigoPostal, 10, 110, 90);
            Anhadir("Población", txtPoblacion, 110, 110, 320);
            Anhadir("Provincia", txtProvincia, 10, 160, 200);
            Anhadir("País", txtPais, 220, 160, 210);

            // The entity's values are copied in after the controls exist; null properties show as
            // empty boxes.
            cmbTipoVia.Text = direccion.tipoVia;
            txtNombreVia.Text = direccion.nombreVia;
            txtNumero.Text = direccion.numero;
            txtBloque.Text = direccion.bloque;
            txtEscalera.Text = direccion.escalera;
            txtPiso.Text = direccion.piso;
            txtLetra.Text = direccion.letra;
            txtCodigoPostal.Text = direccion.codigoPostal;
            txtPoblacion.Text = direccion.poblacion;
            txtProvincia.Text = direccion.provincia;
            txtPais.Text = direccion.pais;

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(270, 225) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(355, 225), DialogResult = DialogResult.Cancel };
            // Labels and fields were already added by Anhadir; only the buttons are added here.
            // Aceptar has no DialogResult of its own, so the dialog closes only when
            // btnAceptar_Click sets OK.
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Places a caption at (x, y) and the control 18 pixels below it, 22 pixels high. For
        /// example, Anhadir("Número", txtNumero, 10, 60, 70) puts the label at (10, 60) and a
        /// 70-wide box at (10, 78).
        /// </summary>
        private void Anhadir(string etiqueta, Control control, int x, int y, int ancho)
        {
            Controls.Add(new Label() { Text = etiqueta, AutoSize = true, Location = new System.Drawing.Point(x, y) });
            control.SetBounds(x, y + 18, ancho, 22);
            Controls.Add(control);
        }

        /// <summary>
        /// Blank or whitespace-only text becomes null and any other text is trimmed, so "  12 " is
        /// saved as "12" and an emptied field sets its property to null.
        /// </summary>
        private static string Valor(Control control) => string.IsNullOrWhiteSpace(control.Text) ? null : control.Text.Trim();

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // All fields go into the same entity that was loaded or prepared, so properties not
            // shown here, such as icod, tipo and principal, keep their values.
            direccion.tipoVia = Valor(cmbTipoVia);
            direccion.nombreVia = Valor(txtNombreVia);
            direccion.numero = Valor(txtNumero);
            direccion.bloque = Valor(txtBloque);
            direccion.escalera = Valor(txtEscalera);
            direccion.piso = Valor(txtPiso);
            direccion.letra = Valor(txtLetra);
            direccion.codigoPostal = Valor(txtCodigoPostal);
            direccion.poblacion = Valor(txtPoblacion);
            direccion.provincia = Valor(txtProvincia);
            direccion.pais = Valor(txtPais);

            // The dialog closes with OK only after the service call returns.
            if (nueva)
                ServicioDirecciones.crearDireccion(instancia, numEmpresa, direccion);
            else
                ServicioDirecciones.actualizarDireccion(instancia, numEmpresa, direccion);
            DialogResult = DialogResult.OK;
        }
    }
}
