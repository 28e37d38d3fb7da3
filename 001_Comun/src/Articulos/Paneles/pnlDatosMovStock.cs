/*
 * Edits one stock movement. Inicializar wires the event handlers and the type combo once, then on
 * each call either loads an existing movement by article, date and line or builds a new one with
 * today's date and one unit. Loading fills the fields, loads the article's suppliers into the
 * counterpart combo and sets importe to units times unit price. Changing the movement type
 * switches the counterpart between a supplier combo for Entrada and a read-only client picker for
 * Salida. GuardarMovimiento checks the article and date, copies the fields into the movement, then
 * creates it when EsAlta is true and updates it otherwise.
 */
extern alias ModeloAsm;
using Comun.Auxiliar;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using static Modelo.Configuracion.Visualizacion;
using System;
using System.Collections.Generic;
using System.Management.Instrumentation;
using InstanceNotFoundException = ModeloAsm::System.Management.Instrumentation.InstanceNotFoundException;
using System.Windows.Forms;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.Articulos.Paneles
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlDatosMovStock : UserControl
	{
		#region Miembros

		/// <summary>
		/// Signature of CambioUnidades, which receives Unidades each time the units field loses
		/// focus.
		/// </summary>
		public delegate void CambioUnidadesHandler(decimal unidades);

		#endregion

		#region Miembros

		private ContextoUsu contexto;
		private movstock movimiento;
		private int? idArticulo;
		/// <summary>
		/// Code of the chosen supplier or client, set by the picker, the combo or the loaded
		/// movement, and written to movimiento.cliprov on save.
		/// </summary>
		private int? icodcliProveedor;

		/// <summary>
		/// inicializado limits the handler wiring to the first Inicializar call and blocks the
		/// combo handler until then; cargandoProveedores blocks it while the combo's data source is
		/// being replaced.
		/// </summary>
		private bool inicializado;
		private bool cargandoProveedores;

		public CambioUnidadesHandler CambioUnidades;

		#endregion

		#region Propiedades

		public bool EsAlta { get; private set; }

		public movstock Movimiento
		{
			get { return movimiento; }
		}

		public decimal Unidades
		{
			// A null units value counts as 0, so importe also becomes 0.
			get { return FactoriaConexionSqlServer.getNullableDecimal(mnUnidades.Valor) ?? 0; }
		}

		private bool EsMovSalida
		{
			// Index 1 is "Salida" in the list that Inicializar assigns; 0 is "Entrada" and -1
			// means nothing is chosen.
			get { return mnTipo.CampoCombo.SelectedIndex == 1; }
		}

		#endregion

		public pnlDatosMovStock()
		{
			InitializeComponent();
		}

		#region Metodos

		/// <summary>
		/// Later calls skip the wiring and only reload. On those calls the idArticulo argument
		/// reaches the field only through a found movement or through the article lookup in
		/// CargarDatosMovimiento.
		/// </summary>
		public void Inicializar(ContextoUsu contextoUsu, int? idArticulo = null, DateTime? fecha = null, int? linea = null)
		{
			if (!inicializado)
			{
				contexto = contextoUsu;
				this.idArticulo = idArticulo;

				mnArticulo.CampoBoton.Click += SeleccionarArticulo;
				mnProveedor.CampoBoton.Click += SeleccionarProveedor;
				mnProveedor.CampoCombo.SelectedIndexChanged += mnProveedor_SelectedIndexChanged;

				mnTipo.CampoCombo.AsignarDataSource(new List<string> { "Entrada", "Salida" });
                mnTipo.CampoCombo.SetAsDropDownListWithWhiteBackGround();
				mnTipo.CampoCombo.SelectedIndexChanged += CambioTipoMovimiento;

				// Does nothing while no article is known; the suppliers are loaded again once an
				// article is selected.
				CargarProveedores();

				inicializado = true;
			}

			CargarMovimiento(idArticulo, fecha, linea);
		}

		public bool GuardarMovimiento()
		{
			if (!idArticulo.HasValue)
			{
				MessageBoxHelper.ShowInfo("Selecciona un artículo para el movimiento");
				return false;
			}

			if (!ServicioArticulos.ExisteArticulo(contexto, idArticulo.Value))
			{
				MessageBoxHelper.ShowInfo("No se ha encontrado el artículo del movimiento");
				return false;
			}

			var fecha = mnFecha.CampoFecha.DateTime;

			// DateTime.MinValue means no date was entered; years after 2099 are rejected as well.
			if (fecha == DateTime.MinValue || fecha.Year > 2099)
			{
				MessageBoxHelper.ShowInfo("Debes indicar una fecha para el movimiento");
				return false;
			}

			movimiento.tipo = Convert.ToString(mnTipo.Valor);
			movimiento.cliprov = icodcliProveedor;
			movimiento.unidades = FactoriaConexionSqlServer.getNullableDouble(mnUnidades.Valor);
			movimiento.precioUni = FactoriaConexionSqlServer.getNullableDecimal(mnPrecioUni.Valor);

			// Article and date are written only for a new movement. An existing one keeps the
			// values it was looked up by, and its date field is read-only.
			if (EsAlta)
			{
				movimiento.idarticulo = idArticulo.Value;
				movimiento.fecha = fecha;				
				ServicioMovimientosStock.crearMovimientoStock(contexto.instancia, contexto.numEmpresa, movimiento);
			}
			else
				ServicioMovimientosStock.actualizarMovimiento(contexto.instancia, contexto.numEmpresa, movimiento);

			return true;
		}

		#endregion

		#region Carga de Datos

		private void CargarProveedores()
		{
			if (idArticulo.HasValue)
			{
				var dt = ServicioArticulos.ObtenerProveedoresArticulo(contexto, idArticulo.Value);
				cargandoProveedores = true;
				mnProveedor.CampoCombo.AsignarDataSource(dt, "icodcli", "snombrecli");
				mnProveedor.CampoCombo.SetAsDropDownListWithWhiteBackGround();
				// Clears the selection and icodcliProveedor so that a supplier of the previous
				// article is not kept.
				mnProveedor.CampoCombo.SelectedIndex = -1;
				cargandoProveedores = false;
				icodcliProveedor = null;
			}
		}

		private void CargarMovimiento(int? idArticulo, DateTime? fecha, int? linea)
		{
			BuscarMovimiento(idArticulo, fecha, linea);
			CargarDatosMovimiento();
			ConfigurarControles();
		}

		/// <summary>
		/// A movement is looked up only when all three values are given. For example, article 5
		/// with no date gives a new movement for article 5 dated today with one unit;
		/// InstanceNotFoundException also falls through to a new movement.
		/// </summary>
		private void BuscarMovimiento(int? idArticulo, DateTime? fecha, int? linea)
		{
			if (idArticulo.HasValue && fecha.HasValue && linea.HasValue)
			{
				try
				{
					movimiento = ServicioMovimientosStock.buscarMovimiento(contexto.instancia, contexto.numEmpresa,
						idArticulo.Value, fecha.Value, linea.Value);
					this.idArticulo = idArticulo;
					EsAlta = false;
				}
				catch (InstanceNotFoundException)
				{
					MessageBoxHelper.ShowInfo("No se ha podido encontrar el movimiento");
					EsAlta = true;
				}
			}
			else
				EsAlta = true;

			if (EsAlta)
			{
				movimiento = new movstock();
				movimiento.fecha = DateTime.Today;
				movimiento.unidades = 1;

				if (idArticulo.HasValue)
					movimiento.idarticulo = idArticulo.Value;
			}
		}

		private void CargarDatosMovimiento()
		{
			// An idarticulo of 0 means no article is set, so there is nothing to look up.
			if (movimiento.idarticulo > 0)
			{
				var articulo = ServicioArticulos.buscarArticulo(contexto.instancia, contexto.numEmpresa, movimiento.idarticulo);
				ArticuloSeleccionado(articulo);
			}

			mnFecha.Valor = movimiento.fecha;
			mnTipo.Valor = movimiento.tipo;
			// Called without soloProveedor or esCambio, so a loaded counterpart is shown without
			// fetching its price, and a null cliprov leaves the field as it is.
			ClienteSeleccionado(movimiento.cliprov);
			mnUnidades.Valor = movimiento.unidades;
			mnPrecioUni.Valor = movimiento.precioUni;
			RecalcularImporte();
		}

		private void ConfigurarControles()
		{
			mnFecha.SoloLectura = !EsAlta;
			// The article can be picked only while none is known; once set by argument, by the
			// loaded movement or by selection, the field stays disabled.
			mnArticulo.Enabled = !idArticulo.HasValue;
		}

		private void ArticuloSeleccionado(articulos articulo)
		{
			if (articulo != null)
			{
				idArticulo = articulo.id;
				mnArticulo.Valor = articulo.descripcion;
				CargarProveedores();
			}
		}

		/// <summary>
		/// soloProveedor drops any contact that is not a supplier. esCambio treats the call as a
		/// user change: it clears the field when there is no contact, and otherwise takes the unit
		/// price from the first preciocoste row for that supplier and article.
		/// </summary>
		private void ClienteSeleccionado(int? icodcli, bool soloProveedor = false, bool esCambio = false)
		{
			clientes cliente = null;

			if (icodcli.HasValue)
				cliente = ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli.Value);

			// With soloProveedor, only a contact whose tipobd is Proveedor is
			// kept. Anything else, including no contact, is cleared as a change.
			if (soloProveedor && (cliente?.tipobd ?? 0) != (int)tipoCliente.Proveedor)
			{
				cliente = null;
				esCambio = true;
			}

			if (cliente != null)
			{
				icodcliProveedor = cliente.icodcli;

				// The handler is detached while the text is set, so the combo does not overwrite
				// icodcliProveedor from its SelectedValue.
				if (mnProveedor.CampoCombo != null)
					mnProveedor.CampoCombo.SelectedIndexChanged -= mnProveedor_SelectedIndexChanged;

				mnProveedor.Valor = cliente.snombrecli;

				if (mnProveedor.CampoCombo != null)
					mnProveedor.CampoCombo.SelectedIndexChanged += mnProveedor_SelectedIndexChanged;

				if (esCambio && idArticulo.HasValue)
				{
					var dtPrecio = ServicioArticulos.ObtenerPreciosartDeProveedor(contexto, idArticulo.Value, icodcliProveedor.Value);

					if (dtPrecio.Rows.Count > 0)
					{
						mnPrecioUni.Valor = FactoriaConexionSqlServer.getNullableDecimal(dtPrecio.Rows[0]["preciocoste"]);
						RecalcularImporte();
					}
				}
			}
			else if (esCambio)
			{
				icodcliProveedor = null;
				mnProveedor.Valor = string.Empty;
			}
		}

		private void RecalcularImporte()
		{
			var precioUni = FactoriaConexionSqlServer.getNullableDecimal(mnPrecioUni.Valor) ?? 0;
			// For example, 3 units at 2.50 give 7.50; an empty price counts as 0.
			mnImporte.Valor = Unidades * precioUni;
		}

		#endregion

		#region Eventos

		private void SeleccionarArticulo(object sender, EventArgs e)
		{
			using (var frmSeleccion = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Articulos, true))
			{
				if (frmSeleccion.ShowDialog() == DialogResult.OK)
				{
					var articulo = (articulos)frmSeleccion.ItemSeleccionado;
					ArticuloSeleccionado(articulo);
				}
			}
		}

		private void SeleccionarProveedor(object sender, EventArgs e)
		{
			// Salida picks from clients and Entrada from suppliers.
			var tipo = EsMovSalida ? tipoCliente.Cliente : tipoCliente.Proveedor;

			using (var frmSelFicha = new frmSeleccionarFicha(contexto, tipo))
			{
				if (frmSelFicha.ShowDialog() == DialogResult.OK)
				{
					var icodcli = frmSelFicha.icodcliSeleccionado;
					ClienteSeleccionado(icodcli, false, true);
				}
			}
		}

		private void CambioTipoMovimiento(object sender, EventArgs e)
		{
			var esSalida = EsMovSalida;

			if (esSalida)
			{
				mnProveedor.Etiqueta = "Cliente";
				mnProveedor.Tipo = TipoCampo.TextoCorto;
			}
			else
			{
				mnProveedor.Etiqueta = "Proveedor";
				mnProveedor.Tipo = TipoCampo.Combo;

				if (idArticulo.HasValue)
					CargarProveedores();
			}

			mnProveedor.SoloLectura = esSalida;
			mnProveedor.CampoBoton.Visible = esSalida;

			// When switching to Entrada, a counterpart that is not a supplier is cleared; when
			// switching to Salida it is kept.
			ClienteSeleccionado(icodcliProveedor, !esSalida);

			if (!esSalida)
			{
				// Removing before adding keeps each handler attached only once, however often the
				// type changes.
				mnProveedor.CampoCombo.SelectedIndexChanged -= mnProveedor_SelectedIndexChanged;
				mnProveedor.CampoCombo.SelectedIndexChanged += mnProveedor_SelectedIndexChanged;
			}
			else
			{
				mnProveedor.CampoBoton.Click -= SeleccionarProveedor;
				mnProveedor.CampoBoton.Click += SeleccionarProveedor;
			}
		}

		private void mnProveedor_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!inicializado || cargandoProveedores)
				return;

			var selectedValue = mnProveedor.CampoCombo.SelectedValue;

			// A null selection, such as index -1, leaves the previous icodcliProveedor unchanged.
			if (selectedValue != null)
				icodcliProveedor = Convert.ToInt32(selectedValue);			
		}

		private void mnUnidadesLeave(object sender, EventArgs e)
		{
			RecalcularImporte();

			// Subscribers get the new units, or 0 when the field is empty.
			CambioUnidades?.Invoke(Unidades);
		}

		private void mnPrecioUni_Leave(object sender, EventArgs e)
		{
			RecalcularImporte();
		}

		#endregion
	}
}
