/*
 * Shows, as a grid, the insured parties linked to one policy expiry and lets the user link more,
 * unlink one or edit one. Inicializar stores the context, instance, company number and expiry id
 * into the inherited fields bco, _instancia, _numEmpresa and _codigo, then builds the grid from
 * CrearColumnas. CargarDatos, Altas, EliminarElemento and ModificarElemento all read those fields,
 * so Inicializar has to run before any of them. Each change goes through ServicioClientes with the
 * same instance, company and expiry id, and the grid is reloaded with CargarTabla(true) after a
 * dialog returns OK.
 */
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Servicios;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Comun.Seleccion;
using Comun.Pestañas;
using System.Collections.Generic;
using Comun.Juridico;

namespace Comun.Pestañas.Asegurados
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaAsegurados : MNElementList
    {
        private System.ComponentModel.IContainer components = null;

        public pnlPestañaAsegurados()
        {
            InitializeComponent();
        }

        /// <summary>
        /// id_vencimiento is kept in _codigo and scopes every later load, insert and delete to that
        /// expiry.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int id_vencimiento, string claveReg)
        {
            bco = contexto;
            // The cast needs the context to be a ContextoCom, or it throws InvalidCastException.
            // _instancia must be set here, before CrearRejilla, because CrearColumnas reads it for
            // the free-field labels.
            _instancia = ((Modelo.Contexto.ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;

            _codigo = id_vencimiento;
            this.PK_UNO = "id";

            // The verbatim string keeps the backslashes literal, so a claveReg of X gives
            // Comun\X\aseguradoras as the second argument.
            this.CrearRejilla(CrearColumnas(), $@"Comun\{claveReg}\aseguradoras",
                "Nombre", true);
        }
        private List<Controles.Grid.IColumnaGrid> CrearColumnas()
        {
            List<Controles.Grid.IColumnaGrid> cols = new List<Controles.Grid.IColumnaGrid>();
			// The id column is the one PK_UNO names and the one getElementoGrid reads when
			// deleting and editing.
			cols.Add(new ColumnaGridTexto("", "id", 5, false));
			cols.Add(new ColumnaGridTexto("Nombre", "nombre", 75));
			cols.Add(new ColumnaGridTexto("NIF/CIF", "nif", 75));
			cols.Add(new ColumnaGridTexto("Dirección", "direccion", 50, false));
			cols.Add(new ColumnaGridTexto("Población", "poblacion", 50, false));
			cols.Add(new ColumnaGridTexto("Provincia", "provincia", 50, false));
			cols.Add(new ColumnaGridTexto("Código Postal", "codpostal", 50, false));
			cols.Add(new ColumnaGridTexto("País", "pais", 50, false));
			cols.Add(new ColumnaGridTexto("Nacionalidad", "nacionalidad", 50, false));
			cols.Add(new ColumnaGridTexto("Correo Electrónico", "email", 50, false));
			cols.Add(new ColumnaGridTexto("Página web", "pagweb", 50, false));
			cols.Add(new ColumnaGridTexto("Teléfono", "telefono", 50, false));
			cols.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 50, false));
			cols.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 50, false));
			cols.Add(new ColumnaGridTexto("Fax", "fax", 50, false));
			cols.Add(new ColumnaGridTexto("Móvil", "movil", 50, false));
			cols.Add(new ColumnaGridTexto("Tipo Asegurado", "tipo", 50, false));
			// Headers of the free fields come from ServicioComun.obtenerEtiqueta for this instance
			// under the Asegurados section, so they can differ between instances.
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo1"), "campo1", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo2"), "campo2", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo3"), "campo3", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo4"), "campo4", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo5"), "campo5", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campo6"), "campo6", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campofecha1"), "campofecha1", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campofecha2"), "campofecha2", 50, false));
			cols.Add(new ColumnaGridTexto(ServicioComun.obtenerEtiqueta(this._instancia, "Asegurados", "campofecha3"), "campofecha3", 50, false));



			return cols;
        }

        #region implementar practicamente a pelo, menos permisos de ficheros

        protected override DataTable CargarDatos()
        {
			return ServicioClientes.obtenerAseguradosVencimiento(_instancia, this._numEmpresa, _codigo);
        }

        protected override void Altas()
        {
            // Opens the file selector for insured records; each id in its listaSeleccionados is
            // then linked to the expiry one call at a time.
            frmSeleccionarFichero frm = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado, false, -1);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				List<int> codAseguradoAInscrbir = frm.listaSeleccionados;
				foreach(int codAsegurado in codAseguradoAInscrbir)
				{
					// Written on every pass, so after the loop PrimaryKeys holds the last selected
					// id; with an empty selection it is left unchanged.
					PrimaryKeys[this.PK_UNO] = codAsegurado;

					ServicioClientes.anhadirAseguradosVencimiento(_instancia, this._numEmpresa, _codigo, codAsegurado);
				}
				// The reload runs once after all inserts, not once per item.
				this.CargarTabla(true);
			}	
        }

        protected override void EliminarElemento()
        {
            // Removes only the link between this expiry and the insured in the current row; -1 is
            // the fallback handed to getElementoGrid for the id.
            ServicioClientes.eliminarAseguradosVencimiento(_instancia, this._numEmpresa, _codigo, this.getElementoGrid<int>("id", -1));
        }

        protected override void ModificarElemento()
        {
            // Edits the insured record itself, found by the row's id, not the link; the grid
            // reloads only when the dialog returns OK.
            frmEditarJuridico frm = new frmEditarJuridico(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado, this.getElementoGrid<int>("id", -1), null);
            if (frm.ShowDialog(this) == DialogResult.OK)
                this.CargarTabla(true);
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
			filtros.Add(new FiltroDataTable("Usuario", "nombre"));

			return filtros;
		}
		protected override List<FiltroDataTable> FiltrosFecha()
		{
			List<FiltroDataTable> filtrosFecha = new List<FiltroDataTable>();
			filtrosFecha.Add(new FiltroDataTable("Fecha Vencimiento", "fechavencimiento"));
			return filtrosFecha;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// components is disposed only on the disposing path, not from a finalizer; the base class
		/// is disposed either way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
