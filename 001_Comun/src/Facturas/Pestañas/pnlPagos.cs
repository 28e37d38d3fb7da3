/*
 * Shows the payments of one expense (contagastos) in a grid, with three currency indicators at the
 * foot: total, paid and pending. CargarDatos(contagastos) stores the expense, builds the grid with
 * the columns from CrearColumnas and then recomputes the indicators from the loaded table. The
 * parameterless CargarDatos override reads rows for _gasto.id from the service, so _gasto must be
 * set before the grid is built. Add, edit and delete each end by calling CargarDatos(_gasto)
 * again, which rebuilds the grid and refreshes the totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Controles.Grid;

using Comun.Auxiliar;
using Comun.Facturas.Forms;

using Modelo;
using Modelo.Auxiliar;
using Modelo.Auxiliar.Extensiones;
using Modelo.Entidades;
using Modelo.Factorias;
using Controles.IxraLix;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPagos : Auxiliar.MNElementList
    {
        /// <summary>
        /// Passed to CrearRejilla along with the grid's column setup.
        /// </summary>
        private const string CLAVE_REGISTRO = "Comun\\Facturas\\pnlPagos";
        /// <summary>
        /// Each of these strings serves as both the indicator key and its caption.
        /// </summary>
        private const string INDICADOR_TOTAL = "Previsiones";
        private const string INDICADOR_PAGADO = "Pagado";
        private const string INDICADOR_PENDIENTE = "Pendiente";

        /// <summary>
        /// Null until CargarDatos(contagastos) runs; the table load and Altas dereference it.
        /// </summary>
        private contagastos _gasto;

        private IContainer components = null;

        public pnlPagos()
        {
            InitializeComponent();
            _ignorarValidacionPKs = true;
            InicializarIndicadores();
        }

        public void CargarDatos(contagastos gasto)
        {
            _gasto = gasto;
            CrearRejilla(CrearColumnas(), CLAVE_REGISTRO, "concepto", true, DataGridViewAutoSizeColumnsMode.None);
            RecalcularIndicadores();
        }

        public void CargarDatos(int idGasto)
        {
            contagastos gasto = ServicioFacturacionRecibida.buscarContagastos(_instancia, _numEmpresa, idGasto);
            // If the lookup returns null, _gasto, the grid and the indicators keep their previous
            // state.
            if (gasto != null) CargarDatos(gasto);
        }

        private void InicializarIndicadores()
        {
            pnlIndicadores.AñadirIndicador(INDICADOR_TOTAL, INDICADOR_TOTAL, Modelo.Configuracion.Visualizacion.Unidades.Moneda, MNIndicador.Signo.Ninguno, true, false);
            pnlIndicadores.AñadirIndicador(INDICADOR_PAGADO, INDICADOR_PAGADO, Modelo.Configuracion.Visualizacion.Unidades.Moneda, MNIndicador.Signo.Ninguno, true, false);
            pnlIndicadores.AñadirIndicador(INDICADOR_PENDIENTE, INDICADOR_PENDIENTE, Modelo.Configuracion.Visualizacion.Unidades.Moneda, MNIndicador.Signo.Ninguno, true, false);
            pnlIndicadores.Visible = true;
        }

        private void RecalcularIndicadores()
        {
            // An empty filter sums every row, while "realizada = 1" sums only paid rows. For
            // example, rows of 100 (paid) and 200 (unpaid) give total 300, paid 100 and pending
            // 200.
            decimal total = tabla.Sumatorio<decimal>("total", "");
            decimal pagado = tabla.Sumatorio<decimal>("total", "realizada = 1");
            pnlIndicadores.ActualizarValor(INDICADOR_TOTAL, total);
            pnlIndicadores.ActualizarValor(INDICADOR_PAGADO, pagado);
            pnlIndicadores.ActualizarValor(INDICADOR_PENDIENTE, total- pagado);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The keys are boxed shorts, so a cell value only gets an image when it is a short
            // equal to 0 or 1.
            Dictionary<object, Image> imagenes = new Dictionary<object, Image>
            {
                { (short)0, Properties.Resources.NoRealizada },
                { (short)1, Properties.Resources.Realizada }
            };
            columnas.Add(new ColumnaGridFecha("F. Vencimiento", "fecha", 110, true));
            columnas.Add(new ColumnaGridTexto("Concepto", "concepto", 200));
            columnas.Add(new ColumnaGridTexto("Forma de Pago", "formapago", 110));
            columnas.Add(new ColumnaGridMoneda("Total", "total", 110, true));
            columnas.Add(new ColumnaGridImagen("Pag.", "realizada", 37, imagenes, null, true, null));
            columnas.Add(new ColumnaGridFecha("F. Pago", "fecharealizada", 110, true));
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioFacturacionRecibida.CargarTablaPagos(_instancia, _numEmpresa, _gasto.id);
        }

        protected override void Altas()
        {
            // The new payment is built from the current expense and the dialog is modal to this
            // panel; the grid is reloaded only when the user confirms with OK.
            using ( frmEditarPago frm = new frmEditarPago(prevpain.FromContagasto(_gasto), true))
                if (frm.ShowDialog(this)== DialogResult.OK)
                {
                    CargarDatos(_gasto);
                }
        }

        protected override void EliminarElemento()
        {
            // Does nothing if no row is selected.
            DataRowView fila = GetFilaSeleccionada();
            if (fila!=null)
            {
                // A payment is identified by the triple tipo, fecha and linea; this same key is
                // used for both deletion and lookup.
                int tipo = fila.Row.Field<int>("tipo");
                DateTime fecha = fila.Row.Field<DateTime>("fecha");
                int linea = fila.Row.Field<int>("linea");
                ServicioFacturacionRecibida.eliminarPrevpain(_instancia, _numEmpresa, tipo, fecha, linea);
                // Reloading rebuilds the grid and recalculates the totals, so the indicators
                // reflect the deleted payment.
                CargarDatos(_gasto);
            }
        }

        protected override void ModificarElemento()
        {
            DataRowView fila = GetFilaSeleccionada();
            if (fila == null) return;

            int tipo = fila.Row.Field<int>("tipo");
            DateTime fecha = fila.Row.Field<DateTime>("fecha");
            int linea = fila.Row.Field<int>("linea");
            prevpain pago = ServicioFacturacionRecibida.buscarPrevpain(_instancia, _numEmpresa, tipo, fecha, linea);
            // Returns silently when the payment is no longer found, and leaves the grid as it is.
            if (pago == null) return;

            using (frmEditarPago frm = new frmEditarPago(pago, false))
                if (frm.ShowDialog() == DialogResult.OK) CargarDatos(_gasto);
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null here unless something assigns it, so the check prevents a null
            // dereference.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            pnlIndicadores.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            MensajeConfirmacionBaja = "¿Estás seguro de que deseas eliminar el pago seleccionado?";
            this.Name = "pnlPagos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
