/*
 * Shows the predefined history entries in a grid and returns one or, if allowed, several of them.
 * The rows come from a query chosen by idBono and tipoLista. A DataView row filter built from
 * FiltroExterno, the excluded tabs and the search box narrows them. On accept, the selected rows'
 * codes are looked up again to give full actuaci entities, kept in seleccionadas, which the
 * read-only properties and obtenerActuacionesSeleccionadas expose after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de actuaciones predefinidas (tabla actuaci), una o varias.
    /// </summary>
    public class frmActuacionesPredefinidas : LorreVik
    {
        private const string COL_CODIGO = "codigo";
        private const string COL_DESCRIPCION = "descripcion";
        private const string COL_INDICE = "indice";

        private GarraNix grid;
        private TextBox txtFiltro;
        private Button btnAceptar;
        private Button btnCancelar;

        private readonly ContextoUsu contexto;
        private readonly int? idBono;
        private readonly TipoListaActuaciones tipoLista;
        private DataTable tabla;
        /// <summary>
        /// Stays empty until a successful accept, so the selection properties return null after a
        /// cancel.
        /// </summary>
        private List<actuaci> seleccionadas = new List<actuaci>();

        /// <summary>
        /// Condición (sintaxis de filtro de DataView) que deben cumplir las actuaciones mostradas.
        /// </summary>
        public string FiltroExterno { get; set; }

        /// <summary>
        /// Pestañas (actuaci.indice) cuyas actuaciones no se muestran.
        /// </summary>
        public List<int> listaPestañasNoDisponibles { get; set; }

        /// <summary>
        /// Second name for listaPestañasNoDisponibles; both read and write the same list.
        /// </summary>
        public List<int> PestanasRestrinjidas
        {
            get { return listaPestañasNoDisponibles; }
            set { listaPestañasNoDisponibles = value; }
        }

        public bool seleccionMultiple { get; private set; }

        /// <summary>
        /// The first selected entity in grid order; with multiple selection the rest are reachable
        /// only through obtenerActuacionesSeleccionadas.
        /// </summary>
        public actuaci EntidadActuacionSeleccionada
        {
            get { return seleccionadas.FirstOrDefault(); }
        }

        public string ActuacionSeleccionada
        {
            get { return EntidadActuacionSeleccionada?.descripcion; }
        }

        public int? CodigoActuacionSeleccionada
        {
            get { return EntidadActuacionSeleccionada?.codigo; }
        }

        /// <summary>
        /// With permitirSeleccionMultiple false the grid allows only one selected row. A non-empty
        /// titulo replaces the caption, and the codes are shown in a narrow column with an empty
        /// header.
        /// </summary>
        public frmActuacionesPredefinidas(ContextoUsu contexto, int? idBono = null, bool usarTipoActuacion = false, bool permitirSeleccionMultiple = false,
            bool mostrarFiltro = true, TipoListaActuaciones tipoLista = TipoListaActuaciones.Todas, string titulo = "", bool soloSeleccion = false)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.idBono = idBono;
            this.tipoLista = tipoLista;
            seleccionMultiple = permitirSeleccionMultiple;
            grid.MultiSelect = permitirSeleccionMultiple;
            txtFiltro.Visible = mostrarFiltro;
            if (!string.IsNullOrEmpty(titulo))
                Text = titulo;
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Descripción", COL_DESCRIPCION, 300),
                new ColumnaGridTexto("Tipo", "tipo", 100),
                new ColumnaGridNumero("", COL_CODIGO, 50, false)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FiltroExterno and listaPestañasNoDisponibles must be set before the form loads;
            // later changes take effect only on the next filter, which typing in the search box
            // triggers.
            tabla = ObtenerActuaciones();
            grid.DataSource = tabla.DefaultView;
            Filtrar();
        }

        private DataTable ObtenerActuaciones()
        {
            string instancia = contexto.instancia;
            int numEmpresa = contexto.numEmpresa;
            // With an idBono the Autorizadas queries are used and receive it; without one the
            // plain queries run. Any tipoLista not listed, including Todas, falls to the default
            // query.
            if (idBono.HasValue)
            {
                switch (tipoLista)
                {
                    case TipoListaActuaciones.ConRecordatorio:
                        return ServicioHistorial.obtenerActuacionesPredefinidasAutorizadasConRecordatorio(instancia, numEmpresa, -1, -1, -1, -1, idBono.Value);
                    case TipoListaActuaciones.ConInformeAutomatico:
                        return ServicioHistorial.obtenerActuacionesPredefinidasAutorizadasConInformeAutomatico(instancia, numEmpresa, -1, -1, -1, -1, idBono.Value);
                    case TipoListaActuaciones.ConOpcionesAutomaticas:
                        return ServicioHistorial.obtenerActuPredefinidasAutorizadasConOpcionesAutomaticas(instancia, numEmpresa, -1, -1, -1, -1, idBono.Value);
                    case TipoListaActuaciones.ConValoraciones:
                        return ServicioHistorial.obtenerActuPredefinidasAutorizadasConValoracion(instancia, numEmpresa, -1, -1, -1, -1, idBono.Value);
                    default:
                        return ServicioHistorial.obtenerActuacionesPredefinidasAutorizadas(instancia, numEmpresa, -1, -1, -1, -1, idBono.Value);
                }
            }
            switch (tipoLista)
            {
                case TipoListaActuaciones.ConRecordatorio:
                    return ServicioHistorial.obtenerActuacionesPredefinidasConRecordatorio(instancia, numEmpresa, -1, -1, -1);
                case TipoListaActuaciones.ConInformeAutomatico:
                    return ServicioHistorial.obtenerActuacionesPredefinidasConInformeAutomatico(instancia, numEmpresa, -1, -1, -1);
                case TipoListaActuaciones.ConOpcionesAutomaticas:
                    return ServicioHistorial.obtenerActuacionesPredefinidasConOpcionesAutomaticas(instancia, numEmpresa, -1, -1, -1);
                case TipoListaActuaciones.ConValoraciones:
                    return ServicioHistorial.obtenerActuacionesPredefinidasConValoraciones(instancia, numEmpresa, -1, -1, -1);
                default:
                    return ServicioHistorial.obtenerActuacionesPredefinidas(instancia, numEmpresa, -1, -1, -1);
            }
        }

        private void Filtrar()
        {
            // Returns early while the table is not yet loaded, e.g. if the search text changes
            // before OnLoad.
            if (tabla == null) return;
            List<string> condiciones = new List<string>();
            if (!string.IsNullOrWhiteSpace(FiltroExterno))
                condiciones.Add("(" + FiltroExterno + ")");
            // Applied only when the list has items and the table has an indice column; tabs 2 and
            // 5 give "indice NOT IN (2,5)".
            if (listaPestañasNoDisponibles?.Count > 0 && tabla.Columns.Contains(COL_INDICE))
                condiciones.Add(COL_INDICE + " NOT IN (" + string.Join(",", listaPestañasNoDisponibles) + ")");
            // The typed text goes through EscaparLike and matches anywhere in the description, so
            // "abc" gives "descripcion LIKE '%abc%'".
            if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                condiciones.Add(COL_DESCRIPCION + " LIKE '%" + Seleccion.frmSeleccionRejilla.EscaparLike(txtFiltro.Text) + "%'");
            // Conditions are joined with AND; with none, the empty filter shows every row.
            tabla.DefaultView.RowFilter = string.Join(" AND ", condiciones);
        }

        /// <summary>
        /// Actuaciones elegidas al aceptar, en el orden de la rejilla.
        /// </summary>
        public List<actuaci> obtenerActuacionesSeleccionadas()
        {
            // Returns a copy, so callers cannot change the stored selection.
            return new List<actuaci>(seleccionadas);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            // Rows are taken in grid order, not the order they were clicked, and each code is
            // looked up again; codes that are not found are dropped.
            seleccionadas = grid.SelectedRows.Cast<DataGridViewRow>()
                .OrderBy(f => f.Index)
                .Select(f => Convert.ToInt32(((DataRowView)f.DataBoundItem)[COL_CODIGO]))
                .Select(codigo => ServicioHistorial.buscarActuacionPredefinida(contexto.instancia, contexto.numEmpresa, codigo))
                .Where(a => a != null)
                .ToList();
            // If nothing was selected or found, the dialog stays open.
            if (seleccionadas.Count == 0) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Each keystroke in the search box refilters the grid. Double-clicking a data row accepts,
        /// while the header's row index of -1 is ignored. AcceptButton ties Enter to btnAceptar.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFiltro = new TextBox();
            this.grid = new GarraNix();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFiltro
            // 
            this.txtFiltro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFiltro.Location = new Point(12, 12);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new Size(456, 20);
            this.txtFiltro.TextChanged += new EventHandler((s, e) => Filtrar());
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(12, 38);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(456, 330);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(312, 376);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(393, 376);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmActuacionesPredefinidas
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(480, 413);
            this.Controls.Add(this.txtFiltro);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmActuacionesPredefinidas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Actuaciones predefinidas";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
