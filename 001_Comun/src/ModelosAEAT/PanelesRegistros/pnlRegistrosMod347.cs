/*
 * Lets the user page through sheets of four receiver records, showing one sheet at a time in four
 * pnlDeclarante347 panels. listaBloques holds every sheet and bloqueActual picks the one shown.
 * Before moving to another sheet or saving, the panels are written back into the current block;
 * after a move, they are refilled from the new block. CargarDatos must run before any other public
 * method, because listaBloques is null until then. Summary totals are summed across all sheets,
 * while the sheet total box follows edits through the panels' ImporteCambiado events.
 */
using Modelo.Servicios.ServicioModelosEAT;
using Comun.ModelosAEAT.Paneles;
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.PanelesRegistros
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlRegistrosMod347 : UserControl, IpanelRegistros
	{
		public delegate void CambioHojaSeleccionada(int hojaActual, int totalHojas);

		#region Variables

		/// <summary>
		/// Used as the filter amount when a new model's records are computed from invoicing; it is
		/// converted from double to decimal there.
		/// </summary>
		public const double IMPORTE347 = 3005.06;  //IMPORTE A PARTIR DEL CUAL HAY QUE DECLARAR OPERACIONES

		private List<BloqueRegistros347> listaBloques;
		private int bloqueActual = 0;
		private IpanelModelo pnlCamposResumen = null;
		private ContextoUsu contextousu = null;

		private decimal importeacumulado = 0;
		#endregion

		#region Propiedades
		private BloqueRegistros347 BloqueActual { get { return listaBloques[bloqueActual]; } }

		#endregion

		#region Eventos
		public event CambioHojaSeleccionada HojaSeleccionada;
		#endregion

		#region Constructor

		public pnlRegistrosMod347(ContextoUsu contextousu, IpanelModelo pnlCamposResumen)
		{
			this.contextousu = contextousu;
			this.pnlCamposResumen = pnlCamposResumen;
			InitializeComponent();
			Inicializar();
		}
		#endregion

		#region Métodos públicos
		public void CargarDatos(ContextoUsu contexto, int ejercicio, modelosEAT modelo, bool esAlta)
		{
			if (esAlta)
            {
				// This runs only when bcontapgc is null or zero; otherwise listaBloques keeps its
				// previous contents, which on a first load is null and becomes one empty sheet
				// below.
				if ((modelo.bcontapgc ?? 0) == 0)  //Cálculo únicamente no contabilidad PGC
				{
					var filtro = Modelo.Servicios.ServicioModelosEAT.filtroModeloEAT.FromModeloEAT(modelo, ejercicio);
					filtro.Importe = Convert.ToDecimal(IMPORTE347);
					var modelo347 = Modelo.Factorias.Servicios.ServicioModeloEAT.ObtenerDatosModelo347Facturacion(contexto, filtro);
					modelo.numreceptores = modelo347.numreceptores;
					modelo.importeanual = modelo347.importeanual;
					listaBloques = modelo347.Bloques347;
				}
			}
            else
            {
				listaBloques = Modelo.Factorias.Servicios.ServicioModeloEAT.CargarRegistrosModelo347(contexto, modelo.id);
			}

			// At least one block must exist so that BloqueActual, which indexes the list directly,
			// never fails on an empty result.
			if (listaBloques == null) listaBloques = new List<BloqueRegistros347>();
			if (listaBloques.Count == 0) listaBloques.Add(new BloqueRegistros347());

			bloqueActual = 0;
			CargarBloqueRegistros();
		}

		public void GuardarDatos(ContextoUsu contexto, modelosEAT modelo, bool esAlta)
		{
			// The visible panels are flushed into the current block first, or edits on the shown
			// sheet would be lost; nothing is stored when modelo.id is zero or less.
			GuardarBloqueRegistro();
			if (modelo.id > 0) Modelo.Factorias.Servicios.ServicioModeloEAT.crearRegistrosModelo347(contexto, modelo.id, listaBloques, esAlta);
		}

		#region Alta y Baja hoja, Hoja Siguiente y anterior
		/// <summary>
		/// The new sheet is appended at the end and the current sheet stays on screen; only the
		/// counter, the event and the sheet total are refreshed.
		/// </summary>
		public void AltaHoja()
		{
			BloqueRegistros347 nuevaHoja = new BloqueRegistros347();
			listaBloques.Add(nuevaHoja);
			
			ActualizarSeleccionHoja();
		}

		/// <summary>
		/// The current sheet is discarded without reading its panels. For example, removing sheet 3
		/// of 3 leaves bloqueActual 2 with a count of 2, so it moves to 1, the new last sheet.
		/// </summary>
		public void BajaHoja()
		{
			listaBloques.RemoveAt(bloqueActual);
			if (listaBloques.Count == 0) listaBloques.Add(new BloqueRegistros347());
			if (bloqueActual >= listaBloques.Count) bloqueActual = listaBloques.Count - 1;
			CargarBloqueRegistros();
		}

		public void HojaSiguiente()
		{
			if (bloqueActual < listaBloques.Count - 1)
			{
				GuardarBloqueRegistro();
				bloqueActual++;
				CargarBloqueRegistros();
			}
		}

		public void HojaAnterior()
		{
			if (bloqueActual > 0)
			{
				GuardarBloqueRegistro();
				bloqueActual--;
				CargarBloqueRegistros();
			}
		}
		#endregion

		public void BloquearDesbloquearControles(bool bloquear)
		{
		}

		/// <summary>
		/// Each block contributes exactly four records. An annual amount counts whenever it is
		/// nonzero, negatives included, while the property amount counts only when it is positive.
		/// </summary>
		public void CalcularDatosResumenModelo(modelosEAT modelo)
		{
			int totalReceptores = 0;
			int totalReceptoresInm = 0;
			decimal importeTotalAnual = 0;
			decimal importeTotalInm = 0;

			GuardarBloqueRegistro();

			foreach(var b in listaBloques)
			{
				List<registrosm347> listaRegistros = new List<registrosm347>();
				listaRegistros.Add(b.Registro1);
				listaRegistros.Add(b.Registro2);
				listaRegistros.Add(b.Registro3);
				listaRegistros.Add(b.Registro4);
				foreach (var r in listaRegistros)
				{
					if (r.IMPORTEANUAL != 0)
						{
						totalReceptores++;
						importeTotalAnual += r.IMPORTEANUAL;
					}

					if (r.IMPORTEinmANUAL > 0)
					{
						totalReceptoresInm++;
						importeTotalInm += r.IMPORTEinmANUAL;
					}
				}
			}

			modelo.numreceptores = totalReceptores;
			modelo.importeanual = importeTotalAnual;
			modelo.numreceptoresinm = totalReceptoresInm;
			modelo.importeanualinm = importeTotalInm;
			
			pnlCamposResumen.CargarDatos(contextousu, Modelo.Servicios.ServicioModelosEAT.ServicioModeloEAT.TipoModelosEAT.M347, modelo);
		}
		#endregion

		#region Métodos privados

		private void Inicializar()
		{
			pnlDeclarante1.Numero = 1;
			pnlDeclarante2.Numero = 2;
			pnlDeclarante3.Numero = 3;
			pnlDeclarante4.Numero = 4;

			MNCampo.SetConfiguracionEtiqueta(mnNifDeclarante, label3);
			MNCampo.SetConfiguracionEtiqueta(mnEjercicio, label3);
			MNCampo.SetConfiguracionEtiqueta(mnHoja, label3);
			MNCampo.SetConfiguracionEtiqueta(mnImporte, label3);
			mnImporte.Visible = false;

			pnlDeclarante1.ImporteCambiado += (sender, importe, importeinicial) => { ImporteAcumuladoCambiado(importe, importeinicial); };
			pnlDeclarante2.ImporteCambiado += (sender, importe, importeinicial) => { ImporteAcumuladoCambiado(importe, importeinicial); };
			pnlDeclarante3.ImporteCambiado += (sender, importe, importeinicial) => { ImporteAcumuladoCambiado(importe, importeinicial); };
			pnlDeclarante4.ImporteCambiado += (sender, importe, importeinicial) => { ImporteAcumuladoCambiado(importe, importeinicial); };
		}

		/// <summary>
		/// Copies the four panels' records into the block at bloqueActual, so it must run before
		/// bloqueActual changes.
		/// </summary>
		private void GuardarBloqueRegistro() { BloqueActual.ActualizarBloque(pnlDeclarante1.Registro347, pnlDeclarante2.Registro347, pnlDeclarante3.Registro347, pnlDeclarante4.Registro347); }
		private void CargarBloqueRegistros()
		{
			// Numbering continues across sheets: on sheet index 2, the panels show 9 to 12.
			pnlDeclarante1.Numero = 1 + (4 * bloqueActual);
			pnlDeclarante2.Numero = 2 + (4 * bloqueActual);
			pnlDeclarante3.Numero = 3 + (4 * bloqueActual);
			pnlDeclarante4.Numero = 4 + (4 * bloqueActual);

			BloqueRegistros347 bloque = BloqueActual;
			pnlDeclarante1.CargarDatos(bloque.Registro1);
			pnlDeclarante2.CargarDatos(bloque.Registro2);
			pnlDeclarante3.CargarDatos(bloque.Registro3);
			pnlDeclarante4.CargarDatos(bloque.Registro4);

			ActualizarSeleccionHoja();
		}

		private void ActualizarSeleccionHoja()
		{
			// For index 1 of 5 blocks this shows "2/5", while the event receives the zero-based
			// index 1.
			mnHoja.Valor = $"{bloqueActual + 1}/{listaBloques.Count}";
			HojaSeleccionada?.Invoke(bloqueActual, listaBloques.Count);

			//Mostrar acumulado de hoja
			importeacumulado = ImporteAcumulado();
			mnImporteOp.Valor = importeacumulado;
		}
		#region Importe

		/// <summary>
		/// Returns 0 when bloqueActual is past the end of the list.
		/// </summary>
		private decimal ImporteAcumulado()
		{
			decimal importe = 0;
			if (bloqueActual <= listaBloques.Count - 1)
			{
				BloqueRegistros347 bloqueRegistros = listaBloques[bloqueActual];
				importe = bloqueRegistros.TOTALIMPORTEHOJA;
			}
			return importe;
		}

		private void ImporteAcumuladoCambiado(decimal importe, decimal importeinicial)
		{
			// Adjusts the running total by the difference. For example, a total of 5000 with one
			// panel going from 1000 to 1500 gives 5500. Loading a sheet resets the total from
			// TOTALIMPORTEHOJA.
			importeacumulado = importeacumulado - importeinicial + importe;
			mnImporteOp.Valor = importeacumulado;
		}
		#endregion
		#endregion
	}
}
