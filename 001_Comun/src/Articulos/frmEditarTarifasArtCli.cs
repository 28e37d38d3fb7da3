/*
 * Lets the user create or edit one tarifasartcli record, a client-specific sales price for the
 * article in idArticulo. On Load, Inicializar prepares the account selectors and layout, then
 * either CargarDatos fills the fields from the stored record or InicializarDatos sets today's
 * date. Picking a client through the selection dialog sets icodcliCliente. Leaving the net price
 * field or changing the VAT account recomputes the price with tax. Aceptar requires a client, then
 * GuardarDatos inserts or updates the record depending on esAlta.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Contexto;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarTarifasartcli : Controles.IxraLix.LorreVik
    {
        private ContextoUsu contexto;
        private int idArticulo;
        /// <summary>
        /// A null value means a new record; a value means one is loaded for editing.
        /// </summary>
        private int? idTarifa;
        private bool esAlta;
        /// <summary>
        /// Set only when accounting is enabled, and passed to the VAT rate lookup in
        /// RecalcularPrecioIva.
        /// </summary>
        private int ejercicio;

        private tarifasartcli tarifa;
        /// <summary>
        /// Filled by CargarDatos or SeleccionarCliente; while it stays null, ComprobarDatos blocks
        /// saving.
        /// </summary>
        private int? icodcliCliente;
        /// <summary>
        /// Sum of the VAT and surcharge percentages for the chosen VAT account, or 0 when no
        /// account applies.
        /// </summary>
        private decimal porIva;

        public frmEditarTarifasartcli(ContextoUsu contextoUsu, int idArticulo, int? idTarifa = null)
        {
            this.contexto = contextoUsu;
            this.idArticulo = idArticulo;
            this.idTarifa = idTarifa;
            // CargarDatos can still switch this to true if the stored record is not found.
            this.esAlta = !idTarifa.HasValue;
            InitializeComponent();
            this.Icon = Auxiliar.IconHelper.BuscarIconoModulo(ModulosControl.tarifasArticulosCliente);
        }

        #region "Métodos auxiliares inicializar/carga de datos"
        private void Inicializar()
        {
            this.mnCliente.CampoBoton.Click += new EventHandler(SeleccionarCliente);

            // A null configuration flag counts as 0, so the IRPF account row is shown only when
            // the flag is exactly 1.
            this.pnlCuentaIrpf.Visible = (this.contexto.configuracion.bverfactirpf ?? 0) == 1;
            if ((this.contexto.configuracion.bverContPGC ?? 0) == 1)
            {
                //Seleccionar cuentas conta
                ejercicio = ServicioComun.obtenerUltimoEjercicioDisponible(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);
                ctaVenta.Inicializar(contexto.instancia, contexto.numEmpresa, ejercicio, null);
                // Each selector gets a lower and upper account prefix bound, here 700 and 701.
                ctaVenta.PrefijoMenor = "700";
                ctaVenta.PrefijoMayor = "701";

                ctaIva.Inicializar(contexto.instancia, contexto.numEmpresa, ejercicio, null);
                ctaIva.PrefijoMenor = "477";
                ctaIva.PrefijoMayor = "478";
                // Changing the VAT account changes the rate, so the price with tax is recomputed
                // immediately.
                ctaIva.CuentaModificada += CuentaIvaModificada;


                ctaIrpf.Inicializar(contexto.instancia, contexto.numEmpresa, ejercicio, null);
                ctaIrpf.PrefijoMenor = "475";
                ctaIrpf.PrefijoMayor = "476";

            }
            else
            {
                pnlContable.Visible = false;
                // Shrinks the form by the hidden panel's height so no blank gap is left above the
                // buttons.
                this.Size = new Size(this.Width, this.Height - pnlContable.Height);
            }

            //Centrar el formulario
            this.CenterToParent();

            #region Comprobar si mostrar la botonera arriba

            // When the application puts buttons at the top, Aceptar and Cancelar move into a bar
            // in pnlSuperior.
            if (AppContext.AppContext.BotoneraArriba)
            {
                List<Control> controles = new List<Control>() { this.btnAceptar, this.btnCancelar };
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, controles.ToArray(), null, true, this, new Panel[] { this.pnlBotones });
            }

            #endregion
        }

        void CuentaIvaModificada(object sender, EventArgs e)
        {
            RecalcularPrecioIva();
        }

        /// <summary>
        /// Inicializar los datos cuando estamos en nuevo
        /// </summary>
        private void InicializarDatos()
        {
            mnFecha.Valor = DateTime.Today;
        }

        /// <summary>
        /// Carga los datos de la tarifa en el formulario
        /// </summary>
        private void CargarDatos()
        {
            // Called only from Load when idTarifa has a value, so .Value cannot throw here.
            tarifa = ServicioArticulos.buscarTarifasartcli(contexto.instancia, contexto.numEmpresa, idTarifa.Value);
            if (tarifa != null)
            {
                icodcliCliente = tarifa.icodcli;
                mnFecha.Valor = tarifa.fecha;
                mnCliente.Valor = ServicioClientes.ObtenerCampoCliente(contexto.instancia, contexto.numEmpresa, tarifa.icodcli, "snombrecli");
                mnPrecioSI.Valor = tarifa.precioSI;
                mnPrecioIva.Valor = tarifa.precioVE;
                ctaIva.NumeroCuenta = tarifa.ctaiva;
                ctaIrpf.NumeroCuenta = tarifa.ctairpf;
            }
            else
            {
                // The record no longer exists, so the form switches to creation and GuardarDatos
                // will insert a new one.
                tarifa = new tarifasartcli();
                esAlta = true;
            }
        }

        /// <summary>
        /// Calcular el precio de venta con Iva a partir de la cuenta de Iva y el precio de venta sin Iva
        /// </summary>
        private void RecalcularPrecioIva()
        {
            if ((contexto.configuracion.bverContPGC ?? 0) == 1 && !Cadenas.strVacio(ctaIva.NumeroCuenta))
            {
                var lst = ServicioContabilidad.ObtenerDatosIvaYRecargo(contexto.instancia, contexto.numEmpresa, ctaIva.NumeroCuenta, ejercicio);
                // Example: a VAT rate of 21 and a surcharge of 5.2 give porIva = 26.2; a net price
                // of 100 then shows 100 × 126.2 / 100 = 126.2.
                porIva = lst[0] + lst[1];
            }
            else
                porIva = 0;
            // With accounting off or no VAT account, porIva is 0 and both prices match; an empty
            // net price converts to 0.
            mnPrecioIva.Valor = Convert.ToDecimal(mnPrecioSI.Valor) * (100 + porIva) / 100;
        }

        /// <summary>
        /// Comprueba que los datos son correctos
        /// </summary>
        /// <returns>TRUE si todo es correcto</returns>
        private bool ComprobarDatos()
        {
            // Choosing a client is the only check made before saving.
            if (!icodcliCliente.HasValue)
            {
                Auxiliar.MessageBoxHelper.ShowInfo("Debes seleccionar un cliente para crear la tarifa");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Guarda/Actualiza los datos de la tarifas
        /// </summary>
        /// <returns>TRUE si se guardo correctamente</returns>
        private bool GuardarDatos()
        {
            // On a new record CargarDatos never ran, so tarifa is still null here.
            tarifa = tarifa ?? new tarifasartcli();

            tarifa.idart = idArticulo;
            tarifa.fecha = mnFecha.CampoFecha.DateTime;
            tarifa.icodcli = icodcliCliente.Value;
            // The decimal field values are stored as doubles; an empty field becomes 0.
            tarifa.precioSI = Convert.ToDouble(mnPrecioSI.Valor);
            tarifa.precioVE = Convert.ToDouble(mnPrecioIva.Valor);
            tarifa.ctaiva = ctaIva.NumeroCuenta;
            tarifa.ctairpf = ctaIrpf.NumeroCuenta;

            // esAlta decides between insert and update on the same populated object.
            if (esAlta)
                ServicioArticulos.crearTarifasartcli(contexto.instancia, contexto.numEmpresa, tarifa);
            else
                ServicioArticulos.actualizarTarifasartcli(contexto.instancia, contexto.numEmpresa, tarifa);
            // Returns true once the service call returns; any exception it throws propagates to
            // btnAceptar_Click.
            return true;
        }
        #endregion

        #region Eventos

        private void frmEditarTarifasartcli_Load(object sender, EventArgs e)
        {
            Inicializar();
            if (idTarifa.HasValue)
                CargarDatos();
            else
                InicializarDatos();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (!ComprobarDatos()) return;
            // Setting DialogResult to OK closes a modally shown form and reports success to the
            // caller.
            if (GuardarDatos())
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.None;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void SeleccionarCliente(object sender, EventArgs e)
        {
            // The client is reloaded by its code only when the dialog ends with OK.
            using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, false, false, false))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    var cli = ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, frm.icodcliSeleccionado, false);
                    if (cli != null)
                    {
                        icodcliCliente = cli.icodcli;
                        mnCliente.Valor = cli.snombrecli;
                        // The client's default VAT and IRPF accounts replace the current ones only
                        // when they are non-empty.
                        if (!Cadenas.strVacio(cli.ctaiva))
                            ctaIva.NumeroCuenta = cli.ctaiva;
                        if (!Cadenas.strVacio(cli.ctairpf))
                            ctaIrpf.NumeroCuenta = cli.ctairpf;
                    }
                }
            }
        }

        private void mnPrecioSI_Leave(object sender, EventArgs e)
        {
            // Keeps the price with tax in step with the net price as soon as the user leaves the
            // field.
            RecalcularPrecioIva();
        }
    }
}
