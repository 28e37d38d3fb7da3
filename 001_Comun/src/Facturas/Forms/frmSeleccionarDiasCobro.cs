using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
	/// <summary>
	/// Formulario de selección de días de cobro
	/// </summary>
	/// <returns>Devuelve el fichero del dia seleccionado en la tabla</returns>
	public partial class frmSeleccionarDiasCobro : MNAdjustableForm
	{
		#region Atributos		
		private int numEmpresa;
		private string instancia;
		/// <summary>
		/// Seleccionar sets this before closing with OK. Modificar and Bajas also overwrite it with
		/// the current row.
		/// </summary>
		public diascobro diaSeleccionado;
		/// <summary>
		/// Holds the rows now bound to the grid, already filtered. Each CargarTabla replaces it.
		/// </summary>
		private List<diascobro> diascobro = new List<diascobro>();
        /// <summary>
        /// CargarTabla casts the search combo's SelectedItem back to this type. The combo lists the
        /// values in declaration order, so Descripcion is the initial choice.
        /// </summary>
        private enum TipoBusqueda { Descripcion, Referencia }
        #endregion

        #region Constructores
        
        /// <summary>
        /// Crea una instancia del objeto SeleccionarDiaCobro
        /// </summary>
        public frmSeleccionarDiasCobro(string instancia, int numEmpresa)
        {
            this.InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            ((ComboBox)this.cmbBuscar.CampoCombo).DataSource = Enum.GetValues(typeof(TipoBusqueda));
        }
        #endregion

        #region Metodos generales

        /// <summary>
        /// Inicaliza los componentes del objeto SeleccionarDiaCobro(frmSeleccionarDiaCobro)
        /// </summary>
        public void Inicializar()
		{
			this.CrearRejilla();
            this.CargarTabla();
            ((Control)this.txtBuscar.CampoTexto).TextChanged += new EventHandler(this.txtBuscar_TextChanged);
            ((DataGridView)this.gridDatos).CellDoubleClick += new DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            ((ComboBox)this.cmbBuscar.CampoCombo).SelectedIndexChanged += new EventHandler(this.cmbBuscar_SelectedIndexChanged);
			// The buttons are rearranged into a top bar only when the application is configured
			// that way. Otherwise the designer layout stays.
			if (AppContext.AppContext.BotoneraArriba)
				AuxMNStyle.CrearBotoneraSuperior(this.pnlDatos, new Control[] {
					this.btnAltas, this.btnBajas, this.btnModificar, this.btnSeleccionar, this.btnSalir}, null, true, this, this.pnlBotonera);
		}

        /// <summary>
        /// Carga los valores del SeleccionarDiaCobro
        /// </summary>
        private void CargarTabla()
        {
            // Every reload queries the service again and then reapplies the current filter. New,
            // edited or deleted rows therefore appear with the search still in effect.
            diascobro = Modelo.Factorias.Servicios.ServicioCobros.obtenerDiasCobro(instancia, numEmpresa);

            // An empty search box shows the whole list.
            if (this.txtBuscar.Text.Length > 0 && ((ComboBox)this.cmbBuscar.CampoCombo).SelectedItem is TipoBusqueda)
            {
                if ((TipoBusqueda)((ComboBox)this.cmbBuscar.CampoCombo).SelectedItem == TipoBusqueda.Descripcion)
                {
                    // Both sides are upper-cased so matching ignores case, and the text may appear
                    // anywhere in the field.
                    this.diascobro = this.diascobro.Where(d => d.descripcion.ToUpper().Contains(this.txtBuscar.Text.ToUpper())).ToList();
                }
                else if ((TipoBusqueda)((ComboBox)this.cmbBuscar.CampoCombo).SelectedItem == TipoBusqueda.Referencia)
                {
                    this.diascobro = this.diascobro.Where(d => d.referencia.ToUpper().Contains(this.txtBuscar.Text.ToUpper())).ToList();
                }
            }

            // The grid is bound to this list, so each row's DataBoundItem is a diascobro, which
            // GetSelDiasCobro casts back.
            this.gridDatos.DataSource = this.diascobro;
        }

		/// <summary>
		/// Pasa al grid los datos a mostar de los dias de cobro, el numero, la referencia y el día
		/// </summary>
		public void CrearRejilla()
		{
			this.gridDatos.ClaveRegistro = @"Comun\RefDiasCobro\grid";
			var lstColumnas = new List<IColumnaGrid>();
			lstColumnas.Add(new ColumnaGridTexto("Id", "id", 75, false));
			lstColumnas.Add(new ColumnaGridTexto("Orden", "orden", 75));
			lstColumnas.Add(new ColumnaGridTexto("Referencia", "referencia", 100));
			lstColumnas.Add(new ColumnaGridTexto("Descripcion", "descripcion", 300));
			this.gridDatos.añadirColumnas(lstColumnas);
		}

		/// <summary>
		/// Obtiene la selección de la tabla
		/// </summary>		
		private diascobro GetSelDiasCobro()
		{
			if (this.gridDatos.SelectedRows.Count == 0)
				return null;
			// MultiSelect is off, so at most one row is selected.
			return (diascobro)this.gridDatos.SelectedRows[0].DataBoundItem;
		}
		#endregion

		#region Metodos de eventos de componentes
		/// <summary>
		/// Carga el formulario SeleccionarDiaCobro(frmSeleccionarDiaCobro), asignándole unas determinadas características a través 
		/// del método Inicializar().
		/// </summary>

		private void frmSeleccionarDiasCobro_Load(object sender, EventArgs e)
        {
            this.Inicializar();
        }

		/// <summary>
		/// Cierra el formulario de SeleccionarDiaCobro
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void Seleccionar()
        {
            // Returning here leaves DialogResult and diaSeleccionado unchanged and keeps the form
            // open.
            if (this.gridDatos.SelectedRows.Count == 0)
            {
                MessageBox.Show("Debes seleccionar un elemento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Obtengo el día seleccionado
            diaSeleccionado = GetSelDiasCobro();
            // DialogResult is set before Close so the caller of ShowDialog can tell a chosen day
            // from Salir, which closes with Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

		/// <summary>
		/// Botón para aceptar el día de cobro indicado.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

		/// <summary>
		/// Método para el boton de Altas del formulario
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAltas_Click(object sender, EventArgs e)
        {
            frmAltaDiaCobro frmAltaDiaCobro = new frmAltaDiaCobro(instancia, numEmpresa);
            // The list reloads only when the entry form returns OK, so cancelling skips the query.
            if (frmAltaDiaCobro.ShowDialog() == DialogResult.OK)
            {
                this.CargarTabla();
            }
        }

		/// <summary>
		/// Método del formulario para realizar modificaciones
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnModificar_Click(object sender, EventArgs e)
        {
            diaSeleccionado = GetSelDiasCobro();
            if (diaSeleccionado != null)
            {
                frmAltaDiaCobro frmAltaDiaCobro = new frmAltaDiaCobro(instancia, numEmpresa, diaSeleccionado);
                if (frmAltaDiaCobro.ShowDialog() == DialogResult.OK)
                {
                    this.CargarTabla();
                }
            }
        }

		/// <summary>
		/// Método del formulario para eliminar un registro
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBajas_Click(object sender, EventArgs e)
        {
            diaSeleccionado = GetSelDiasCobro();
            if (diaSeleccionado != null)
            {
                if (MessageBox.Show("¿Desea eliminar el registro seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Modelo.Factorias.Servicios.ServicioCobros.eliminarDiascobro(instancia, numEmpresa, diaSeleccionado.id);
                    // Reloading removes the deleted day from the grid and keeps the search text.
                    this.CargarTabla();
                }
            }
        }

        private void timerFiltrar_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the reload runs once per pause instead of every
            // second.
            timerFiltrar.Stop();
            this.CargarTabla();
        }

        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            // Restarting the timer on every keystroke delays the reload until typing pauses for
            // the designer's 1000 ms interval. Typing three letters quickly therefore runs one
            // query, not three.
            timerFiltrar.Stop();
            timerFiltrar.Start();
        }

        private void cmbBuscar_SelectedIndexChanged(object sender, EventArgs e)
        {
            timerFiltrar.Stop();
            timerFiltrar.Start();
        }
        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //Seleccionar
            this.Seleccionar();
        }
		#endregion

	}
}
