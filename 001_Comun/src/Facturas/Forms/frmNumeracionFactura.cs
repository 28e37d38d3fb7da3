/*
 * Dialog that renumbers one document: an issued invoice when factura is given, otherwise the
 * proforma or quote passed as presupuesto. pnlNumeroFactura shows the number, series and date, and
 * on Aceptar writes them into the same entity object the caller passed in. If the key changed and
 * the new one already exists, the old year, number and series are put back into the entity and the
 * dialog stays open. Otherwise the service updates the stored record, located by its old key, with
 * the new values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Facturas.Paneles;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Cambia el número, la serie y la fecha de una factura o de una proforma/presupuesto; no admite
    /// un número que ya exista.
    /// </summary>
    public class frmNumeracionFactura : MNAdjustableForm
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly facturas factura;
        private readonly proforma presupuesto;

        private pnlNumeroFactura pnlNumeroFactura;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmNumeracionFactura(string instancia, int numEmpresa, Operador operador, config configuracion, facturas factura, proforma presupuesto)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.factura = factura;
            this.presupuesto = presupuesto;
            InitializeComponent();

            // Needs factura or presupuesto to be non-null; when both are given, factura takes
            // precedence. With factura null, presupuesto is dereferenced on the next line.
            IFactura documento = (IFactura)factura ?? presupuesto;
            // Invoices are always OFICIAL. A proforma's integer tipoprof is cast to ClaseCuenta,
            // and that type also titles the window.
            ClaseCuenta tipo = factura != null ? ClaseCuenta.OFICIAL : (ClaseCuenta)presupuesto.tipoprof;
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion, tipo);
            // Series and accounting date exist only on invoices, so they are null for a proforma.
            // A document without a date opens on today's date.
            pnlNumeroFactura.CargarNumeroFactura(documento.inumfactura, factura?.serie, documento.fecha ?? DateTime.Today, factura?.fechaconta);
            Text = "Numeración " + tipo.ToString();
        }

        private void InitializeComponent()
        {
            pnlNumeroFactura = new pnlNumeroFactura();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            pnlNumeroFactura.Location = new Point(12, 12);
            pnlNumeroFactura.Name = "pnlNumeroFactura";
            pnlNumeroFactura.Size = new Size(400, 70);

            btnAceptar.Location = new Point(256, 92);
            btnAceptar.Size = new Size(75, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(337, 92);
            btnCancelar.Size = new Size(75, 25);
            btnCancelar.Text = "Cancelar";

            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(424, 129);
            Controls.Add(pnlNumeroFactura);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (factura != null)
            {
                // The current key is kept before the panel overwrites it. It is needed to detect a
                // change, to restore the entity if the new number is taken, and to find the stored
                // row when updating.
                int yearfact = factura.yearfact, inumfactura = factura.inumfactura;
                string serie = factura.serie;
                pnlNumeroFactura.GuardarDatos(factura);
                // The existence check runs only when the key changed; otherwise the invoice would
                // be reported as a duplicate of itself.
                bool mismoNumero = factura.yearfact == yearfact && factura.inumfactura == inumfactura && factura.serie == serie;
                if (!mismoNumero && ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, false))
                {
                    // Restores the in-memory key, so that the caller's object still matches the
                    // stored invoice after the warning.
                    factura.yearfact = yearfact; factura.inumfactura = inumfactura; factura.serie = serie;
                    MessageBox.Show("Ya existe una factura con ese número", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The old year, number and series locate the stored row, while the factura object
                // carries the new values to write.
                ServicioFacturacion.actualizarFactura(instancia, numEmpresa, inumfactura, yearfact, factura.codsubusu, serie, factura);
            }
            else
            {
                int yearfact = presupuesto.yearfact, inumfactura = presupuesto.inumfactura;
                pnlNumeroFactura.GuardarDatos(presupuesto);
                // Proformas have no series, so only the year and the number are compared.
                bool mismoNumero = presupuesto.yearfact == yearfact && presupuesto.inumfactura == inumfactura;
                if (!mismoNumero && ServicioFacturacion.existeNúmeroProforma(instancia, numEmpresa, presupuesto.yearfact, presupuesto.inumfactura, presupuesto.tipoprof))
                {
                    presupuesto.yearfact = yearfact; presupuesto.inumfactura = inumfactura;
                    MessageBox.Show("Ya existe un documento con ese número", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // As with invoices, the proforma is located by its old year and number plus
                // codsubusu and tipoprof, and is rewritten from the modified object.
                ServicioFacturacion.actualizarProforma(instancia, numEmpresa, yearfact, inumfactura, presupuesto.codsubusu, presupuesto.tipoprof, presupuesto);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
