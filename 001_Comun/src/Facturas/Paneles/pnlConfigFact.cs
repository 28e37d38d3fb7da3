/*
 * Edits a client's billing discounts and rate. Inicializar stores the context, configuration and
 * client, sets labels and visibility by client type, hooks the rate field's button and text
 * events, then loads values through CargarDatos. GuardarDatos copies the fields back into the
 * client object, and it also runs right after a rate is picked in a dialog or the rate text is
 * emptied. Whether the rate goes to idtarifaodonto or idTarifa depends on bvergesttarfodont and
 * MostrarGestionTarifas. Inicializar must run before the other methods, because they read
 * _configuracion and contexto.
 */
using Modelo.Contexto;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Clientes.Formularios;
using Comun.AppContext;
using Modelo.Entidades.Generic.UsuX;
using Comun.Facturas.Forms;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConfigFact : UserControl
    {
        #region variables
        /// <summary>
        /// Comes from cliente.tipobd, or 0 when the client is null.
        /// </summary>
        ServicioClientes.tipoCliente _tipo;
        config _configuracion;
        ContextoUsu contexto;
        int icodcli = 0;
        clientes cliente;

        string descripcion;
        /// <summary>
        /// Selected rate id, shared by loading, both dialogs, clearing the text and saving.
        /// </summary>
        int? idTarifa;
        #endregion

        #region propiedades

        private int _numEmpresa
        {
            get { return contexto.numEmpresa; }
        }
        private string _instancia
        {
            // The cast throws InvalidCastException if contexto is not a ContextoCom.
            get { return ((ContextoCom)contexto).instancia; }
        }
        private bool esOtros
        {
            get
            {
                return _tipo == ServicioClientes.tipoCliente.Tercero || _tipo == ServicioClientes.tipoCliente.Proveedor;
            }
        }
        #endregion

        public pnlConfigFact()
        {
            InitializeComponent();
            // Nothing else in this class shows these three controls again.
            HabilitarCampos();
        }

        public void Inicializar(ContextoUsu contexto, config config, clientes cliente)
        {
            _tipo = (ServicioClientes.tipoCliente)(cliente?.tipobd ?? 0);
            _configuracion = config;
            this.contexto = contexto;
            this.cliente = cliente;
            this.icodcli = cliente?.icodcli ?? 0;

            InicializarCampos();

            // && binds tighter than ||, so the field shows when the odontological setting is on
            // for a non-Tercero client, or whenever MostrarGestionTarifas is true.
            if (_configuracion.bvergesttarfodont == 1 && _tipo != Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero || _configuracion.MostrarGestionTarifas)
                txtTipoTarifa.Visible = true;
            else
                txtTipoTarifa.Visible = false;

            // The handlers are added on each call, never removed.
            txtTipoTarifa.CampoBoton.Click += CampoBoton_Click;
            txtTipoTarifa.CampoTexto.EditValueChanged += CampoTexto_Modificado;
            // This replaces the visibility InicializarCampos gave txtDcto2, so for a Proveedor it
            // ends up hidden.
            txtDcto2.Visible = _tipo == ServicioClientes.tipoCliente.Tercero;
            txtDctoOdont.Visible = _tipo == ServicioClientes.tipoCliente.Tercero;
            // Flow order starts as title, Fact, Cobro, Dcto2, Odont; moving Cobro to index 4 gives
            // title, Fact, Dcto2, Odont, Cobro.
            if (_tipo == ServicioClientes.tipoCliente.Tercero)
                pnlOpcFact.Controls.SetChildIndex(txtDctoCobro, 4);

            CargarDatos(cliente);
        }

        private void HabilitarCampos()
        {
            txtSerie.Visible = false;
            pnlDctoArt.Visible = false;
            pnlDctoImpFijo.Visible = false;
        }

        public void CargarDatos(clientes cliente)
        {
            // A null client leaves every field as it is.
            if (cliente == null) return;

            txtDctoFact.CampoNumeroNoEntero.DoubleValueNullable = cliente.DctoDefecto;
            txtDctoCobro.CampoNumeroNoEntero.DoubleValueNullable = cliente.DctoDefectoCobro;

            if (_tipo == ServicioClientes.tipoCliente.Tercero)
            {
                txtDctoOdont.CampoNumeroNoEntero.DoubleValueNullable = cliente.DctoRappels;
                txtDcto2.CampoNumeroNoEntero.DoubleValueNullable = cliente.DctoPP;
            }

            if (cliente.idtarifaodonto.HasValue)
            {
                // If no row is found, the text and idTarifa stay as they were.
                DataTable dt = ServicioOdontogramas.buscarTarifa(_instancia, _numEmpresa, cliente.idtarifaodonto.Value);
                if (dt.Rows.Count > 0)
                {
                    txtTipoTarifa.CampoTexto.Text = dt.Rows[0]["sdescripcion"].ToString();
                    idTarifa = Convert.ToInt32(dt.Rows[0]["id"]);
                }
            }
            // The general rate is loaded only when the odontological setting is off, so it never
            // replaces the odontological rate shown and kept in idTarifa.
            if (cliente.idTarifa.HasValue && _configuracion.bvergesttarfodont != 1)
            {
                tarifas tarifa = ServicioHistorial.BuscarTarifa(_instancia, _numEmpresa, cliente.idTarifa.Value);
                if (tarifa != null)
                {
                    txtTipoTarifa.CampoTexto.Text = tarifa.nombre;
                    idTarifa = tarifa.idTarifa;
                }
            }
        }

        public void GuardarDatos(clientes cliente)
        {
            if (cliente == null) return;

            cliente.DctoDefecto = (decimal?)txtDctoFact.CampoNumeroNoEntero.DecimalValueNullable;
            cliente.DctoDefectoCobro = (decimal?)txtDctoCobro.CampoNumeroNoEntero.DecimalValueNullable;

            // Only one rate property is written, and the odontological setting takes priority;
            // with both settings off neither is touched.
            if (_configuracion.bvergesttarfodont == 1)
                cliente.idtarifaodonto = idTarifa;
            else if (_configuracion.MostrarGestionTarifas)
                cliente.idTarifa = idTarifa;

            // Rappels and PP are written only for Tercero, matching what CargarDatos loads.
            if (_tipo == ServicioClientes.tipoCliente.Tercero)
            {
                cliente.DctoRappels = (decimal?)txtDctoOdont.CampoNumeroNoEntero.DecimalValueNullable;
                cliente.DctoPP = (decimal?)txtDcto2.CampoNumeroNoEntero.DecimalValueNullable;
            }
        }

        private void InicializarCampos()
        {
            // Proveedor and Tercero get the "por Defecto" style labels; other types get the short
            // ones.
            txtDctoFact.Etiqueta = string.Format("% Dcto {0}", esOtros ? "por Defecto" : "Factura");
            txtDctoCobro.Etiqueta = string.Format("% Dcto {0}", esOtros ? "por Defecto del Cobro" : "Cobros");
            txtDcto2.Etiqueta = string.Format("% Dcto {0}", esOtros ? "por P. Pago" : "2");
            txtDcto2.Visible = esOtros;

            txtDctoOdont.Etiqueta = string.Format("% Dcto {0}", esOtros ? "por Rappels" : "Odont.");
        }

        private void CampoBoton_Click(object sender, EventArgs e)
        {
            // The dialog follows the same setting that decides which rate property GuardarDatos
            // writes.
            if (_configuracion.bvergesttarfodont == 1)
            {
                frmGestionTarifasUsuario frm = new frmGestionTarifasUsuario(contexto, _configuracion, icodcli, true);
                frm.VisibilidadBotones = false;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    idTarifa = frm.codigoTarifa;
                    txtTipoTarifa.CampoTexto.Text = descripcion = frm.descripcionTarifa;

                    // The choice is written into the client at once, not only when the caller
                    // saves.
                    GuardarDatos(cliente);
                }
            }
            else
            {
                // This dialog gets the application-wide context, not the one passed to
                // Inicializar.
                using (var frm = new frmTarifas(AppContext.AppContext.ContextoUsu, true))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        idTarifa = frm.IdTarifaSeleccionada;
                        txtTipoTarifa.CampoTexto.Text = descripcion = frm.NombreTarifaSeleccionada;

                        GuardarDatos(cliente);
                    }
                }
            }
        }

        private void CampoTexto_Modificado(object sender, EventArgs e)
        {
            // Emptying the text clears the rate: 0 under the odontological setting, null
            // otherwise, and it is saved to the client at once.
            if (txtTipoTarifa.CampoTexto.Text == "")
            {
                idTarifa = _configuracion.bvergesttarfodont == 1 ? 0 : (int?)null;
                GuardarDatos(cliente);
            }
        }
    }
}
