/*
 * Shows and edits the accounting data of an invoice: the client or supplier account, the sales
 * account, the accounting date, the cash-criterion flag and the fiscal invoice and rectification
 * types. Inicializar must run first: it stores the company context, sets which panels are visible,
 * loads the fiscal combos for official invoices and sets the account prefixes. Next, one
 * CargarDatos overload fills the controls, either from a client (new invoice) or from an existing
 * invoice. ComprobarDatos validates the input and GuardarDatos writes it back. The invoice-type
 * and motive combos share keys and keep each other in sync through change handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Modelo.Entidades;
using Modelo.Interfaces;
using Modelo.Servicios;

using Comun.Seleccion;
using Controles.IxraLix;

using DevExpress.XtraEditors;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlContable : UserControl
    {
        private string instancia = null;
        /// <summary>
        /// Stays -1 until Inicializar sets it.
        /// </summary>
        private int numEmpresa = -1;
        private config configuracion;
        private int ejercicio;
        private bool esRecibida = false;
        private bool modificarDiario = false;
        /// <summary>
        /// Set only by CargarDatos(clientes), so loading an existing invoice leaves it false.
        /// ComprobarDatos uses it to choose which accounting-date check to run.
        /// </summary>
        private bool esNuevaFactura = false;
        /// <summary>
        /// Set by CambiarPrefijosPorCliente. CargarDatos(clientes) reads it to choose between the
        /// 430 and 440 default accounts.
        /// </summary>
        private bool esClienteFalsoContrario = false;
        private Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura;
        private int icodcli;
        private Modelo.Servicios.ServicioFacturacion.ServicioFacturacion servicioFacturacion;

        DataTable tiposfactura = new DataTable();

        /// <summary>
        /// dictipofactura and dicmotivorect are keyed by the same row id, so an invoice type and
        /// its rectification motive share one key.
        /// </summary>
        private Dictionary<int, string> dictipofactura = new Dictionary<int, string>();
        private Dictionary<int, string> dicmotivorect = new Dictionary<int, string>();
        private Dictionary<int, string> dictiporectificacion = new Dictionary<int, string>();

        public pnlContable()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, config configuracion, int ejercicio, Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura, bool esRecibida = false, bool modificardiario = false, int? icodcli = null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.tipoFactura = tipoFactura;
            this.ejercicio = ejercicio;
            this.esRecibida = esRecibida;
            this.modificarDiario = modificardiario;
            // The field is always reset to -1 here. The optional icodcli argument is used only to
            // set the initial account prefixes.
            this.icodcli = -1;

            servicioFacturacion = Modelo.Factorias.Servicios.ServicioFacturacion;
            OpcionesVisualizacion();
            InicializarCuentas(icodcli);
        }

        private void OpcionesVisualizacion()
        {
            // The flag is compared as the string "1", so any other value, null included, counts as
            // false.
            bool bconta = Comun.AppContext.AppContext.EtiquetasIni.bconta == "1";
            bool esFactura = tipoFactura == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL;

            if (esRecibida) lblCCC.Text = "Cuenta Proveedor";

            // The accounting date is shown only for official invoices when the flag is on. The
            // fiscal panel needs only the official check.
            pnlFechaContable.Visible = esFactura && bconta;
            pnlFiscal.Visible = esFactura;

            if (esFactura)
            {
                CargarTiposFactura();
                CargarTiposRectificacion();
            }
        }

        private void InicializarCuentas(int? icodcli)
        {
            // Inicializamos todos los controles de selección de cuenta contable
            ctaCliente.inicializar(instancia, numEmpresa, ejercicio);
            ctaHono.inicializar(instancia, numEmpresa, ejercicio);

            // For received invoices the supplier account is bounded by the prefixes 400 and 430.
            // Issued invoices get their prefixes from the client, and a null id becomes -1, which
            // skips the client lookup.
            if (esRecibida)
            {
                ctaCliente.PrefijoMenor = "400";
                ctaCliente.PrefijoMayor = "430";
            }
            else CambiarPrefijosPorCliente(icodcli ?? -1);
        }

        private void CargarTiposFactura()
        {
            txtTipoFactura.CampoCombo.Items.Clear();
            tiposfactura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenertiposfactura(instancia,numEmpresa, false);
            // If the id repeats or cannot be converted, the empty catch skips the whole row. A
            // non-numeric id throws before either Add, and a repeated id throws on the first Add.
            foreach (DataRow linea in tiposfactura.Rows)
            {
                try {
                    dictipofactura.Add(Convert.ToInt32(linea["id"]), linea["descripcion"].ToString());
                    dicmotivorect.Add(Convert.ToInt32(linea["id"]), linea["motivo"].ToString());
                } catch { }
            }
            // A Dictionary exposes KeyValuePair items, so DisplayMember "Value" shows the text and
            // ValueMember "Key" makes SelectedValue return the id.
            BindingSource bs = new BindingSource();
            bs.DataSource = dictipofactura;
            txtTipoFactura.CampoCombo.DisplayMember = "Value";
            txtTipoFactura.CampoCombo.ValueMember = "Key";
            txtTipoFactura.CampoCombo.DataSource = bs;             

            
            BindingSource bsmotivorect = new BindingSource();
            bsmotivorect.DataSource = dicmotivorect;
            txtMotivoRectificacion.CampoCombo.DisplayMember = "Value";
            txtMotivoRectificacion.CampoCombo.ValueMember = "Key";
            txtMotivoRectificacion.CampoCombo.DataSource = bsmotivorect;
        }

        private void CargarTiposRectificacion()
        {
            dictiporectificacion = Modelo.Factorias.Servicios.ServicioFacturacion.DicTipoRectificacion(instancia, numEmpresa);
            txtTipoRectificacion.CampoCombo.Items.Clear();

            BindingSource bs = new BindingSource();
            bs.DataSource = dictiporectificacion;
            txtTipoRectificacion.CampoCombo.DisplayMember = "Value";
            txtTipoRectificacion.CampoCombo.ValueMember = "Key";
            txtTipoRectificacion.CampoCombo.DataSource = bs; ;
        }

        /// <summary>
        /// Selects by setting Valor to the description text, not the key. A null or unknown id
        /// falls back to the first item and returns false.
        /// </summary>
        private bool SeleccionarTipoFactura(int? idtipofact)
        {
            MNComboBox Combo = txtTipoFactura.CampoCombo;
            if (idtipofact.HasValue && dictipofactura.ContainsKey(idtipofact.Value))
            {
                txtTipoFactura.Valor = dictipofactura[Convert.ToInt32(idtipofact.Value)];
                return true;
            }
            else Combo.SelectedIndex = 0;

            return false;
        }

        private bool SeleccionarMotivoRectificacion(int? idtipofact)
        {
            MNComboBox Combo = txtMotivoRectificacion.CampoCombo;
            if (idtipofact.HasValue && dicmotivorect.ContainsKey(idtipofact.Value))
            {
                txtMotivoRectificacion.Valor = dicmotivorect[Convert.ToInt32(idtipofact.Value)];
                return true;
            }
            else Combo.SelectedIndex = 0;

            return false;
        }

        /// <summary>
        /// Unlike the other two selectors, an unknown or null id clears the selection (index -1),
        /// so an unset rectification type shows as empty.
        /// </summary>
        private bool SeleccionarTipoRectificacion(int? idtiporect)
        {
            MNComboBox Combo = txtTipoRectificacion.CampoCombo;
            if (idtiporect.HasValue && dictiporectificacion.ContainsKey(idtiporect.Value))
            {
                txtTipoRectificacion.Valor = dictiporectificacion[Convert.ToInt32(idtiporect.Value)];
                return true;
            }
            else Combo.SelectedIndex = -1;

            return false;
        }

        /// <summary>
        /// The motive handler is detached while the motive is set. Otherwise
        /// MotivoRectificacionCambiado would fire and reselect the invoice type in turn. The
        /// rectification combos are shown for any type whose text is not "factura", compared
        /// case-insensitively.
        /// </summary>
        private void TipoFacturaCambiado(object sender, EventArgs e)
        {
            MNComboBox cb = (MNComboBox)sender;
            if (cb.SelectedValue != null) {
                txtMotivoRectificacion.CampoCombo.SelectedValueChanged -= MotivoRectificacionCambiado;
                SeleccionarMotivoRectificacion(Convert.ToInt32(txtTipoFactura.CampoCombo.SelectedValue));
                txtMotivoRectificacion.CampoCombo.SelectedValueChanged += MotivoRectificacionCambiado;
                MostrarCombosRectificacion(txtTipoFactura.Text.ToLower() != "factura");
            }
        }

        private void MotivoRectificacionCambiado(object sender, EventArgs e)
        {
            MNComboBox cb = (MNComboBox)sender;
            // The motive id is used directly as the invoice-type id, because both lists come from
            // the same rows.
            if (cb.SelectedValue != null)
            {
                txtTipoFactura.CampoCombo.SelectedValueChanged -= TipoFacturaCambiado;
                SeleccionarTipoFactura(Convert.ToInt32(txtMotivoRectificacion.CampoCombo.SelectedValue));
                txtTipoFactura.CampoCombo.SelectedValueChanged += TipoFacturaCambiado;
            }
        }

        private void MostrarCombosRectificacion(bool bmostrar)
        {
            txtTipoRectificacion.Visible = bmostrar;
            txtMotivoRectificacion.Visible = bmostrar;
        }

        #region Asignación de valores iniciales Pantalla Emitidas / Recibidas

        /// <summary>
        /// Prefixes must be set first, because CambiarPrefijosPorCliente decides
        /// esClienteFalsoContrario, which is read below. If the client has no stored account, a
        /// default is built from 430 (normal client) or 440 (contrary client). The sales account
        /// falls back to 705.
        /// </summary>
        public void CargarDatos(clientes cliente)
        {
            esNuevaFactura = true;

            if (cliente != null) icodcli = cliente.icodcli;
            else icodcli = -1;

            CambiarPrefijosPorCliente(icodcli);

            // Si no es cliente falso contrario y ya existe la cuenta le asignamos lo que viene de BDD.
            if (!esClienteFalsoContrario)
            {
                if (cliente != null && !string.IsNullOrEmpty(cliente.cuencont)) ctaCliente.Cuenta = cliente.cuencont;
                else ctaCliente.Cuenta = servicioFacturacion.construirCuentaContable(configuracion, "430");
            }
            else
            {
                ctaCliente.Cuenta = servicioFacturacion.construirCuentaContable(configuracion, "440");
            }

            if (cliente != null && !string.IsNullOrEmpty(cliente.ctaventas)) ctaHono.Cuenta = cliente.ctaventas;
            else ctaHono.Cuenta = servicioFacturacion.construirCuentaContable(configuracion, "705");

            // The change handlers are attached only after the fiscal combos have their values, so
            // the initial selection does not set off the type/motive syncing.
            if (tipoFactura == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL)
            {
                InicializarPestanaFiscal();
                InicializarCriterioCaja(null);
            }
        }

        public void CargarDatos(clientes cliente, expedien expediente)
        {
            CargarDatos(cliente);

            // A non-empty sales account on the case file overrides the one just taken from the
            // client.
            if (expediente != null && !string.IsNullOrEmpty(expediente.ctaventas)) ctaHono.Cuenta = expediente.ctaventas;
        }

        /// <summary>
        /// Fiscal fields are read only for official invoices. The date stays editable if diary
        /// changes are allowed or if the invoice is not yet in the diary. The motive is selected
        /// with idtipofact because it shares the type's key.
        /// </summary>
        public void CargarDatos(IFactura factura)
        {
            if (factura.ClaseCuenta == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL)
            {
                facturas f = (facturas)factura;
                if (f.fechaconta.HasValue) dtFechaContable.CampoFecha.DateTime = f.fechaconta.Value;
                dtFechaContable.Enabled = modificarDiario || !servicioFacturacion.estaEnDiario((facturas)factura);

                SeleccionarTipoFactura(f.idtipofact);
                SeleccionarTipoRectificacion(f.idtiporect);
                SeleccionarMotivoRectificacion(f.idtipofact);

                InicializarPestanaFiscal();
                InicializarCriterioCaja(f);
            }

            ctaCliente.Cuenta = factura.cueconcli;
            ctaHono.Cuenta = factura.ctahono;
        }

        /// <summary>
        /// The rectification type is stored only when the invoice type is not "factura"; otherwise
        /// it is cleared to null. The cash criterion is saved as 1 or 0.
        /// </summary>
        public void GuardarDatos(IFactura factura)
        {
            if (factura.ClaseCuenta == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL)
            {
                facturas f = (facturas)factura;
                f.fechaconta = dtFechaContable.CampoFecha.NullableDateTime;
                f.idtipofact = Convert.ToInt32(txtTipoFactura.CampoCombo.SelectedValue);
                if (txtTipoFactura.Text.ToLower() != "factura") f.idtiporect = Convert.ToInt32(txtTipoRectificacion.CampoCombo.SelectedValue);
                else f.idtiporect = null;
                f.ccaja = chkCriterioCaja.Checked ? 1 : 0;
            }

            factura.cueconcli = ctaCliente.Cuenta;
            factura.ctahono = ctaHono.Cuenta;
        }

        /// <summary>
        /// Expense records take only the creditor account, read from the client/supplier selector.
        /// </summary>
        public void GuardarDatos(contagastos factura)
        {
            factura.ctaacreedor = ctaCliente.Cuenta;
        }

        /// <summary>
        /// Returns false with error filled when the accounting date falls in a diary that cannot be
        /// modified. Example: a new official invoice with bverContPGC 1, bGenAsientosAuto nonzero
        /// and a date set is checked against that date's year. An edited invoice is checked only
        /// when modificarDiario is true and a date is set.
        /// </summary>
        public bool ComprobarDatos(out string error, bool EsImporteNeg = false, bool EsAbono = false, bool EsVisible = true)
        {
            error = "";
            bool comprobarFecha = false;

            // Comprobamos la fecha contable de toda factura que crea (no modifica) cuando la tiene informada (Siempre y cuando los ficheros lo exijan)
            if (esNuevaFactura && tipoFactura == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL)
                if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto != 0 && dtFechaContable.CampoFecha.NullableDateTime.HasValue)
                    comprobarFecha = true;

            // Comprobamos que si la factura es modificada y tiene fecha contable, la fecha sea posterior a la última fecha del último diario cerrado.
            if (!esNuevaFactura && modificarDiario && dtFechaContable.CampoFecha.NullableDateTime.HasValue)
                comprobarFecha = true;

            if (comprobarFecha && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, dtFechaContable.CampoFecha.DateTime.Year,
                dtFechaContable.CampoFecha.DateTime, out error)) return false;

            // Because && binds tighter than ||, the warning applies to new invoices with a
            // negative amount, or to any credit note. It then triggers if the type is still
            // "factura" or no rectification type is chosen. OK returns false so the user can
            // correct the fields; Cancel lets validation pass.
            if (tipoFactura == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL && EsVisible && (esNuevaFactura && EsImporteNeg || EsAbono) && (txtTipoFactura.Text.ToLower() == "factura" || string.IsNullOrEmpty(txtTipoRectificacion.Text)))
            {
                if (MessageBox.Show("Revisa la configuración del Tipo de Factura y del tipo de Rectificación. Pulsa Aceptar " +
                     "si deseas modificarlo ahora, Cancelar si deseas hacerlo más tarde.", "Aviso", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) return false;
            }

            return true;
        }

        private void InicializarPestanaFiscal()
        {
            // Sets the initial visibility of the rectification combos from the current type,
            // because the change handler only runs on later changes.
            MostrarCombosRectificacion(txtTipoFactura.Text.ToLower() != "factura");
            txtTipoFactura.CampoCombo.SelectedValueChanged += TipoFacturaCambiado;
            txtMotivoRectificacion.CampoCombo.SelectedValueChanged += MotivoRectificacionCambiado;
        }

        private void InicializarCriterioCaja(facturas factura)
        {
            // An existing invoice uses its own ccaja (1 means checked). A new invoice takes the
            // default for the company's fiscal year.
            if (factura != null) chkCriterioCaja.Checked = factura.ccaja == 1 ? true : false;
            else chkCriterioCaja.Checked = Modelo.Factorias.Servicios.ServicioComun.criterioCajaEjercicio(instancia, numEmpresa, ejercicio);
        }

        public void CambiarPrefijosPorCliente(int icodcli)
        {
            // Received invoices keep the 400–430 bounds set in InicializarCuentas.
            if (esRecibida) return;

            // Only ids greater than zero are looked up; -1 or 0 always gives a normal client.
            esClienteFalsoContrario = icodcli > 0 && Modelo.Factorias.Servicios.ServicioClientes.EsClienteFalsoDeContrario(instancia, numEmpresa, icodcli);
            if (!esClienteFalsoContrario)
            {
                // Each branch clears what the other branch sets, because an earlier call may have
                // left either the 430 prefix or the 440–441 bounds in place.
                ctaCliente.PrefijoMenor = ctaCliente.PrefijoMayor = null;
                ctaCliente.Prefijo = "430";
            }
            else
            {
                ctaCliente.Prefijo = null;
                ctaCliente.PrefijoMenor = "440";
                ctaCliente.PrefijoMayor = "441";
            }
        }
        #endregion
    }
}
