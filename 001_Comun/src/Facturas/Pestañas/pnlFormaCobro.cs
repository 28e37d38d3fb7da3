/*
 * Shows and edits the payment terms kept on a client, an invoice or an opportunity, using a column
 * of MNCampo rows built in code rather than in the designer. Inicializar stores the user context
 * and fills the payment-method combo. Each CargarDatos overload feeds CargarCampos, which selects
 * the method, keeps the plan and collection-day ids and looks up their descriptions for display.
 * The two button rows open selection dialogs that replace those ids. GuardarDatos writes the same
 * values back, and ComprobarDatos only demands a payment method. Inicializar must run before
 * loading ids or opening a dialog, since both read contexto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.Facturas.Forms;
using Controles;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Payment terms of a client, document or opportunity: payment method, instalment plan,
    /// collection days, fixed-date instalments and the date of the remaining receipt.
    /// </summary>
    public partial class pnlFormaCobro : UserControl
    {
        public enum Origen { Configuracion, Entidad, Facturas }

        public enum ETipo { Factura, Oportunidad, TraspasarFactura }

        private ContextoUsu contexto;
        private Origen origen;
        /// <summary>
        /// Id of the chosen instalment plan. The text box only shows its description, so
        /// GuardarDatos writes back this value, not the text.
        /// </summary>
        private int? idplazos;
        /// <summary>
        /// Id of the chosen collection-day set, kept alongside its displayed description in the
        /// same way as idplazos.
        /// </summary>
        private int? iddiascobro;

        /// <summary>
        /// Set by RellenarFormasCobro. CargarCampos checks it to fill the combo on first load when
        /// a context is already present.
        /// </summary>
        public bool _formacobroInicializada = false;

        private readonly MNCampo cbFormaCobro;
        private readonly MNCampo txtPlazos;
        private readonly MNCampo txtDiasCobro;
        private readonly MNCampo chkPlazosFechaFija;
        private readonly MNCampo dtFechaResto;
        private readonly MNCampo txtConcepto;
        private readonly MNCampo chkCobrarFactura;

        public ETipo Tipo { get; set; } = ETipo.Factura;

        public bool CobroTratamiento { get; set; }

        public bool ocultarFechaPrimeraPrevision { get; set; }

        public bool mostrarchkCobrarFactura
        {
            get { return chkCobrarFactura.Visible; }
            set { chkCobrarFactura.Visible = value; }
        }

        public bool valorchkCobrarFactura
        {
            get { return chkCobrarFactura.CampoCheck.Checked; }
            set { chkCobrarFactura.CampoCheck.Checked = value; }
        }

        public bool mostrarConcepto
        {
            get { return txtConcepto.Visible; }
            set { txtConcepto.Visible = value; }
        }

        public bool mostrarFechaResto
        {
            get { return dtFechaResto.Visible; }
            set { dtFechaResto.Visible = value; }
        }

        public bool mostrarpnlSeleccionDia
        {
            get { return txtDiasCobro.Visible; }
            set { txtDiasCobro.Visible = value; }
        }

        public bool mostrarpnlSeleccionPlazo
        {
            get { return txtPlazos.Visible; }
            set { txtPlazos.Visible = value; }
        }

        /// <summary>
        /// Returns the typed text even while the row is hidden through mostrarConcepto.
        /// </summary>
        public string Concepto => txtConcepto.CampoTexto.Text;

        public pnlFormaCobro()
        {
            cbFormaCobro = CrearCampo("Forma de cobro", TipoCampo.combo);
            txtPlazos = CrearCampo("Plazos", TipoCampo.boton);
            txtDiasCobro = CrearCampo("Días de cobro", TipoCampo.boton);
            chkPlazosFechaFija = CrearCampo("", TipoCampo.check);
            chkPlazosFechaFija.CampoCheck.Text = "Plazos con fecha fija";
            dtFechaResto = CrearCampo("Fecha resto recibo", TipoCampo.fecha);
            txtConcepto = CrearCampo("Concepto", TipoCampo.texto);
            chkCobrarFactura = CrearCampo("", TipoCampo.check);
            chkCobrarFactura.CampoCheck.Text = "Cobrar la factura";

            // Docked to the top in reverse order, so they show in the order created above.
            foreach (MNCampo campo in new[] { chkCobrarFactura, txtConcepto, dtFechaResto, chkPlazosFechaFija, txtDiasCobro, txtPlazos, cbFormaCobro })
                this.Controls.Add(campo);

            // Stops free typing, so the selection can only be a listed item; SeleccionarFormaCobro
            // adds an unlisted value before selecting it.
            cbFormaCobro.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            txtPlazos.CampoBoton.Click += (s, e) => SeleccionarPlazos();
            txtDiasCobro.CampoBoton.Click += (s, e) => SeleccionarDiasCobro();
            this.BackColor = System.Drawing.Color.White;
        }

        private MNCampo CrearCampo(string etiqueta, TipoCampo tipo)
        {
            MNCampo campo = new MNCampo();
            // A button row is built as a text field with BotonSeleccion set, which is why callers
            // use both CampoTexto and CampoBoton on txtPlazos and txtDiasCobro.
            campo.BotonSeleccion = tipo == TipoCampo.boton;
            campo.Tipo = campo.BotonSeleccion ? TipoCampo.texto : tipo;
            campo.Etiqueta = etiqueta;
            campo.Dock = DockStyle.Top;
            campo.MinimumSize = new System.Drawing.Size(0, 43);
            return campo;
        }

        public void Inicializar(ContextoUsu contexto, Origen origen)
        {
            this.contexto = contexto;
            this.origen = origen;
            RellenarFormasCobro(null);
        }

        /// <summary>
        /// Fills the payment methods from the configured values; the one given is selected, and a
        /// null keeps the current selection.
        /// </summary>
        public void RellenarFormasCobro(string formaSeleccionada)
        {
            // Taken before Items.Clear so a refill keeps the user's choice. For example, if
            // "Contado" was selected and is no longer configured, it is added back and stays
            // selected.
            string actual = formaSeleccionada ?? cbFormaCobro.CampoCombo.Text;
            cbFormaCobro.CampoCombo.Items.Clear();
            List<combovaloresusu> formas = ServicioComun.obtenerCombovaloresUsu(contexto.instancia, contexto.numEmpresa, "formacobro", "formacobro");
            // A null list from the service leaves the combo empty instead of throwing.
            foreach (combovaloresusu forma in formas ?? new List<combovaloresusu>())
                cbFormaCobro.CampoCombo.Items.Add(forma.valor);
            SeleccionarFormaCobro(actual);
            _formacobroInicializada = true;
        }

        private void SeleccionarFormaCobro(string forma)
        {
            // Null or empty clears the selection, so FormaCobroSeleccionada becomes null and
            // ComprobarDatos fails.
            if (string.IsNullOrEmpty(forma))
            {
                cbFormaCobro.CampoCombo.SelectedIndex = -1;
                return;
            }
            // A stored method that is missing from the configured list is added, so loading and
            // then saving a record keeps its value.
            if (!cbFormaCobro.CampoCombo.Items.Contains(forma))
                cbFormaCobro.CampoCombo.Items.Add(forma);
            cbFormaCobro.CampoCombo.SelectedItem = forma;
        }

        private void CargarCampos(string formapago, int? idplazos, int? iddiascobro, bool plazosFechaFija, DateTime? fecharesto)
        {
            // Only fills when a context exists. The description lookups below still dereference
            // contexto whenever an id is non-null.
            if (!_formacobroInicializada && contexto != null) RellenarFormasCobro(null);
            SeleccionarFormaCobro(formapago);
            this.idplazos = idplazos;
            this.iddiascobro = iddiascobro;
            // Searches the full plan list for the id. If no plan matches, the box is left empty,
            // but the id is still kept and saved back unchanged.
            txtPlazos.CampoTexto.Text = idplazos == null ? "" : ServicioCobros.obtenerPlazosC(contexto.instancia, contexto.numEmpresa).FirstOrDefault(p => p.id == idplazos)?.descripcion;
            txtDiasCobro.CampoTexto.Text = iddiascobro == null ? "" : ServicioCobros.obtenerDiasCobro(contexto.instancia, contexto.numEmpresa).FirstOrDefault(d => d.id == iddiascobro)?.descripcion;
            chkPlazosFechaFija.CampoCheck.Checked = plazosFechaFija;
            dtFechaResto.Valor = fecharesto;
        }

        public void CargarDatos(clientes cliente, bool esNueva = false)
        {
            if (cliente == null) return;
            // A null usarplazosfechafija counts as unchecked. Only the value 1 checks the box.
            CargarCampos(cliente.formapago, cliente.idplazos, cliente.iddiascobro, (cliente.usarplazosfechafija ?? 0) == 1, cliente.fecharestorecibo);
        }

        public void CargarDatos(IFactura factura, bool esDuplicada = false)
        {
            if (factura == null) return;
            CargarCampos(factura.formapago, factura.idplazos, factura.iddiascobro, (factura.usarplazosfechafija ?? 0) == 1, factura.fecharestorecibo);
        }

        public void CargarDatos(oporcli oportunidad)
        {
            if (oportunidad == null) return;
            // Opportunities carry no remaining-receipt date, so the date field is cleared with
            // null.
            CargarCampos(oportunidad.formapago, oportunidad.idplazos, oportunidad.iddiascobro, oportunidad.usarplazosfechafija == 1, null);
        }

        /// <summary>
        /// Null when nothing is selected, and that null is what GuardarDatos stores.
        /// </summary>
        private string FormaCobroSeleccionada => cbFormaCobro.CampoCombo.SelectedItem?.ToString();

        private DateTime? FechaResto => dtFechaResto.CampoFecha.NullableDateTime;

        public void GuardarDatos(clientes cliente)
        {
            cliente.formapago = FormaCobroSeleccionada;
            cliente.idplazos = idplazos;
            cliente.iddiascobro = iddiascobro;
            cliente.usarplazosfechafija = (short)(chkPlazosFechaFija.CampoCheck.Checked ? 1 : 0);
            cliente.fecharestorecibo = FechaResto;
        }

        public void GuardarDatos(IFactura factura)
        {
            factura.formapago = FormaCobroSeleccionada;
            factura.idplazos = idplazos;
            factura.iddiascobro = iddiascobro;
            factura.usarplazosfechafija = (short)(chkPlazosFechaFija.CampoCheck.Checked ? 1 : 0);
            factura.fecharestorecibo = FechaResto;
        }

        public void GuardarDatos(oporcli oportunidad)
        {
            oportunidad.formapago = FormaCobroSeleccionada;
            oportunidad.idplazos = idplazos;
            oportunidad.iddiascobro = iddiascobro;
            // Unlike the other overloads, this one leaves the remaining-receipt date unwritten.
            oportunidad.usarplazosfechafija = (short)(chkPlazosFechaFija.CampoCheck.Checked ? 1 : 0);
        }

        public bool ComprobarDatos(out string error)
        {
            error = "";
            // Only the payment method is required. Plans, collection days and dates may stay
            // empty.
            if (string.IsNullOrEmpty(FormaCobroSeleccionada))
                error = "Debe indicar la forma de cobro.";
            return string.IsNullOrEmpty(error);
        }

        public void HabilitarCampos(bool habilitar)
        {
            // Covers only the seven row controls added in the constructor, not any nested
            // controls.
            foreach (Control campo in this.Controls)
                campo.Enabled = habilitar;
        }

        public void BloquearEdicion(bool bloquear)
        {
            HabilitarCampos(!bloquear);
        }

        private void SeleccionarPlazos()
        {
            using (frmSeleccionarPlazosC frm = new frmSeleccionarPlazosC(contexto))
            {
                // Cancelling, or confirming with nothing chosen, leaves both the stored id and the
                // shown text as they were.
                if (frm.ShowDialog(this) != DialogResult.OK || frm.plazoSeleccionado == null) return;
                idplazos = frm.plazoSeleccionado.id;
                txtPlazos.CampoTexto.Text = frm.plazoSeleccionado.descripcion;
            }
        }

        private void SeleccionarDiasCobro()
        {
            // Reads contexto directly, so calling this before Inicializar throws.
            using (frmSeleccionarDiasCobro frm = new frmSeleccionarDiasCobro(contexto.instancia, contexto.numEmpresa))
            {
                if (frm.ShowDialog(this) != DialogResult.OK || frm.diaSeleccionado == null) return;
                iddiascobro = frm.diaSeleccionado.id;
                txtDiasCobro.CampoTexto.Text = frm.diaSeleccionado.descripcion;
            }
        }
    }
}
