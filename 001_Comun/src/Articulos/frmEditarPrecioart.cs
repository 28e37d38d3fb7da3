/*
 * Dialog that creates or edits one sale price for an article: cost, margin type, margin percent,
 * margin amount, price before and after tax, plus an optional supplier and client type. On Load,
 * Inicializar hides rows the configuration or operator does not allow and shrinks the form,
 * CargarPorIva loads the tax percentage, and CargarDatos fills the fields only when an existing
 * price id was passed. Leaving any editable numeric field, or changing the margin type, runs one
 * Recalcular method that rewrites the other figures from the edited one. Aceptar validates, then
 * creates or updates the record depending on esAlta.
 */
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarPrecioart : LorreVik
    {
        Modelo.Contexto.ContextoUsu contexto;
        Modelo.Entidades.articulos articulo;
        /// <summary>
        /// Null means a new price; the constructor derives esAlta from it and CargarDatos uses its
        /// Value only when editing.
        /// </summary>
        int? idPrecio;
        preciosart precio;
        /// <summary>
        /// Set only after a supplier's name lookup returns text; GuardarDatos writes it to icodprov
        /// as is, so a null here saves no supplier.
        /// </summary>
        int? icodcliProveedor = null;

        /// <summary>
        /// Sum of the tax and surcharge percentages from CargarPorIva; stays 0 when the article has
        /// no tax account, and then the price with tax equals the price without it.
        /// </summary>
        decimal porIva = 0;

        /// <summary>
        /// These read the controls' current decimal values, so each calculation step sees what the
        /// previous step just wrote into the form.
        /// </summary>
        decimal PrecioCoste { get { return this.mnPrecioCoste.CampoNumeroNoEntero.DecimalValue; } }
        decimal PorMargen { get { return this.mnPorMargen.CampoNumeroNoEntero.DecimalValue; } }
        decimal Margen { get { return this.mnMargen.CampoNumeroNoEntero.DecimalValue; } }
        decimal VentaSI { get { return this.mnPrecioSI.CampoNumeroNoEntero.DecimalValue; } }
        decimal VentaIva { get { return this.mnPrecioIva.CampoNumeroNoEntero.DecimalValue; } }

        bool esAlta = false;

        public frmEditarPrecioart(Modelo.Contexto.ContextoUsu contextoUsu, Modelo.Entidades.articulos articulo, int? idPrecio = null)
        {
            this.contexto = contextoUsu;
            this.articulo = articulo;
            this.idPrecio = idPrecio;
            this.esAlta = (idPrecio == null);

            InitializeComponent();
            Icon = IconHelper.BuscarIconoModulo(Modelo.Gestor.ModulosControl.prArticulo, false, false);
        }

        void Inicializar()
        {
            bool tarifaCli = contexto.configuracion.baplicartarifacliente;
            bool verprov = contexto.configuracion.bverprovartpre && contexto.operador.bverProveedorArt;
            bool verpcoste = contexto.operador.bverCamposArt;

            // Adds up the heights of hidden rows so the form can lose the same height; hiding the
            // supplier and client rows (46 each) takes 92 off.
            int puntos = 0;
            if (!verprov)
            {
                pnlProveedor.Visible = false;
                puntos += pnlProveedor.Height;
            }
            if (!tarifaCli)
            {
                pnlTipoCliente.Visible = false;
                puntos += pnlTipoCliente.Height;
            }
            // Without permission for cost fields, the cost row is hidden and the net price becomes
            // read-only; the price with tax is already read-only in the designer, so no price can
            // be typed.
            if (verpcoste)
            {
                if (contexto.configuracion.masdecimpreciocoste)
                    this.mnPrecioCoste.CampoNumeroNoEntero.MaxDigitosDecimales = 4;
            }
            else
            {
                pnlPrecioCoste.Visible = false;
                mnPrecioSI.SoloLectura = true;
                puntos += pnlPrecioCoste.Height;
            }

            if (puntos > 0)
                this.Size = new Size(Width, Height - puntos);

            // Index 0 is Directo and 1 is Indirecto; every margin formula and GuardarDatos branch
            // on this index. The handler is attached after the default selection, so that
            // assignment does not start a recalculation.
            this.mnTipoMargen.CampoCombo.AsignarDataSource(new List<string>() { "Directo", "Indirecto" });
            this.mnTipoMargen.CampoCombo.SelectedIndex = 0;
            this.mnTipoMargen.CampoCombo.SelectedIndexChanged += new EventHandler(CambioTipoMargen);

            this.mnProveedor.CampoBoton.Click += new EventHandler(SeleccionarProveedor);

            this.CenterToParent();

            // When the application puts buttons at the top, the accept and cancel buttons are
            // moved out of the bottom panel into a bar above the fields.
            if (AppContext.AppContext.BotoneraArriba)
            {
                List<Control> lista = new List<Control>()
                {
                    this.btnAceptar,
                    this.btnCancelar
                };
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this.pnlSuperior, lista.ToArray(), null, true, this, this.pnlBotones);
            }
        }

        void CargarPorIva()
        {
            porIva = 0;
            int ejerAspel;
            // With no tax account no lookup is made and porIva stays 0.
            if (!Cadenas.strVacio(articulo.ctaiva))
            {
                ejerAspel = ServicioComun.obtenerUltimoEjercicioDisponible(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);
                var l = ServicioContabilidad.ObtenerDatosIvaYRecargo(contexto.instancia, contexto.numEmpresa, articulo.ctaiva, ejerAspel);
                // The first two returned values are added; for example 21 and 5.2 give a porIva of
                // 26.2.
                porIva = l[0] + l[1];
            }
        }

        void CargarDatos()
        {
            precio = ServicioArticulos.buscarPreciosart(contexto.instancia, contexto.numEmpresa, idPrecio.Value);
            // If no record is found, an empty entity is used, so the fields show its defaults and
            // a later save still calls the update path.
            precio = precio ?? new preciosart();

            mnDescripcion.Valor = precio.descripcion;
            mnPrecioCoste.Valor = precio.preciocoste;
            // Any stored tipomargen above 0 selects Indirecto; null or 0 selects Directo.
            mnTipoMargen.CampoCombo.SelectedIndex = (precio.tipomargen ?? 0) > 0 ? 1 : 0;
            mnPorMargen.Valor = precio.pormargen;
            mnMargen.Valor = precio.margen;
            mnPrecioSI.Valor = precio.preciovenSI;
            mnPrecioIva.Valor = precio.preciovenI;

            // The supplier is only shown and kept when its name lookup returns text; otherwise
            // icodcliProveedor stays null.
            if ((precio.icodprov ?? 0) > 0)
            {
                var snombrecli = (String)ServicioClientes.ObtenerCampoCliente(contexto.instancia, contexto.numEmpresa, precio.icodprov.Value, "snombrecli");
                if (!Cadenas.strVacio(snombrecli))
                {
                    this.icodcliProveedor = precio.icodprov.Value;
                    mnProveedor.Valor = snombrecli;
                }
            }
        }

        bool ComprobarDatos()
        {
            // The description is required only when the supplier row is hidden; with the supplier
            // row shown, an empty description is accepted.
            if (!pnlProveedor.Visible)
            {
                if (Cadenas.strVacio(Convert.ToString(this.mnDescripcion.Valor)))
                {
                    MessageBoxHelper.ShowInfo("No se puede dejar la descripción en blanco");
                    return false;
                }
            }

            return true;
        }

        void GuardarDatos()
        {
            // Reusing the loaded entity keeps its identity and unedited fields for the update; a
            // new one is built for an addition.
            precio = precio ?? new preciosart();
            precio.idarticulo = articulo.id;
            precio.descripcion = Convert.ToString(this.mnDescripcion.Valor);
            precio.icodprov = icodcliProveedor;
            precio.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(mnPrecioCoste.Valor);
            precio.tipomargen = mnTipoMargen.CampoCombo.SelectedIndex > 0 ? 1 : 0;
            // Percent and margin are stored as double, while the prices are stored as decimal.
            precio.pormargen = FactoriaConexionSqlServer.getNullableDouble(mnPorMargen.Valor);
            precio.margen = FactoriaConexionSqlServer.getNullableDouble(mnMargen.Valor);
            precio.preciovenSI = FactoriaConexionSqlServer.getNullableDecimal(mnPrecioSI.Valor);
            precio.preciovenI = FactoriaConexionSqlServer.getNullableDecimal(mnPrecioIva.Valor);

            if (esAlta)
                ServicioArticulos.crearPreciosart(contexto.instancia, contexto.numEmpresa, precio);
            else
                ServicioArticulos.actualizarPreciosart(contexto.instancia, contexto.numEmpresa, precio);

        }

        private void frmEditarPrecioart_Load(object sender, EventArgs e)
        {
            Inicializar();
            CargarPorIva();
            // Inicializar must run before CargarDatos so the margin type combo has its two items
            // before its index is set from the record.
            if (!esAlta)
                this.CargarDatos();
        }

        void SeleccionarProveedor(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha f = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor, false))
            {
                // Only selection is offered in the picker; the name is fetched again and the
                // supplier is accepted only if it is not empty.
                f.MostrarBotonAltas = f.MostrarBotonBajas = false;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    var nomcli = (String)Modelo.Factorias.Servicios.ServicioClientes.ObtenerCampoCliente(contexto.instancia, contexto.numEmpresa, f.icodcliSeleccionado, "snombrecli");
                    if (!Cadenas.strVacio(nomcli))
                    {
                        this.icodcliProveedor = f.icodcliSeleccionado;
                        this.mnProveedor.Valor = nomcli;
                    }
                }
            }
        }

        /// <summary>
        /// With a cost, an existing percent wins and drives margin and net price; otherwise an
        /// existing net price drives margin and percent; otherwise net price equals cost. Example:
        /// cost 100, 20% Directo gives margin 20, net 120, and with porIva 21 a price with tax of
        /// 145.2. A zero cost clears all four results.
        /// </summary>
        void RecalcularDesdePrecioCoste()
        {
            decimal pc = this.PrecioCoste;

            if (pc != 0)
            {
                if (PorMargen != 0)
                {
                    CalcularMargen();
                    CalcularPrecioVentaSI();
                }
                else
                {
                    if (VentaSI != 0)
                    {
                        RecalcularMargen();
                        CalcularPorcentaje();
                    }
                    else
                    {
                        mnMargen.Valor = 0;
                        mnPrecioSI.Valor = pc;
                    }
                }
                CalcularPrecioVentaIva();
            }
            else
            {
                mnPrecioSI.Valor = 0;
                mnPrecioIva.Valor = 0;
                mnPorMargen.Valor = 0;
                mnMargen.Valor = 0;
            }
        }

        /// <summary>
        /// Directo applies the percent to cost: 100 at 20% gives 20. Indirecto applies it to the
        /// sale price: 100 / (1 - 0.20) - 100 = 25. A percent of exactly 100 makes the divisor
        /// zero, so the margin is set to 0 instead.
        /// </summary>
        void CalcularMargen()
        {
            decimal margen = 0;
            decimal p = this.PrecioCoste;
            decimal pm = this.PorMargen;

            if (mnTipoMargen.CampoCombo.SelectedIndex == 0)
                margen = p * (pm / 100);
            else
            {
                if ((1 - (pm / 100)) == 0)
                    margen = 0;
                else
                    margen = (p / (1 - (pm / 100))) - p;
            }

            mnMargen.Valor = margen;
        }

        /// <summary>
        /// Margin is net price minus cost and goes negative when the net price is below cost.
        /// </summary>
        void RecalcularMargen()
        {
            mnMargen.Valor = this.VentaSI - this.PrecioCoste;
        }
        /// <summary>
        /// Inverse of CalcularMargen for the selected type: Indirecto with cost 100 and margin 25
        /// gives (1 - 100/125) * 100 = 20; Directo with margin 20 gives 20. Every caller calls it
        /// only when the cost is non-zero.
        /// </summary>
        void CalcularPorcentaje()
        {
            decimal porMargen = 0;
            decimal p = this.PrecioCoste;
            decimal m = this.Margen;

            if (mnTipoMargen.CampoCombo.SelectedIndex == 1)
                porMargen = (1 - (p / (p + m))) * 100;
            else
                porMargen = (m / p) * 100;

            mnPorMargen.Valor = porMargen;
        }

        void CalcularPrecioVentaSI()
        {
            mnPrecioSI.Valor = this.PrecioCoste + this.Margen;
        }

        /// <summary>
        /// The local precio hides the field of the same name and holds the net price; 120 with
        /// porIva 21 gives 145.2, and a zero net price gives 0 whatever the tax.
        /// </summary>
        void CalcularPrecioVentaIva()
        {
            decimal valor = 0;
            decimal precio = this.VentaSI;

            if (precio != 0)
            {
                if (porIva != 0)
                    valor = precio + ((precio * porIva) / 100);
                else
                    valor = precio;
            }

            mnPrecioIva.Valor = valor;
        }

        /// <summary>
        /// Same rules as CambioTipoMargen: percent and cost give margin and prices, cost alone sets
        /// net price to cost, no cost clears everything.
        /// </summary>
        void RecalcularDesdePorMargen()
        {
            decimal pc = this.PrecioCoste;
            decimal pm = this.PorMargen;

            if (pc != 0 && pm != 0)
            {
                CalcularMargen();
                CalcularPrecioVentaSI();
                CalcularPrecioVentaIva();
            }
            else
            {
                if (pc != 0)
                {
                    mnMargen.Valor = 0;
                    mnPrecioSI.Valor = pc;
                    CalcularPrecioVentaIva();
                }
                else
                {
                    mnPrecioSI.Valor = 0;
                    mnPrecioIva.Valor = 0;
                    mnPorMargen.Valor = 0;
                    mnMargen.Valor = 0;
                }
            }
        }

        /// <summary>
        /// The dependent fields are zeroed first, so with no cost they stay at 0, and with a cost
        /// but no margin the percent stays 0 while the net price equals the cost.
        /// </summary>
        void RecalcularDesdeMargen()
        {
            mnPorMargen.Valor = 0;
            mnPrecioSI.Valor = 0;
            mnPrecioIva.Valor = 0;

            decimal pc = this.PrecioCoste;
            decimal m = this.Margen;

            if (pc != 0 && m != 0)
            {
                // El precio de coste es el mismo y calculamos el porcentaje y el precio de venta y el precio de venta con iva
                CalcularPorcentaje();
                CalcularPrecioVentaSI();
                CalcularPrecioVentaIva();
            }
            else
            {
                if (pc != 0)
                {
                    mnPrecioSI.Valor = pc;
                    CalcularPrecioVentaIva();
                }
            }
        }

        /// <summary>
        /// Margin and percent follow only when both cost and net price are set, otherwise they are
        /// zeroed; the price with tax is always recomputed from the net price.
        /// </summary>
        void RecalcularDesdePrecioSinIva()
        {
            decimal pc = this.PrecioCoste;
            decimal psi = this.VentaSI;

            if (pc != 0 && psi != 0)
            {
                RecalcularMargen();
                CalcularPorcentaje();
            }
            else
            {
                mnPorMargen.Valor = 0;
                mnMargen.Valor = 0;
            }

            CalcularPrecioVentaIva();
        }

        /// <summary>
        /// The percent is kept and the margin recomputed under the new type: cost 100 at 20% turns
        /// margin 20 (Directo) into 25 (Indirecto), and the prices follow.
        /// </summary>
        void CambioTipoMargen(object sender, EventArgs e)
        {
            decimal pc = this.PrecioCoste;
            decimal pm = this.PorMargen;

            if (pc != 0 && pm != 0)
            {
                CalcularMargen();
                CalcularPrecioVentaSI();
                CalcularPrecioVentaIva();
            }
            else
            {
                if (pc != 0)
                {
                    mnMargen.Valor = 0;
                    mnPrecioSI.Valor = pc;
                    CalcularPrecioVentaIva();
                }
                else
                {
                    mnPrecioSI.Valor = 0;
                    mnPrecioIva.Valor = 0;
                    mnPorMargen.Valor = 0;
                    mnMargen.Valor = 0;
                }
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // On a failed check the dialog stays open and nothing is saved.
            if (!ComprobarDatos())
                return;
            GuardarDatos();
            // Setting DialogResult closes the modal dialog and tells the caller a price was saved.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Recalculation runs when focus leaves a field, not on each keystroke, so the other
        /// figures update only after the user moves on.
        /// </summary>
        private void mnPrecioSI_Leave(object sender, EventArgs e)
        {
            RecalcularDesdePrecioSinIva();
        }

        private void mnPrecioCoste_Leave(object sender, EventArgs e)
        {
            RecalcularDesdePrecioCoste();
        }

        private void mnPorMargen_Leave(object sender, EventArgs e)
        {
            RecalcularDesdePorMargen();
        }

        private void mnMargen_Leave(object sender, EventArgs e)
        {
            RecalcularDesdeMargen();
        }
    }
}
