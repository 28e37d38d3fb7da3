/*
 * Builds sales and billing line objects (Concepto, segclider, oporcuentas) from an article, finds
 * an article by barcode with an offer to create it, and decides whether a stock movement may be
 * edited or deleted. Every method reads the instance, company number or user code from the
 * ContextoUsu given to the constructor, so that context is fixed for the object's lifetime. The
 * barcode lookup and the two stock checks can open message boxes and wait for the user. The three
 * Obtener methods always fill one unit priced at the article's preciovenSI, falling back to 0 when
 * it is null.
 */
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Artículos.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class AuxArticulos
    {
        /// <summary>
        /// Context supplying instancia, numEmpresa, Codusu and configuracion to every call below.
        /// </summary>
        private ContextoUsu contexto;

        #region constructores
        public AuxArticulos(ContextoUsu contexto)
        {
            this.contexto = contexto;
        }
        #endregion

        /// <summary>
        /// Busca un articulo por su código de barras 
        /// </summary>
        /// <param name="codigoBarras"></param>
        public articulos BuscarArticuloPorCodigoBarras(string codigoBarras)
        {
            articulos articulo = ServicioArticulos.buscarArticuloporCodBarras(contexto.instancia, contexto.numEmpresa, codigoBarras, false);

            if (articulo == null)
            {
                // When the barcode finds nothing, the user may create the article; if they
                // decline, or the creation dialog does not return OK, the method returns null, so
                // callers must handle a null result.
                if (MessageBoxHelper.Confirm($"No se ha encontrado el artículo con código de barras [{codigoBarras}]. ¿Deseas crearlo ahora?"))
                {
                    int idArticuloNuevo;
                    // The new article's id comes back through the out parameter, and the article
                    // is then reloaded by that id so the returned object is the stored one.
                    if (AbrirFichasNet.CrearNuevoArticulo(contexto, out idArticuloNuevo, codigoBarras) == System.Windows.Forms.DialogResult.OK)
                        articulo = ServicioArticulos.buscarArticulo(contexto.instancia, contexto.numEmpresa, idArticuloNuevo);
                }
            }

            return articulo;
        }

        /// <summary>
        /// Devuuelve un objeto de tipo concepto a partir de los datos en los parametros
        /// </summary>
        public Concepto ObtenerConceptoDesdeArticulo(articulos articuloSel)
        {
            var concepto = new Concepto();
            // F.ALBARAN
            concepto.fecha = DateTime.Today;
            // BHONOARTICULO
            concepto.bhonoarticulo = 1;
            // ID
            concepto.idarticulo = articuloSel.id;
            // REFERENCIA
            concepto.referencia = articuloSel.referencia;
            // DESCRIPCION
            concepto.descripcion = articuloSel.descripcion;
            // TIPO CONCEPTO/GESTION/NEGOCIO
            concepto.tipoFinal = AppContext.AppContext.EtiquetasIni.EtiqArticulos(contexto.configuracion).ToUpper();
            // TIPOCUENTA
            concepto.stipo = "HONORARIO";
            // CODUSU
            concepto.icodusu = contexto.Codusu;
            // UNIDADES
            concepto.unidades = 1;
            // TIPOUNIDAD
            concepto.tipounidad = articuloSel.tipounidad;
            // IPRORRATA
            concepto.iprorrata = 0;
            // FACTURAR
            concepto.facturar = true;
            // PRECIOUNIDAD
            concepto.preciounitario = articuloSel.preciovenSI ?? 0;
            // CUENTA IVA
            concepto.ctaiva = articuloSel.ctaiva;
            // CUENTA IRPF
            concepto.ctairpf = articuloSel.ctairpf;
            // CUENTA INGRESO
            concepto.ctaingreso = articuloSel.ctaArt;
            // The article's account is stored both as the income account and as CtaServArt.
            concepto.CtaServArt = articuloSel.ctaArt;

            // asignarIva must run before the next line, which reads poriva; a null poriva counts
            // as 0.
            concepto.asignarIva(contexto.instancia, contexto.numEmpresa);
            // For example, a unit price of 100 with poriva 21 gives totalIva 21.
            concepto.totalIva = concepto.preciounitario * (concepto.poriva ?? 0) / 100;

            // Same order for withholding: irpf is read only after asignarIrpf has run.
            concepto.asignarIrpf(contexto.instancia, contexto.numEmpresa);
            // For example, a unit price of 100 with irpf 15 gives totalIrpf 15.
            concepto.totalIrpf = concepto.preciounitario * (concepto.irpf ?? 0) / 100;

            // With a single unit, the taxable base equals the unit price.
            concepto.baseImponible = (double)concepto.preciounitario;
            concepto.precio = concepto.preciounitario;

            // Total is price plus VAT minus withholding; with the figures above, 100 + 21 - 15 =
            // 106, stored in both precioTotal and importeventa.
            concepto.importeventa = concepto.precioTotal = concepto.preciounitario + (concepto.totalIva ?? 0) - (concepto.totalIrpf ?? 0);

            return concepto;
        }

        /// <summary>
        /// Devuuelve un objeto de tipo segclider a partir de los datos en el parámetro articuloSel
        /// </summary>
        public segclider ObtenerSegcliderDesdeArticulo(articulos articuloSel)
        {
            // Quantity is fixed at one, so the amount set below equals the unit price.
            int cantidad = 1;
            var segcliderObj = new segclider();
            // FECHA
            segcliderObj.fecha = DateTime.Today;
            // BHONOARTICULO
            segcliderObj.bhonoarticulo = 1;
            // ID
            segcliderObj.idarticulo = articuloSel.id;
            // REFERENCIA
            segcliderObj.referencia = articuloSel.referencia;
            // DESCRIPCION
            segcliderObj.descripcion = articuloSel.descripcion;
            // UNIDADES
            segcliderObj.unidades = cantidad;
            // TIPOUNIDAD
            segcliderObj.tipounidad = articuloSel.tipounidad;
            // FACTURAR
            segcliderObj.facturar = true;
            // preciounidad
            segcliderObj.preciounidad = (double)(articuloSel.preciovenSI ?? 0);
            // CUENTA IVA
            segcliderObj.ctaiva = articuloSel.ctaiva;
            // CUENTA IRPF
            segcliderObj.ctairpf = articuloSel.ctairpf;
            // CUENTA INGRESO
            segcliderObj.ctaingreso = articuloSel.ctaArt;
            // IMPORTE
            segcliderObj.fimporte = segcliderObj.preciounidad;

            return segcliderObj;
        }

        /// <summary>
        /// Devuuelve un objeto de tipo oporcuentas a partir de los datos en el parámetro articuloSel
        /// </summary>
        public oporcuentas ObtenerOporcuentasDesdeArticulo(oporcli oportunidad, articulos articuloSel)
        {
            // Quantity is fixed at one; facturar is set as the integer 1 on this type rather than
            // a boolean.
            int cantidad = 1;
            var oporcuentasObj = new oporcuentas();
            // CODCLI
            oporcuentasObj.icodcli = oportunidad.icodcli;
            // FECHA
            oporcuentasObj.dfecha = DateTime.Today;
            // CODOPOR
            oporcuentasObj.icodopor = oportunidad.icodopor;
            // IDARTSTOCK
            oporcuentasObj.idartstock = articuloSel.id;
            // REFERENCIA
            oporcuentasObj.referencia = articuloSel.referencia;
            // OPORTUNIDAD
            oporcuentasObj.oportunidad = articuloSel.descripcion;
            // TIPOCUENTA
            oporcuentasObj.tipocuenta = "HONORARIO";
            // CODUSU
            oporcuentasObj.icodusu = contexto.Codusu;
            // UNDIADES
            oporcuentasObj.unidades = cantidad;
            // FACTURAR
            oporcuentasObj.facturar = 1;
            // PRECIO
            oporcuentasObj.precio = articuloSel.preciovenSI ?? 0;
            return oporcuentasObj;
        }

        /// <summary>
        /// Indica si se puede editar el movimiento de stock pasado por parámetro
        /// </summary>
        public bool SePuedeModificarMovimientoStock(int idarticulo, DateTime fecha, int linea)
        {
            movstock movimientoStock = ServicioMovimientosStock.buscarMovimiento(contexto.instancia, contexto.numEmpresa, idarticulo, fecha, linea, false);

            // A missing movement is reported to the user and the method returns false without
            // asking the service.
            if (movimientoStock == null)
            {
                MessageBoxHelper.ShowInfo("No se ha encontrado el movimiento seleccionado");
                return false;
            }
            string mensaje;
            // The service returns its verdict and may also set a message explaining a problem.
            bool result = ServicioMovimientosStock.SePuedeModificarMovimientoStock(contexto, movimientoStock, out mensaje);

            // Any non-null message replaces the service's verdict with the user's answer, so a
            // false verdict becomes true if the user confirms, and a true verdict becomes false if
            // they decline.
            if (mensaje != null)
                result = MessageBoxHelper.Confirm($"{mensaje} ¿Deseas modificar el movimiento de todas formas?");
            return result;
        }

        /// <summary>
        /// Indica si se puede eliminar el movimiento de stock pasado por parámetro
        /// </summary>
        public bool SePuedeEliminarMovimientoStock(int idarticulo, DateTime fecha, int linea)
        {
            movstock movimientoStock = ServicioMovimientosStock.buscarMovimiento(contexto.instancia, contexto.numEmpresa, idarticulo, fecha, linea, false);

            // Same lookup and not-found handling as the modify check.
            if (movimientoStock == null)
            {
                MessageBoxHelper.ShowInfo("No se ha encontrado el movimiento seleccionado");
                return false;
            }
            string mensaje;
            bool result = ServicioMovimientosStock.SePuedeEliminarMovimientoStock(contexto, movimientoStock, out mensaje);

            // As with modifying, a message from the service lets the user's confirmation decide
            // the result.
            if (mensaje != null)
                result = MessageBoxHelper.Confirm($"{mensaje} ¿Deseas eliminar el movimiento de todas formas?");
            return result;
        }
    }
}
