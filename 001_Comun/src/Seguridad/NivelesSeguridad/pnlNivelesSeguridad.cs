/*
 * Shows the security permission levels in a filterable grid built on MNElementList. Inicializar
 * must run first: it stores the context in bco, sets the key column, asks the service to check the
 * master level, builds the grid columns and loads the table. The CargarDatos and Filtros overrides
 * supply the rows and the description filter. Adding and editing open frmEditarNivelSeguridad and
 * reload the grid on OK, while deleting goes straight to ServicioNivelesSeguridad.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using Modelo.Entidades;
using Modelo.Contexto;

namespace Comun.Seguridad.NivelesSeguridad
{
    using static Modelo.Factorias.Servicios;
    public class pnlNivelesSeguridad : MNElementList
    {
        /// <summary>
        /// The same name serves as the DataTable column, the grid field and the PK_UNO key, so
        /// getElementoGrid and SetFilaSeleccionada find rows by it.
        /// </summary>
        private const string ID = "id";
        private const string COL_DESCRIP = "Nivel";
        private const string NIVEL = "nivel";
        private const string DESCRIPCION = "descripcion";

        private System.ComponentModel.IContainer components = null;

        public pnlNivelesSeguridad()
        {
            InitializeComponent();
        }

        #region Metodos Publicos

        /// <summary>
        /// The order matters: bco is assigned before ComprobarNivelMaestro and CargarDatos read it,
        /// and the columns are built before the first load.
        /// </summary>
        public void Inicializar(ContextoUsu contexto)
        {
            bco = contexto;
            PK_UNO = ID;
            MostrarBotonesGrid = false;
            MostrarFiltros = EMostrarFiltros.Siempre;
            ComprobarNivelMaestro();
            CrearRejilla();
            CargarTabla(false);
        }

        private void CrearRejilla() {
            List<Controles.Grid.IColumnaGrid> configuracionRejilla = new List<IColumnaGrid>();
            configuracionRejilla.Add(new Controles.Grid.ColumnaGridTexto("", ID, 10, false));
            configuracionRejilla.Add(new Controles.Grid.ColumnaGridTexto("", NIVEL, 30, false));
            configuracionRejilla.Add(new Controles.Grid.ColumnaGridTexto(COL_DESCRIP, DESCRIPCION, 130));
            CrearRejilla(configuracionRejilla, "Comun\\Seguridad\\pnlNivelesSeguridad", DESCRIPCION, true, DataGridViewAutoSizeColumnsMode.Fill);
        }

         private void ComprobarNivelMaestro() {
            ServicioNivelesSeguridad.BuscarNivelMaestro(bco);
         }
        #endregion

        #region Metodos privados

        /// <summary>
        /// Carga los datos pora pasarlos al DataTable
        /// </summary>
        protected override DataTable CargarDatos()
        {
            // The cast needs bco to be a ContextoCom at runtime, otherwise it throws
            // InvalidCastException before any row is built.
            List<nivelpermisos> imputaciones = ServicioNivelesSeguridad.obtenerNivelesPermisos(((ContextoCom)bco).instancia, bco.numEmpresa, true, false);

            DataTable valor = new DataTable();
            // The three columns match the grid fields set up in CrearRejilla, so each value lands
            // in its column by name.
            valor.Columns.Add(ID);
            valor.Columns.Add(NIVEL);
            valor.Columns.Add(DESCRIPCION);
            foreach (nivelpermisos u in imputaciones)
            {
                if (u.nivel == (int)nivelpermisos.nivels.MaestroCalidad && bco.configuracion.bverficvencimientos != 1)
                    continue; //No mostramos el nivel maestro si no está activado el flag de bverficvencimientos.
                DataRow fila = valor.NewRow();
                fila[ID] = u.id;
                fila[NIVEL] = u.nivel;
                fila[DESCRIPCION] = u.descripcion;
                valor.Rows.Add(fila);
            }
            return valor;
        }
        protected override List<FiltroDataTable> Filtros()
        {
            List<FiltroDataTable> valor = new List<FiltroDataTable>();
            valor.Add(new FiltroDataTable(COL_DESCRIP, DESCRIPCION));
            return valor;
        }

        /// <summary>
        /// Carga la tabla del Grid
        /// </summary>
        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false) {

            // The id is read before the reload because the reload replaces the rows; -1 means
            // nothing was selected.
            int idSeleccionado = IdNivelSeleccionado();
            try {
                // The flag is cleared in finally, so it is reset even if the base load throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally {
                GridRefreshing = false;
            }

            // For example, editing level 5 with mantenerSeleccion true selects id 5 again; with no
            // prior selection (-1) the grid keeps whatever the reload left.
            if (mantenerSeleccion && idSeleccionado != -1)
                SetFilaSeleccionada(ID, idSeleccionado);
        }

        /// <summary>
        /// Obtiene el id del nivel seleccionado
        /// </summary>
        private int IdNivelSeleccionado() {
            return getElementoGrid(ID, -1);
        }
        #endregion

        protected override void Altas()
        {
            // Passing null instead of an id opens the dialog to create a new level.
            using (frmEditarNivelSeguridad frm = new frmEditarNivelSeguridad(bco, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            int id = IdNivelSeleccionado();
            // Ids below 1, including the -1 fallback from IdNivelSeleccionado, are treated as no
            // selection and nothing is deleted.
            if (id < 1)
                return;
            ServicioNivelesSeguridad.BorrarNivel(bco, id);
        }

        protected override void ModificarElemento()
        {
            int id = IdNivelSeleccionado();
            if (id < 1)
                return;
            using(frmEditarNivelSeguridad frm = new frmEditarNivelSeguridad(bco,id))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true, true); //Como se puede modificar cualquier elemento, recargamos la tabla y mantenemos la selección.
            }
                
        }
        /// <summary>
        /// Disposes the designer container first, then lets the base class release its own
        /// controls.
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
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // pnlNotas
            // 
            this.pnlNotas.Views.SimpleView.Padding = new System.Windows.Forms.Padding(0);
            // 
            // pnlNivelesSeguridad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlNivelesSeguridad";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.Controls.SetChildIndex(this.pnlVistaRejilla, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
