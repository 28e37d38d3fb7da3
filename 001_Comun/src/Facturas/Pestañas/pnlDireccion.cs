/*
 * Edits an invoice's delivery address and delivery contact. Inicializar stores the context and
 * client code and wires the button and text handlers; CargarDatos copies the invoice fields into
 * the inputs and GuardarDatos writes them back. On Load the province combo is filled from the
 * service's province list, and typing a postal code picks the province whose "filtro" matches its
 * first two characters. Both selection buttons open their dialogs only when a client code of 0 or
 * more was given.
 */
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Modelo.Contexto;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDireccion : UserControl
    {
        private ContextoUsu contexto;
        /// <summary>
        /// The cast requires the context to be a ContextoCom; any other ContextoUsu throws
        /// InvalidCastException here.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// Null until RellenarProvincias runs; while null, postal code changes do not change the
        /// province.
        /// </summary>
        private DataTable provincias;
        /// <summary>
        /// -1 means no client, and both selection buttons then do nothing.
        /// </summary>
        private int icodcli = -1;

        public pnlDireccion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the control loads, since the Load handler reads instancia through
        /// contexto.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;
            this.icodcli = icodcli;

            AsignarEventos();
            OpcionesVisualizacion();
        }

        private void OpcionesVisualizacion()
        {
        }

        private void AsignarEventos()
        {
            this.txtDirCodPostal.CampoTexto.TextChanged += new EventHandler(this.txtDirCodPostal_TextChanged);            
            this.txtDirContacto.CampoBoton.Click += new EventHandler(this.txtDirContacto_Click);
            this.txtDirEntrega.CampoBoton.Click += new EventHandler(this.txtDirEntrega_Click);
        }

        public void CargarDatos(IFactura factura)
        {
            // A null invoice leaves the inputs as they are; GuardarDatos likewise skips a null
            // invoice.
            if (factura != null)
            {             
                this.txtDirEntrega.Text = factura.sDirEntrega;
                this.txtDirPoblacion.Text = factura.sPobDirEn;
                this.txtDirCodPostal.Text = factura.sCPDirEn;
                this.txtDirProvincia.Text = factura.sProvDirEn;
                this.txtDirContacto.Text = factura.sConDirEn;
                this.txtDirTelefono.Text = factura.sTelConDirEn;
                this.txtDirEmail.Text = factura.sEmailConDirEn;
            }
        }

        public void GuardarDatos(IFactura factura)
        {
            if (factura != null)
            {
                factura.sDirEntrega = this.txtDirEntrega.Text;
                factura.sPobDirEn = this.txtDirPoblacion.Text;
                factura.sCPDirEn = this.txtDirCodPostal.Text;
                factura.sProvDirEn = this.txtDirProvincia.Text;
                factura.sConDirEn = this.txtDirContacto.Text;
                factura.sTelConDirEn = this.txtDirTelefono.Text;
                factura.sEmailConDirEn = this.txtDirEmail.Text;             
            }
        }

        private void txtDirEntrega_Click(object sender, EventArgs e)
        {
            if (this.icodcli > -1)
            {
                // The using block disposes the dialog once it closes, whatever the result.
                using (Comun.Seleccion.frmSeleccionarCliPersX frm = new Seleccion.frmSeleccionarCliPersX(this.instancia, this.numEmpresa, 6, this.icodcli))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {

                        this.txtDirEntrega.Text = frm.cliPers.Perso1;
                        this.txtDirPoblacion.Text = frm.cliPers.Perso4;
                        this.txtDirCodPostal.Text = frm.cliPers.Perso3;
                        this.txtDirProvincia.Text = frm.cliPers.Perso2;
                    }
                }
            }
        }

        private void txtDirContacto_Click(object sender, EventArgs e)
        {
            if (this.icodcli > -1)
            {
                Seleccion.frmSeleccionContactos frm = new Seleccion.frmSeleccionContactos(this.contexto, this.icodcli, false);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // A code of 0 or less leaves the contact, phone and email fields unchanged
                    // even after OK.
                    if (frm.CodigoContacto > 0)
                    {
                        int icodcont = frm.CodigoContacto;
                        contacto contacto = ServicioContactos.buscarContacto(this.instancia, this.numEmpresa, icodcont, true);
                        this.txtDirContacto.Text = contacto.nombre;
                        this.txtDirTelefono.Text = contacto.telefono1;
                        this.txtDirEmail.Text = contacto.email1;
                    }
                }
            }
        }

        private void txtDirCodPostal_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including changes made by CargarDatos and by the address
            // selection.
            SeleccionarProvinciaDeCodigoPostal(this.txtDirCodPostal.Text);
        }

        public DataTable RellenarProvincias(string instancia, ComboBox combo)
        {
            // The province list is always loaded for this country, looked up by name to get its
            // id.
            string sNomPais = "España";
            int iCodPais = ServicioComun.ObtenerIdPais(instancia, sNomPais);
            provincias = ServicioComun.ObtenerListaProvincias(instancia, iCodPais);

            combo.ValueMember = "id";
            combo.DisplayMember = "nombre";
            combo.DataSource = provincias;
            // Leaves no province selected after binding, so the combo starts empty.
            combo.SelectedIndex = -1;

            return provincias;
        }

        private void SeleccionarProvinciaDeCodigoPostal(string codigoPostal)
        {
            // Fewer than two characters cannot give a prefix, so the province is left alone.
            if (string.IsNullOrEmpty(codigoPostal) || codigoPostal.Length < 2 || provincias == null) { return; }

            // Filters on the first two characters with quotes doubled so the filter expression
            // stays valid; for "28001" the filter is filtro = '28', and the first matching row's
            // nombre becomes the combo text.
            var dr = provincias.Select("filtro = '" + codigoPostal.Substring(0, 2).Replace("'", "''") + "'");

            // No matching row keeps whatever province is already shown.
            if (dr.Length == 0) { return; }
            this.txtDirProvincia.CampoCombo.Text = dr[0].Field<string>("nombre");
        }

        private void pnlDireccion_Load(object sender, EventArgs e)
        {
            // Loading here fills the combo before the user can type a postal code.
            this.RellenarProvincias(instancia, this.txtDirProvincia.CampoCombo);
        }
    }
}
