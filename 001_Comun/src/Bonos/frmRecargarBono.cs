/*
 * Recharges one or several customer bonos of three kinds: sessions (TipoBono 0), money (1) and
 * time (2). Each constructor builds the right input box inside pnlRecarga, shows the form modally
 * and, only if the user accepts, saves the recharge before returning. When the company's
 * bcrearcuentabonoexc setting is on, a recharge first checks whether consumption has passed the
 * allowed excess. If it has, the bono is closed, a new numbered bono is opened, pending actions
 * move to it, and the excess is billed through a new payment forecast and line. The NumBono
 * counter is read at construction, advanced in memory for each new bono, and written back once
 * after all recharges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Comun.Bonos
{
	using static Modelo.Factorias.Servicios;
	public partial class frmRecargarBono : Form
	{				
		/// <summary>
		/// Instance name and company number, passed unchanged to every service call made by this
		/// form.
		/// </summary>
		string instancia;
		int numEmpresa;
		private config _config = null;
		/// <summary>
		/// Next bono number to assign, read from the "NumBono" counter and incremented each time an
		/// excess creates a new bono.
		/// </summary>
		int numbono;
		/// <summary>
		/// Excess tolerance taken from the "bonoporexcedido" counter and used as a percentage of
		/// the last recharge size; it stays 0 when bcrearcuentabonoexc is off.
		/// </summary>
		int valorLimite;
		
		/// <summary>
		/// Chooses between a plain recharge and the excess-checking path in guardarRecarga and in
		/// both constructors.
		/// </summary>
		private bool crearcuenta
		{ get { return Config.bcrearcuentabonoexc; } }
		
		/// <summary>
		/// Loaded lazily on first use and then cached, so every read during the form's life sees
		/// the same configuration.
		/// </summary>
		public config Config
		{
			get
			{
				if (_config == null)
					_config = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
				return _config;
			}
		}

		public frmRecargarBono(string instancia, int numEmpresa, bonos bono)
		{
			InitializeComponent();
			chkRecargaPredefinida.Visible = false;
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			numbono = 0;
			valorLimite = 0;
			configcontadores config = null;
			configcontadores config2 = null;
			// Reading this flag here and through crearcuenta after the dialog closes gives the
			// same answer because Config is cached, so config is set whenever it is written back
			// below.
			if (Config.bcrearcuentabonoexc) {
				config = ServicioConfigContadores.buscarConfigcontadores(this.instancia, this.numEmpresa, "NumBono");
				numbono = config.valor;
				config2 = ServicioConfigContadores.buscarConfigcontadores(this.instancia, this.numEmpresa, "bonoporexcedido");
				valorLimite = config2.valor;
			}
			
			// Sessions get a box with 0 decimals and money a box with 2, each preloaded with the
			// bono's default recharge amount; any other type gets no box, and obtenerValorRecarga
			// then returns empty.
			switch (bono.TipoBono) {
				case 0:
					CrearNumericTextBox(0, bono.unidadesRecarga);
					break;
				case 1:
					CrearNumericTextBox(2, bono.saldoRecarga);
					break;
				case 2:
					CrearTimeTextBox(bono.duracionRecarga);
					break;
			}
			pnlRecarga.Focus();
			// The form shows itself from the constructor, so the recharge is saved before the
			// caller's new expression finishes.
			if (ShowDialog() == DialogResult.OK) {
				string texto = obtenerValorRecarga();
				if (string.IsNullOrEmpty(texto))
					return;
				// For time bonos the text is already a whole number from timeToInt, so the same
				// decimal path serves all three types and goes straight to the amount branch of
				// guardarRecarga.
				decimal recarga = Convert.ToDecimal(texto);
				guardarRecarga(bono, recarga);
				// The counter is written back only after the recharge, so it holds the number
				// after any bono created by the excess path.
				if (crearcuenta) {
					config.valor = numbono;
					ServicioConfigContadores.actualizarConfigcontadores(this.instancia, this.numEmpresa, config);
				}
			}
		}

		/// <summary>
		/// Carga la pantalla para permitir la recarga de varios bonos.
		/// </summary>
		public frmRecargarBono(string instancia, int numEmpresa, Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono tipobono, List<int> listaIdBonos)
		{
			// Bulk mode shows the "predefined recharge" checkbox by default, and the brecargabono
			// display setting can hide it.
			InitializeComponent();
			chkRecargaPredefinida.Visible = true;
			numbono = 0;
			valorLimite = 0;
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			// Both counters are fetched unconditionally here but only copied into the fields when
			// bcrearcuentabonoexc is on.
			configcontadores configValorLimite = ServicioConfigContadores.buscarConfigcontadores(this.instancia, this.numEmpresa, "bonoporexcedido");
			configcontadores configNumBono = ServicioConfigContadores.buscarConfigcontadores(this.instancia, this.numEmpresa, "NumBono");
			ConfigVisualizacion configv = ServicioComun.buscarConfigVisualizacionPorNombreCampo(this.instancia, this.numEmpresa, "brecargabono");
			// No display setting found leaves the checkbox visible.
			if (configv != null)
				chkRecargaPredefinida.Visible = configv.valor;
			// With the flag off, numbono and valorLimite stay 0 and the excess path is never
			// taken.
			if (Config.bcrearcuentabonoexc) {
				numbono = configNumBono.valor;
				valorLimite = configValorLimite.valor;
			}
			switch (tipobono) {
				case Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono.SESIONES:
					CrearNumericTextBox(0);
					break;
				case Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono.MONETARIO:
					CrearNumericTextBox(2);
					break;
				case Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono.TIEMPO:
					CrearTimeTextBox();
					break;
			}

            pnlRecarga.Focus();
			// One amount typed in the dialog is applied to every id; ids whose bono is not found
			// are skipped.
			if (ShowDialog() == DialogResult.OK) {
				foreach (int id in listaIdBonos) {
					bonos bono = ServicioBonos.buscarBonoCliente(this.instancia, this.numEmpresa, id);
					if (bono != null) {
						// With the checkbox ticked each bono uses its own stored default recharge
						// for its type, and bonos whose default is zero or less get nothing.
						if (chkRecargaPredefinida.Checked) {
							switch(bono.TipoBono) {
                                case 2: //Tiempo
                                    if(bono.duracionRecarga>0)
                                        guardarRecarga(bono, bono.duracionRecarga);
                                    break;
                                case 0: //Sesiones
                                    if(bono.unidadesRecarga>0)
                                        guardarRecarga(bono, bono.unidadesRecarga);
                                    break;
                                case 1: //monetario
                                    if(bono.saldoRecarga>0.0M)
                                        guardarRecarga(bono, bono.saldoRecarga);
                                    break;
                            }
                            
						} else {
							// A null amount makes guardarRecarga read the value typed in the panel
							// for this bono's type.
							guardarRecarga(bono, null);
						}
					}
				}
				// Saved once after the loop, so numbers taken by several new bonos in one run are
				// all accounted for.
				if (crearcuenta) {
					configNumBono.valor = numbono;
					ServicioConfigContadores.actualizarConfigcontadores(this.instancia, this.numEmpresa, configNumBono);
				}
			}
		}
		
		/// <summary>
		/// The box is always named "txtRecargaNumerica" because guardarRecarga looks it up by that
		/// exact name; decimales sets how many decimal digits it accepts.
		/// </summary>
		private void CrearNumericTextBox(int decimales, decimal? valor=null)
		{
			Controles.NumericTextBox txtRecargaNumerica = new Controles.NumericTextBox();
			txtRecargaNumerica.MaxDigitosDecimales = decimales;
			txtRecargaNumerica.Name = "txtRecargaNumerica";
			txtRecargaNumerica.Parent = pnlRecarga;
			txtRecargaNumerica.Left = 0;
			txtRecargaNumerica.Top = 0;
			txtRecargaNumerica.Width = pnlRecarga.Width;
			txtRecargaNumerica.Visible = true;
			txtRecargaNumerica.TabIndex=0;
			// Only the single-bono constructor passes a value; in bulk mode the box starts empty.
			if(valor.HasValue)
				txtRecargaNumerica.DecimalValue = valor.Value;
			txtRecargaNumerica.Focus();
		}

		/// <summary>
		/// Same layout as the numeric box, named "txtRecargaTiempo" for the lookup in
		/// guardarRecarga; a preset value is shown through intToTime.
		/// </summary>
		private void CrearTimeTextBox(int? valor=null)
		{			
			Controles.TimeTextBox txtRecargaTiempo = new Controles.TimeTextBox();
			txtRecargaTiempo.Name = "txtRecargaTiempo";
			txtRecargaTiempo.Parent = pnlRecarga;
			txtRecargaTiempo.Left = 0;
			txtRecargaTiempo.Top = 0;
			txtRecargaTiempo.Width = pnlRecarga.Width;
			txtRecargaTiempo.Visible = true;
			txtRecargaTiempo.TabIndex=0;
			if(valor.HasValue)
				txtRecargaTiempo.Text = valor.Value.intToTime().ToString();
			txtRecargaTiempo.Focus();
		}

		/// <summary>
		/// Widens an integer default (sessions or time) to decimal so both kinds of default share
		/// the decimal overload; null stays null.
		/// </summary>
		private void guardarRecarga(bonos bono, int? recarga)
		{
			guardarRecarga(bono, recarga.HasValue ? Convert.ToDecimal(recarga.Value) : (decimal?)null);
		}
		
		/// <summary>
		/// Gets the amount either from recarga or, when it is null, from the panel box, then
		/// records it only if it is positive.
		/// </summary>
		private void guardarRecarga(bonos bono, decimal? recarga)
		{
			if (bono == null)
				return;
			
			if (bono.TipoBono == 0 || bono.TipoBono == 1) {
				int unidades = 0;
				decimal saldo = 0;
				// Sessions parse the text as a whole number and money as a decimal, so a typed
				// "2.5" fails only for session bonos.
				if (!recarga.HasValue) {
					Control[] controles = pnlRecarga.Controls.Find("txtRecargaNumerica", false);
					if (controles != null)
						if (!string.IsNullOrEmpty(controles[0].Text))
							if (bono.TipoBono == 0)
								unidades = Convert.ToInt32(controles[0].Text);
							else
								saldo = Convert.ToDecimal(controles[0].Text);
				}
				else {
					if (bono.TipoBono == 0)
						unidades = Convert.ToInt32(recarga);
					else
						saldo = Convert.ToDecimal(recarga);
				}
				
				// Each type goes either to the direct ServicioBonos recharge, passing the
				// brecargacreabono setting, or to its excess method when crearcuenta is on.
				if (bono.TipoBono == 0) {
					if (unidades > 0)
						if (!crearcuenta)
							ServicioBonos.recargarSesiones(instancia, numEmpresa, bono, unidades, Config.brecargacreabono);
						else
							crearRecargaExcecidaSesiones(bono, unidades);
				}
				else {
					if (saldo > 0)
						if (!crearcuenta)
							ServicioBonos.recargarSaldo(instancia, numEmpresa, bono, saldo, Config.brecargacreabono);
						else
							crearRecargaExcecidaMonetaria(bono, saldo);
				}
			}
			else {
				int tiempo = 0;
				// The time box supplies TotalSeconds; a null value counts as 0, so nothing is
				// recharged.
				if (!recarga.HasValue) {
					Control[] controles = pnlRecarga.Controls.Find("txtRecargaTiempo", false);
					if (controles != null) {
						int? valor = (controles[0] as Controles.TimeTextBox).TotalSeconds;
						tiempo = valor.HasValue ? valor.Value : 0;
					}
				}
				else
					tiempo = Convert.ToInt32(recarga);
				
				// Zero or negative time is ignored, just as for sessions and money.
				if (tiempo > 0)
					if (!crearcuenta)
						ServicioBonos.recargarTiempo(instancia, numEmpresa, bono, tiempo, Config.brecargacreabono);
					else
						crearRecargaExcecidaTiempo(bono, tiempo);
			}
		}
		
		/// <summary>
		/// Closes the bono and opens a new one when the balance plus the allowed excess no longer
		/// covers consumption; otherwise it just adds importe to the balance. The allowed excess is
		/// valorLimite percent of the last recharge, or of the current balance when no recharge
		/// exists.
		/// </summary>
		private void crearRecargaExcecidaMonetaria(bonos bono, decimal importe)
		{
			decimal porcentaje = valorLimite;
			int idultimarecarga = ServicioBonos.buscarIdUltimaRecarga(instancia, numEmpresa, bono);
			DataTable columnasBono = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, bono.id);
			int idbonoviejo = 0;
			decimal largamonetaria = 0;
			if (idultimarecarga > 0)
				largamonetaria = ServicioBonos.buscarUltimaRecargaMonetaria(instancia, numEmpresa, idultimarecarga);
			else
				largamonetaria = bono.saldo.Value;
			int importeconsumido = FactoriaConexionSqlServer.getNullableInt(columnasBono.Rows[0]["importeconsumido"]) ?? 0;
			// Example: saldo 100, porcentaje 10, last recharge 100 gives 100 + 10 = 110, so
			// consumption of 110 or more triggers the new bono.
			if (bono.saldo + (porcentaje / 100 * largamonetaria) <= importeconsumido) {
				string numBonViej = bono.NumBono.ToString();
				bono.estado = "Cerrado";
				ServicioBonos.actualizarBonos(instancia, numEmpresa, bono);
				int usuario = ServicioBonos.obtenerUsuarioBono(instancia, numEmpresa, bono.id);
				// The old balance and the amount consumed beyond the last recharge are captured
				// before the same object is rewritten as the new bono.
				decimal cantidad1 = bono.saldo.Value;
				decimal resto = importeconsumido - largamonetaria;
				idbonoviejo = bono.id;
				bono.estado = "Abierto";
				// The same entity object is reused: status, number, balance and start date are
				// replaced, and crearBonoCliente's returned id becomes its id.
				bono.NumBono = numbono;
				bono.saldo = importe;
				bono.FechaAlta = DateTime.Today;
				numbono++;
				// The user is read from the old id before the switch, then linked to the new bono.
				bono.id = ServicioBonos.crearBonoCliente(instancia, numEmpresa, bono);
				if (usuario > 0)
					ServicioBonos.altaUsuarioBono(instancia, numEmpresa, bono.id, usuario, null);
				//Actualizamos las actuaciones que había antes en la última recarga del bono que está por pasar a la siguiente recarga.
				actualizarActuacionesBonos(idbonoviejo, bono.id);
				
				// Excess price is the total price per unit of old balance times the excess; for
				// example total 50, old saldo 100 and resto 20 give 10.
				decimal precio = (bono.total.Value / cantidad1) * resto;
				crearCobroBonoExcedido(precio, bono.icodcliClientes, "Saldo excedido bono numero: " + numBonViej, usuario);
			} else {
				ServicioBonos.recargarSaldo(instancia, numEmpresa, bono, importe, Config.brecargacreabono);
			}
		}
		
		/// <summary>
		/// Time version of the excess check: compares the bono's duration plus valorLimite percent
		/// of the last time recharge (or of the duration) against time consumed.
		/// </summary>
		private void crearRecargaExcecidaTiempo(bonos bono, int tiempo)
		{
			decimal porcentaje = valorLimite;
			int idultimarecarga = ServicioBonos.buscarIdUltimaRecarga(instancia, numEmpresa, bono);
			DataTable columnasBono = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, bono.id);
			int idbonoviejo = 0;
			int largatiempo = 0;
			if (idultimarecarga > 0) {
				largatiempo = ServicioBonos.buscarUltimaRecargaTiempo(instancia, numEmpresa, idultimarecarga);
			} else
				largatiempo = bono.duracion.Value;
			int tiempoconsumido = FactoriaConexionSqlServer.getNullableInt(columnasBono.Rows[0]["tiempoconsumido"]) ?? 0;
			// A null duration makes the sum null, so the comparison is false and a plain time
			// recharge follows.
			if (bono.duracion + (porcentaje / 100 * largatiempo) <= tiempoconsumido) {
				string numBonViej = bono.NumBono.ToString();
				bono.estado = "Cerrado";
				ServicioBonos.actualizarBonos(instancia, numEmpresa, bono);
				int usuario = ServicioBonos.obtenerUsuarioBono(instancia, numEmpresa, bono.id);
				// The price divisor is the bono's default recharge duration when positive,
				// otherwise its duration or 0.
				int cantidad1 = bono.duracionRecarga > 0 ? bono.duracionRecarga.Value : bono.duracion ?? 0;
				int cantidad2 = tiempoconsumido - (bono.duracion ?? (0 - largatiempo)) ;
				idbonoviejo = bono.id;
				bono.estado = "Abierto";
				bono.NumBono = numbono;
				bono.duracion = tiempo;
				bono.duracionRecarga = tiempo;
				bono.FechaAlta = DateTime.Today;
				numbono++;
				bono.id = ServicioBonos.crearBonoCliente(instancia, numEmpresa, bono);
				if (usuario > 0)
					ServicioBonos.altaUsuarioBono(instancia, numEmpresa, bono.id, usuario, null);
				//Actualizamos las actuaciones que había antes en la última recarga del bono que está por pasar a la siguiente recarga.
				actualizarActuacionesBonos(idbonoviejo, bono.id);
				
				decimal precio = (bono.total.Value / cantidad1 ) * cantidad2;
				crearCobroBonoExcedido(precio, bono.icodcliClientes, "Tiempo excedido bono numero: " + numBonViej, usuario);
			} else {
				ServicioBonos.recargarTiempo(instancia, numEmpresa, bono, tiempo, Config.brecargacreabono);
			}
		}
		
		/// <summary>
		/// Sessions version: compares units plus valorLimite percent of the last session recharge
		/// (or of the units) against sessions consumed, per the view's sessionesconsumidas column.
		/// </summary>
		private void crearRecargaExcecidaSesiones(bonos bono, int unidades)
		{
			decimal porcentaje = valorLimite;
			int idultimarecarga = ServicioBonos.buscarIdUltimaRecarga(instancia, numEmpresa, bono);
			DataTable columnasBono = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, bono.id);
			int idbonoviejo = 0;
			int largaunidades = 0; //lo que ocupa de la recarga la larga
			if (idultimarecarga > 0)
				largaunidades = ServicioBonos.buscarUltimaRecargaSesiones(instancia, numEmpresa, idultimarecarga);
			else
				largaunidades = bono.unidades.Value;
			int sesionesconsumidas = FactoriaConexionSqlServer.getNullableInt(columnasBono.Rows[0]["sesionesconsumidas"]) ?? 0; //todo lo consumido sin el porcentaje
			// Example: unidades 10, porcentaje 20, last recharge 10 gives 10 + 2 = 12, so 12
			// consumed sessions close the bono.
			if (bono.unidades + (porcentaje / 100 * largaunidades) <= sesionesconsumidas) {
				string numBonViej = bono.NumBono.ToString();
				bono.estado = "Cerrado"; //cerramos el bono antiguo.
				ServicioBonos.actualizarBonos(instancia, numEmpresa, bono);
				int usuario = ServicioBonos.obtenerUsuarioBono(instancia, numEmpresa, bono.id);
				int cantidad1 = bono.unidades.Value; //cantidad total del bono que se cierra porque se le han cargado más unidades.
				// Continuing the example, 12 consumed minus 10 from the last recharge bills 2
				// sessions.
				int cantidad2 = sesionesconsumidas - largaunidades; //lo consumido en este bono act de más. Es el importe que se saca.
				idbonoviejo = bono.id;
				bono.estado = "Abierto"; //abrimos el bono nuevo
				bono.NumBono = numbono;
				bono.unidades = unidades;
				bono.FechaAlta = DateTime.Today;
				numbono++;
				bono.id = ServicioBonos.crearBonoCliente(instancia, numEmpresa, bono);
				if (usuario > 0)
					ServicioBonos.altaUsuarioBono(instancia, numEmpresa, bono.id, usuario, null);
				//Actualizamos las actuaciones que había antes en la última recarga del bono que está por pasar a la siguiente recarga.
				actualizarActuacionesBonos(idbonoviejo, bono.id);
				
				// With total 50 and 10 units, each session costs 5, so 2 excess sessions are
				// billed at 10.
				decimal precio = (bono.total.Value / cantidad1) * cantidad2;
				crearCobroBonoExcedido(precio, bono.icodcliClientes, "Sesiones excedidas bono número: " + numBonViej, usuario);
			} else {
				ServicioBonos.recargarSesiones(instancia, numEmpresa, bono, unidades, Config.brecargacreabono);
			}
		}
		
		/// <summary>
		/// Moves the old bono's pending actions to the new bono so later sessions draw from the new
		/// one.
		/// </summary>
		private void actualizarActuacionesBonos(int bonoantiguo, int nuevoBono)
		{
			List<segcli> actuaciones = new List<segcli>();
			actuaciones = ServicioHistorial.obtenerActuacionesBonos(instancia, numEmpresa, bonoantiguo);
			if (actuaciones != null) {
				foreach (segcli act in actuaciones) {
					// Only actions with acturealizada 0 are moved; completed ones stay on the
					// closed bono, and each is saved with its own date.
					if (act.acturealizada == 0) {
						act.idbono = nuevoBono;
						ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, act, act.dfechaact); //Actualizamos las actuaciones solo
					}
				}
			}
		}
		
		/// <summary>
		/// Bills the excess by creating a payment forecast for the customer and one line carrying
		/// precio.
		/// </summary>
		private void crearCobroBonoExcedido(decimal precio, int icodcli, string texto, int subusu)
		{
			string formaCobroDefecto = "";
			//obtenemos la forma de cobro por defecto
			List<string> listaValores = ServicioComun.obtenerComboValores(instancia, numEmpresa, "formacobro", "formacobrodefecto");
			// The first configured value is taken as the default payment method; an empty or
			// missing value falls back to "Contado".
			if (listaValores != null) {
				formaCobroDefecto=listaValores[0];
			}
			//Si no hemos obtenido forma de cobro por defecto
			if (string.IsNullOrEmpty(formaCobroDefecto)) {
				formaCobroDefecto="Contado";
			}
			bool calculoporbi = false;
			ConfigVisualizacion calculo=ServicioComun.buscarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, "bcalculoexcesobonoporbi");
			// When bcalculoexcesobonoporbi is on, precio is taken as the taxable base instead of
			// the gross total.
			calculoporbi = calculo != null && calculo.valor;
			
			// The customer's own payment method, if set, overrides the default inside
			// crearPrevision; a null account means the customer's bank or cash account is used.
			prevcobros previsionCobro = crearPrevision(instancia, numEmpresa, icodcli, formaCobroDefecto, texto, subusu, null, DateTime.Today);
			if (previsionCobro != null) {
				clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
				crearLineaCobro(instancia, numEmpresa, previsionCobro, cliente, precio, calculoporbi);
			}
		}
		
		/// <summary>
		/// Returns the panel value as text, or empty when there is no box, the first control is of
		/// another type, or reading it throws.
		/// </summary>
		private string obtenerValorRecarga()
		{
			try {
				if (pnlRecarga.Controls.Count > 0) {
					if (pnlRecarga.Controls[0] is Controles.NumericTextBox) {
						return (pnlRecarga.Controls[0] as Controles.NumericTextBox).Text;
					}else if (pnlRecarga.Controls[0] is Controles.TimeTextBox) {
						// Time is turned into a whole number by timeToInt, so the caller can parse
						// every type as a decimal.
						return (pnlRecarga.Controls[0] as Controles.TimeTextBox).Text.timeToInt(true).ToString();
					} else {
						return string.Empty;
					}
				} else {
					return string.Empty;
				}
			} catch (Exception ex) {
				// The error is shown and logged, and the empty result makes the single-bono
				// constructor return without saving.
				MessageBox.Show("Ha ocurrido un error al obtener los valores de la recarga.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				LogManager.RecordMessage("Error al obtener los valores de la recarga de un bono: " + ex.Message, LogManager.MessageType.ERROR);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Ticking the checkbox disables the input box, because default amounts are used instead of
		/// the typed one.
		/// </summary>
		void chkRecargaPredefinida_CheckedChanged(object sender, EventArgs e)
		{
			pnlRecarga.Enabled = !chkRecargaPredefinida.Checked;
		}
		
        /// <summary>
        /// Builds the excess line from the customer's VAT and withholding accounts, inserts it, and
        /// then adds its total to the forecast. Rates come from the latest fiscal year available
        /// for the current year.
        /// </summary>
        private lineprevcobros crearLineaCobro(
			string instancia, int numEmpresa, prevcobros prevision, clientes cliente, decimal precio, bool porBI) {
            // Constantes BBDD
            var PORCENTAJE_SUPLIDO = 100;

            int year = ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            DataTable tiposIVA = ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, year, Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.TiposIVA.REPERCUTIDO);
            DataTable tiposIRPF = ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, year, "");
            string ctaIVA = cliente.ctaiva;
            decimal? porRecargo = 0m;
            decimal? porIVA = 0m;
            decimal? baseImp = 0m;
            // No matching VAT row leaves both VAT and surcharge rates at 0.
            decimal[] net = buscarIva(instancia, numEmpresa, ctaIVA);
            if (net != null) {
                porIVA = net[0];
                porRecargo = net[1];
            }
            //Primero comprobamos si existe irpf en la cuenta
            string ctaIRPF = cliente.ctairpf;
			// An account with no withholding row gives a rate of 0.
			decimal? porIRPF = buscarIrpf(instancia, numEmpresa, tiposIRPF, cliente.ctairpf);

            // Creamos la línea de cobro
            lineprevcobros linea = new lineprevcobros();
            linea.idprevcobros = prevision.id;
            linea.tipo = "HONORARIO";
			linea.bhonoarticulo = 0;

            //La fecha de la línea es la misma que la de la previsión
            linea.fecha = prevision.fecha;
            //El usuario de la línea es el mismo que el de la previsión
            linea.codsubusu = prevision.codsubusu.Value;
            //La cta de ingreso de la previsión es la del cliente
            linea.ctaingreso = cliente.ctaventas;
            //El concepto de la previsión es el mismo que el de la línea
            linea.concepto = prevision.concepto;

            linea.iyear = 0;
            linea.origen = "cli";
            linea.yearfact = year;
            linea.unidades = 1;

            //Calculamos la base imponible a partir del total
            baseImp = porBI ? precio : ServicioFacturacion.ObtenerBaseImpPorTotales(precio, (decimal)(porIVA + porRecargo), (decimal)porIRPF);
            // When porBI is false, baseImp comes from ObtenerBaseImpPorTotales applied to precio
            // with the combined VAT, surcharge and withholding rates.
            linea.ctaiva = ctaIVA;
            linea.ctairpf = ctaIRPF;
            linea.porirpf = porIRPF;
            linea.porrecargo = porRecargo;
            linea.poriva = porIVA;
            linea.inumexp = cliente.icodcli;

            // Example with porBI: base 100, VAT 21, surcharge 0, withholding 15 gives iva 21, irpf
            // 15 and total 100 + 21 - 15 = 106.
            if (baseImp != null) {
                //Calculamos el iva y el irpf
                linea.iva = ((linea.poriva + linea.porrecargo) * baseImp / PORCENTAJE_SUPLIDO).redondearEuros();
                linea.irpf =  (baseImp * linea.porirpf / PORCENTAJE_SUPLIDO).redondearEuros();
                //Si la comprobación no era por base imponible
                //Calculamos la base imponible a partir del importe y del irpf
                linea.baseimp = porBI ? baseImp.redondearEuros() : (precio - linea.iva + linea.irpf).redondearEuros();
                // Without porBI the base is recomputed as precio minus iva plus irpf, so the line
                // total comes back to precio after rounding.
                linea.fpreciounitario = linea.baseimp;
                //Calculamos el total de la línea a partir del importe y del iva
                linea.total = (linea.baseimp + linea.iva - linea.irpf).redondearEuros();
            }

            // The line is inserted before the forecast totals are updated, so the update includes
            // this line.
            int creada = ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, linea);

            // The forecast was created with zero totals, so after this call they match this single
            // line.
            ActualizarPrevisionCobro(instancia, numEmpresa, prevision, linea);

            return linea;
		}
		
        /// <summary>
        /// Modifica los valores de la previsión,añadiendo los datos
        /// de la línea creada. Suma: baseimp,fpreciounitario y total.
        /// Luego actualiza la previsión.
        /// </summary>
        private static void ActualizarPrevisionCobro(string instancia, int numEmpresa, prevcobros p, lineprevcobros l) {
            //Actualizamos el importe de la previsión de un determinado cliente

            p.ctaiva = l.ctaiva;
            // The line's total is added to the forecast's base, unit price and total alike.
            p.baseimp = (p.baseimp + l.total).redondearEuros();
            p.fpreciounitario = (p.fpreciounitario + l.total).redondearEuros();
            p.total = (p.total + l.total).redondearEuros();

            //Actualizamos la previsión del contador
            FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(instancia, numEmpresa, p);
        }
		 /// <summary>
        /// Crea una prevision de cobro con los datos especificados.
        /// </summary>
        /// <param name="formaCobro">La forma de cobro a insertar</param>
        /// <param name="concepto">El concepto de la prevision</param>
        /// <returns>Un objeto prevcobros, con los datos especificados</returns>
        private static prevcobros crearPrevision(
			string instancia, int numEmpresa, int icodcli, string formaCobro, string concepto, int usuario, string cuenta, DateTime fecha) {
            //Creamos la prevision
            prevcobros prevision = new prevcobros();
			// The customer is looked up again here and its accounts, name and payment method are
			// copied; ctaingreso is set only if the customer was found.
			clientes cliente=ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

            //Rellenamos los datos generales de la previsión
            if (cliente != null) {
                prevision.ctaingreso = cliente.ctaventas;
            }
			// An empty or null cuenta falls back to the customer's bank or cash account, which is
			// also used as the collected account.
			prevision.ctacajban = string.IsNullOrEmpty(cuenta) ? cliente.ctabancocaja : cuenta;
			prevision.ctacobrado = prevision.ctacajban;
			prevision.ctacliente = cliente.cuencont;
			prevision.inumexp = cliente.icodcli;
			prevision.iyear = 0;
			prevision.origen = "cli";
			prevision.nombrecli = cliente.snombrecli;
			prevision.cobrado = 0;
			prevision.periodica = 0;
			// Amounts start at zero and are filled later by ActualizarPrevisionCobro when the line
			// is added.
			prevision.baseimp = 0;
			prevision.fpreciounitario = 0;
			prevision.facturar = 1;
			prevision.bproformarel = 0;
            prevision.unidades = 1;

			prevision.fecha = fecha.Date;
			prevision.fechaingreso = fecha.Date;
			// The concept is cut to 100 characters by truncar.
			prevision.concepto = concepto.truncar(100);
			// The customer's own payment method wins over the one passed in.
			if (!string.IsNullOrEmpty(cliente.formapago))
				prevision.formapago = cliente.formapago;
			else
				prevision.formapago = formaCobro;
			prevision.codsubusu = usuario;
            prevision.total = 0;
			

            // The forecast is returned after insertion; crearLineaCobro reads its id, date, user
            // and concept.
            ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevision,false);

			return prevision;
        }
		
		 /// <summary>
		 /// Uses the latest fiscal year available for the current calendar year before looking up
		 /// the rates.
		 /// </summary>
		 private static decimal[] buscarIva(
			string instancia, int numEmpresa, string ctaiva) {
			//obtenemos el ejercicio
			int ejercicio=ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
			return buscarIva(instancia, numEmpresa, ejercicio, ctaiva);
		}
		
		private static decimal[] buscarIva(
			string instancia, int numEmpresa, int ejercicio, string ctaiva) {
			decimal[] net = null;
			DataTable tiposIVA = ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio, Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.TiposIVA.REPERCUTIDO);
			// Finds the output VAT row whose numcta matches the account; only the first match is
			// used.
			DataRow[] filaIVA = tiposIVA.Select("numcta = '" + ctaiva + "'");
			if (filaIVA.Length != 0) {
				net = new decimal[2];
				net[0] = Convert.ToDecimal(filaIVA[0]["iva"]);
				// The surcharge rate recequ counts only when the row's recargo flag is true,
				// otherwise it is 0.
				if (Convert.ToBoolean(filaIVA[0]["recargo"])) {
					net[1] = Convert.ToDecimal(filaIVA[0]["recequ"]);
				} else {
					net[1] = 0;
				}
			}
			return net;
		}
		
		 /// <summary>
		 /// Convenience overload that loads the withholding table for the latest available year.
		 /// </summary>
		 private static decimal buscarIrpf(
			string instancia, int numEmpresa, string ctairpf) {
			//obtenemos el ejercicio
			int ejercicio=ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
			DataTable tiposIRPF = ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, "");
			return buscarIrpf(instancia, numEmpresa, tiposIRPF, ctairpf);
		}
		
		 private static decimal buscarIrpf(
			string instancia, int numEmpresa, DataTable tabla, string ctairpf) {
			// Returns the first matching row's irpf rate, or 0 when the account has none.
			DataRow[] filaIRPF = tabla.Select("numcta = '" + ctairpf + "'");
			if (filaIRPF.Length == 0)
				return 0;
			else
				//Si la cuenta de irpf tiene valor asociado,
				//asociarselo a la línea
				return Convert.ToDecimal(filaIRPF[0]["irpf"]);
		}
	}
}
