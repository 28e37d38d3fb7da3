/*
 * Lets the user view and edit an article's six accounting accounts (sales, sales VAT, sales IRPF,
 * purchase, purchase VAT, purchase IRPF) through account selector controls. CargarDatos copies the
 * article's account numbers into the selectors, setting the selectors up once on the first call
 * from the user context and the fiscal year. GuardarDatos copies them back, together with a VAT
 * percentage. After the first load, a change to the sales VAT account recomputes that percentage
 * from accounting data and reports it through CambioIva.
 */
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Articulos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlCuentasArticulo : UserControl
    {
        private ContextoUsu contexto;
        /// <summary>
        /// Becomes true only at the end of the first CargarDatos; it blocks a second Inicializar
        /// and makes IvaVentaCambiado ignore changes raised during that first load.
        /// </summary>
        private bool inicializado = false;
        /// <summary>
        /// Starts from the article's iva, is replaced when the sales VAT account changes, and is
        /// written back by GuardarDatos.
        /// </summary>
        private decimal? poriva;

        /// <summary>
        /// If still empty on the first load, Inicializar fills it with the last available year for
        /// the company, based on the current year.
        /// </summary>
        public int? Ejercicio { get; set; }

        public delegate void CambioValorIva(decimal? nuevoValor);
        /// <summary>
        /// Invoked with the recomputed percentage, or null when the sales VAT account is cleared.
        /// </summary>
        public CambioValorIva CambioIva;

        public pnlCuentasArticulo()
        {
            InitializeComponent();
        }

        public void CargarDatos(ContextoUsu contextoUsu, articulos articulo)
        {
            // Setup runs once, so a later change to Ejercicio does not reach selectors that are
            // already set up.
            if (!inicializado)
                Inicializar(contextoUsu);

            ctaVenta.NumeroCuenta = articulo.ctaArt;
            ctaVentaIva.NumeroCuenta = articulo.ctaiva;
            ctaVentaIrpf.NumeroCuenta = articulo.ctairpf;

            ctaCompra.NumeroCuenta = articulo.ctafrArt;
            ctaCompraIva.NumeroCuenta = articulo.ctafriva;
            ctaCompraIrpf.NumeroCuenta = articulo.ctafrirpf;
            poriva = articulo.iva;

            inicializado = true;
        }
        public void GuardarDatos(articulos articulo)
        {
            articulo.ctaArt = ctaVenta.NumeroCuenta;
            articulo.ctaiva = ctaVentaIva.NumeroCuenta;
            articulo.ctairpf = ctaVentaIrpf.NumeroCuenta;

            articulo.ctafrArt = ctaCompra.NumeroCuenta;
            articulo.ctafriva = ctaCompraIva.NumeroCuenta;
            articulo.ctafrirpf = ctaCompraIrpf.NumeroCuenta;
            articulo.iva = poriva;
        }

        private void Inicializar(ContextoUsu contextoUsu)
        {
            this.contexto = contextoUsu;
            if (!Ejercicio.HasValue)
                Ejercicio = ServicioComun.obtenerUltimoEjercicioDisponible(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);

            ctaVenta.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
            ctaVenta.PrefijoMenor = "700";
            ctaVenta.PrefijoMayor = "701";
            // When bverCamposArt is off, the sales VAT selector is hidden but GuardarDatos still
            // saves its value.
            if (contexto.operador.bverCamposArt)
            {
                if (contexto.configuracion.bverfactigic == 1)
                    ctaVentaIva.Etiqueta = "Cta.Contable Iva / Igic Rep.";
                ctaVentaIva.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
                ctaVentaIva.PrefijoMenor = "477";
                ctaVentaIva.PrefijoMayor = "478";
                ctaVentaIva.CuentaModificada += IvaVentaCambiado;
            }
            else
                ctaVentaIva.Visible = false;
            // The sales and purchase IRPF selectors are shown or hidden together.
            if (contexto.configuracion.bverirpf == 1)
            {
                ctaVentaIrpf.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
                ctaVentaIrpf.PrefijoMenor = "475";
                ctaVentaIrpf.PrefijoMayor = "476";
                ctaCompraIrpf.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
                ctaCompraIrpf.PrefijoMenor = "473";
                ctaCompraIrpf.PrefijoMayor = "474";
            }
            else
                ctaVentaIrpf.Visible = ctaCompraIrpf.Visible = false;


            ctaCompra.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
            ctaCompra.PrefijoMenor = "600";
            ctaCompra.PrefijoMayor = "601";
            ctaCompraIva.Inicializar(contexto.instancia, contexto.numEmpresa, Ejercicio.Value);
            ctaCompraIva.PrefijoMenor = "472";
            ctaCompraIva.PrefijoMayor = "473";
        }

        private void IvaVentaCambiado(object sender, EventArgs e)
        {
            if (!inicializado) return;

            if (!Modelo.Conversores.Cadenas.strVacio(ctaVentaIva.NumeroCuenta))
            {
                List<decimal> datos = ServicioContabilidad.ObtenerDatosIvaYRecargo(contexto.instancia, contexto.numEmpresa, ctaVentaIva.NumeroCuenta, Ejercicio.Value);
                // Sums the first two values returned; for example, 21 and 5.2 give 26.2.
                poriva = datos[0] + datos[1];
            }
            else
                poriva = null;

            CambioIva?.Invoke(poriva);
        }
    }
}
