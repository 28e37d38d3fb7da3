using System;
using System.Collections.Generic;
using System.Data;
using Comun.Auxiliar;
using Comun.Facturas.Forms;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using Comun.AppContext;

namespace Comun.Facturas.Clases
{
	public class AuxFacturacionRecibida
	{
		private string instancia;
		private int numEmpresa;
		private config configuracion;
		private Operador operador;

		public AuxFacturacionRecibida(string instancia, int numEmpresa, config configuracion, Operador operador)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.configuracion = configuracion;
			this.operador = operador;
		}

		/// <summary>
		/// A negative order id does nothing. Otherwise opens the invoicing dialog for that single
		/// order.
		/// </summary>
		public void FacturarPedido(ClaseCuenta tipo, int icodopor)
		{
			if (icodopor < 0)
                return;

			if (AlgunaCompraYaFacturada(icodopor))
				return;

			var pedido = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
			var sel = new frmFacturarRecibida(instancia, numEmpresa, operador, configuracion, tipo, pedido, null);
			if (sel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (sel.idFactura == -1)
					return;
			}
		}

		/// <summary>
		/// Asks once for the invoice number, series, date and document, then invoices every group
		/// in a progress dialog and reports how many succeeded.
		/// </summary>
		public void FacturarPedidosBloque(ClaseCuenta tipo, List<DataRow> filas)
		{
			// Comprobaciones previas
			if (!ComprobarEmpresaPedidos(filas))
			{
				Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se pueden facturar compras de varias empresas. Selecciona sólo compras de la empresa actual.");
				return;
			}
			if (AlgunaCompraYaFacturada(filas: filas))
				return;

			// Números de factura
			var sel = new frmFacturarRecibida(instancia, numEmpresa, operador, configuracion, tipo, null, null);
			if (sel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				int numFact = sel.NumFactura;
				string serie = sel.SerieFactura;
				DateTime fecha = sel.FechaFactura;
				string numDoc = sel.NumDocu;

				// Agrupar
				var filasAgrupadas = AgruparOportunidadesPorProveedor(filas);
				if (filasAgrupadas.Count == 0)
					return;

				int noFacturados = 0;
				var mensajes = new List<String>();
				var totalFacturas = filasAgrupadas.Count;

				ProgressForm progrDialog = new ProgressForm(String.Empty);
				// The counters and messages filled in here are read only after the dialog closes.
				progrDialog.DoWork += (ProgressForm f, System.ComponentModel.DoWorkEventArgs e) =>
				{
					int i = 1;
					foreach (var codProv in filasAgrupadas.Keys)
					{
                        List<oporcli> pedidos = filasAgrupadas[codProv];
                        f.SetProgress($"Facturando compras {i++}/{totalFacturas}...", false);
						string resumen;
                        // Invoice numbers are consecutive from the one chosen in the dialog, one
                        // per group: starting at 100 with three groups gives 100, 101 and 102. A
                        // group that fails still uses up its number.
                        int res = Modelo.Factorias.Servicios.ServicioOportunidades.FacturarPedidos(instancia, numEmpresa, configuracion, pedidos, numFact++, serie, fecha, numDoc, AppContext.AppContext.Codusu, tipo, out resumen);
						if (res == -1)
						{
							noFacturados++;
							// Identical failure summaries are shown once.
							if (!mensajes.Contains(resumen))
								mensajes.Add(resumen);
						}
					}
				};

				// Abort is the result when the work threw, so no summary is shown then.
				if (progrDialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
				{
					progrDialog.ShowErrorMessage();
				}
				else
				{
					if (noFacturados == 0)
						Comun.Auxiliar.MessageBoxHelper.ShowInfo($"Se han generado {totalFacturas} Facturas");
					else
						Comun.Auxiliar.MessageBoxHelper.ShowWarning($"Se han generado {totalFacturas - noFacturados} Facturas de un total de {totalFacturas}:" +
							Environment.NewLine +
							String.Join(Environment.NewLine, mensajes));
				}
			}
		}

		private bool AlgunaCompraYaFacturada(int? icodopor = null, List<DataRow> filas = null)
		{
			List<int> ids = new List<int>();
			if (icodopor.HasValue)
			{
				ids.Add(icodopor.Value);
			}
			else
			{
				// When no single id is given, the row list must be non-null.
				foreach (DataRow fila in filas)
					ids.Add(Convert.ToInt32(fila["icodopor"]));
			}
			foreach (int id in ids)
			{
				if (Modelo.Factorias.Servicios.ServicioFacturacionRecibida.esPedidoFacturado(instancia, numEmpresa, id))
				{
					String msg = (ids.Count == 1) ? "La compra seleccionada" : "Alguna de las compras seleccionadas";
					// Only the first already-sent order triggers the question. It returns true, so
					// the caller stops, when the user declines to send again.
					return !Comun.Auxiliar.MessageBoxHelper.Confirm($"{msg} ya ha sido enviada a facturación recibida/gastos. ¿Deseas enviarla de nuevo?");
				}
			}
			return false;
		}

        private bool ComprobarEmpresaPedidos(List<DataRow> filas)
        {
            // An empty selection, or rows without an "empresaBD" column, pass the check.
            if (filas.Count == 0)
                return true;

            var row = filas[0];
            if (row.Table.Columns.Contains("empresaBD"))
            {
                foreach (var fila in filas)
                {
                    int empresaBD = Convert.ToInt32(fila["empresaBD"]);
                    if (empresaBD != numEmpresa)
                        return false;
                }
            }
            return true;
        }

        private Dictionary<int, List<oporcli>> AgruparOportunidadesPorProveedor(List<DataRow> filas)
		{
			var res = new Dictionary<int, List<oporcli>>();
			foreach (var fila in filas)
			{
				int icodopor = Convert.ToInt32(fila["icodopor"]);
				oporcli op = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor, false);
				// Orders that cannot be found are skipped and are left out of the invoice total.
				if (op == null)
					continue;

				if (configuracion.bFactUnicaProveedor)
				{
					// Orders are grouped by supplier code, so one invoice covers all selected
					// orders from the same supplier.
					if (res.ContainsKey(op.icodcli))
						res[op.icodcli].Add(op);
					else
						res.Add((int)op.icodcli, new List<oporcli> { op });
				}
				else
				{
					// Without a single invoice per supplier, each order gets its own group, keyed
					// 0, 1, 2… by arrival order, so it becomes a separate invoice.
					res.Add(res.Count, new List<oporcli> { op });
				}
			}
			return res;
		}


	}
}
