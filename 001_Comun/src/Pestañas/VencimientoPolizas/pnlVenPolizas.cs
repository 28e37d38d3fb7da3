/*
 * Shows the policy expiries of one client in a grid, with editing through frmEditarVencimiento,
 * deletion through ServicioClientes and an attachments column. Inicializar copies the context,
 * instance, company number and client code into the inherited fields, then builds the grid from
 * CrearColumnas, which already needs _instancia for its labels. CargarDatos loads the client's
 * expiries by _codigo. Altas and ModificarElemento open the edit form for the same client and
 * reload the grid only when it returns OK. GestionarAdjuntos combines the client code with the
 * selected row's key from PrimaryKeys to open that expiry's attachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo;
using Modelo.Clases;
using Modelo.Configuracion;
using Modelo.Factorias;
using Modelo.Contexto;
using Modelo.Servicios;
using PlantillasPDF;
using Controles.Grid;
using Comun.Auxiliar;
using Comun.Seleccion;
using Comun.Pestañas.VencimientosPolizas;
using Controles.IxraLix;
using Controles;

namespace Comun.Pestañas.VencimientoPolizas
{
	using static Modelo.Factorias.Servicios;
	public class pnlVenPolizas : MNElementList
	{
		private System.ComponentModel.IContainer components = null;

		public pnlVenPolizas()
		{
			InitializeComponent();
		}

		/// <summary>
		/// icodcli is a client code; it is stored in _codigo and used both to load the list and to
		/// create the edit and attachment forms.
		/// </summary>
		public void Inicializar(ContextoUsu contexto, int icodcli)
		{
			bco = contexto;
			// _instancia has to be set before the CrearRejilla call below, since CrearColumnas
			// reads it for the user column header.
			_instancia = ((Modelo.Contexto.ContextoCom)contexto).instancia;
			_numEmpresa = contexto.numEmpresa;
			_codigo = icodcli;

			this.PK_UNO = "id";

			this.CrearRejilla(this.CrearColumnas(), "Comun\\VencimientosPolizas",
				"Nombre", true);
		}
		private List<Controles.Grid.IColumnaGrid> CrearColumnas()
		{
			List<Controles.Grid.IColumnaGrid> cols = new List<Controles.Grid.IColumnaGrid>();
			cols.Add(new Controles.Grid.ColumnaGridTexto("", "id", 5, false));
			cols.Add(new Controles.Grid.ColumnaGridFecha("Fecha Alarma", "fechacontacto"));
			cols.Add(new Controles.Grid.ColumnaGridFecha("Fecha Vencimiento", "fechavencimiento"));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Descripción Vencimiento", "descripcion", 75));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Ramo", "grupo", 50));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Estado", "estado", 50));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Nº Póliza", "numpoliza", 50));
			// The user column header comes from EtiquetasIni for this instance, the same label
			// Filtros uses for its nombre filter. The free fields below take their headers from
			// AppContext.AppContext.EtiquetasIni instead.
			cols.Add(new Controles.Grid.ColumnaGridTexto(Modelo.Configuracion.EtiquetasIni.GetInstance(_instancia).cliUsuario, "nombre", 50));
			cols.Add(new Controles.Grid.ColumnaGridFecha("Fecha Efecto", "fechaefecto", false));
			cols.Add(new Controles.Grid.ColumnaGridFecha("Fecha Contrato", "fechacontrato", false));
			cols.Add(new Controles.Grid.ColumnaGridFecha("Fecha Anulación", "fechaanulacion", false));
			cols.Add(new Controles.Grid.ColumnaGridCheckBox("Contrato realizado", "realizado",110, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Prima", "prima", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Importe", "importe", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Forma de Cobro", "formapago", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Duración", "duracion", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Compañía", "company", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Agente", "agente", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipo", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Póliza(en prospección / en cartera)", "poliza", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Tipo Póliza", "tipopoliza", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Situación Póliza", "situacionpoliza", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Nº Anulación", "numanulacion", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto("Motivo Anulación", "motivoanulacion", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampo1, "campo1", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampo2, "campo2", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampo3, "campo3", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampo4, "campo4", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampoFecha1, "campofecha1", 50, false));
			cols.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.VenCampoFecha2, "campofecha2", 50, false));

			// Image column keyed by COL_ADJUNTOS, paired with VerAdjuntos being set in
			// InitializeComponent and with the GestionarAdjuntos override.
			cols.Add(new Controles.Grid.ColumnaGridImagen("Adj.", COL_ADJUNTOS, 35, true, null));
			
			return cols;
		}

		protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno = true)
		{
			frmSeleccionarAdjunto frm;
			// Apart from the client code, the only key passed is the selected expiry from
			// PrimaryKeys; the other arguments are -1 or null. Convert.ToInt32 throws if that key
			// value cannot be converted to an int.
			frm = new frmSeleccionarAdjunto(bco, frmSeleccionarAdjunto.Tipo.AdjuntosCliVencimientos, _codigo, -1, null,
				-1, -1, -1, -1, -1, null,
				Convert.ToInt32(PrimaryKeys[this.PK_UNO]), fAbrirAdjuntoSiSoloUno);
			frm.ShowDialog();			
		}

		protected override System.Data.DataTable CargarDatos()
		{
			return ServicioClientes.obtenerVencimientosCliente(this._instancia, this._numEmpresa, _codigo);
		}

		#region implementar practicamente a pelo, menos permisos de ficheros



		protected override void Altas()
		{
			// The form gets the client code, and after OK its idVencimiento holds the id that is
			// stored in PrimaryKeys before the reload.
			var tabla = new frmEditarVencimiento(_codigo);
            if (tabla.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                PrimaryKeys[this.PK_UNO] = tabla.idVencimiento;
                this.CargarTabla(true);
            }
		}

		protected override void EliminarElemento()
		{
			// Deletes by the row's id alone, without _codigo; -1 is the fallback given to
			// getElementoGrid.
			ServicioClientes.eliminarVencimiento(this._instancia, this._numEmpresa, this.getElementoGrid<int>("id", -1));
		}

		protected override void ModificarElemento()
		{
			var tabla = new frmEditarVencimiento(_codigo);
			// Unlike Altas, idVencimiento is set from the selected row's id before the form is
			// shown.
			tabla.idVencimiento = this.getElementoGrid<int>("id", -1);
            if (tabla.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.CargarTabla(true);
            }
		}

		#endregion

		#region filtros
		protected override List<FiltroDataTable> Filtros()
		{
			List<FiltroDataTable> filtros = new List<FiltroDataTable>();
			filtros.Add(new FiltroDataTable("Descripción Vencimiento", "descripcion"));
			filtros.Add(new FiltroDataTable("Ramo", "grupo"));
			filtros.Add(new FiltroDataTable("Estado", "estado"));
			filtros.Add(new FiltroDataTable("Nº Póliza", "numpoliza"));
			filtros.Add(new FiltroDataTable(Modelo.Configuracion.EtiquetasIni.GetInstance(_instancia).cliUsuario, "nombre"));

			return filtros;
		}
		protected override List<FiltroDataTable> FiltrosFecha()
		{
			List<FiltroDataTable> filtrosFecha = new List<FiltroDataTable>();
			// Two date filters, on the alarm date and the expiry date, the same fields as the
			// first two date columns of the grid.
			filtrosFecha.Add(new FiltroDataTable("Fecha Alarma", "fechacontacto"));
			filtrosFecha.Add(new FiltroDataTable("Fecha Vencimiento", "fechavencimiento"));

			return filtrosFecha;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// components is disposed only on the disposing path; the base class is disposed either
		/// way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this sets MostrarFiltros to BotonFiltrar and turns VerAdjuntos on; the
		/// 921 by 150 size and the 6 by 13 font scaling are the designer's base values.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// pnlVenPolizas
			// 
			MostrarFiltros = EMostrarFiltros.BotonFiltrar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "pnlVenPolizas";
			this.Size = new System.Drawing.Size(921, 150);
			VerAdjuntos = true;
			this.ResumeLayout(false);

		}
		#endregion


	}
}
