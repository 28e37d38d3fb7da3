/*
 * Loads the quick filters for one key and sub-key into a grid, lets the user edit them in place,
 * and saves them all on Aceptar. The constructor stores the identifiers before calling
 * CargarFiltros because the load reads them. The grid's columns bind by DataPropertyName to the
 * objects in _filtros, so cell edits change those same objects, and the save loop sends them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Edita el nombre, los campos y las consultas de los filtros rápidos de una clave.
    /// </summary>
    public class frmEditarFiltroRapido : MNAdjustableForm
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly Operador _operador;
        private readonly string _claveFiltro;
        private readonly string _subClaveFiltro;

        private DataGridView gridFiltros;
        private Button btnAceptar;
        private Button btnCancelar;
        private List<GestorFiltrosRapidos> _filtros;

        public frmEditarFiltroRapido(string instancia, int numEmpresa, Operador operador, string claveFiltro, string subClaveFiltro)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            _claveFiltro = claveFiltro;
            _subClaveFiltro = subClaveFiltro;
            InitializeComponent();
            // Must follow InitializeComponent, because CargarFiltros assigns the data source of
            // gridFiltros, which only exists after that call.
            CargarFiltros();
        }

        private void InitializeComponent()
        {
            this.gridFiltros = new DataGridView();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridFiltros)).BeginInit();
            this.SuspendLayout();
            // 
            // gridFiltros
            // 
            this.gridFiltros.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridFiltros.AllowUserToAddRows = false;
            this.gridFiltros.AllowUserToDeleteRows = false;
            this.gridFiltros.AutoGenerateColumns = false;
            this.gridFiltros.Location = new System.Drawing.Point(12, 12);
            this.gridFiltros.Name = "gridFiltros";
            this.gridFiltros.Size = new System.Drawing.Size(660, 300);
            this.gridFiltros.Columns.Add(new DataGridViewTextBoxColumn { Name = "nombre", DataPropertyName = "nombre", HeaderText = "Nombre", Width = 150 });
            this.gridFiltros.Columns.Add(new DataGridViewTextBoxColumn { Name = "campo", DataPropertyName = "campo", HeaderText = "Campos", Width = 150 });
            this.gridFiltros.Columns.Add(new DataGridViewTextBoxColumn { Name = "consultacombo", DataPropertyName = "consultacombo", HeaderText = "Valores", Width = 150 });
            this.gridFiltros.Columns.Add(new DataGridViewTextBoxColumn { Name = "consultaindependiente", DataPropertyName = "consultaindependiente", HeaderText = "Consulta", Width = 150 });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new System.Drawing.Point(516, 322);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(597, 322);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmEditarFiltroRapido
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(684, 359);
            this.Controls.Add(this.gridFiltros);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Name = "frmEditarFiltroRapido";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Editar filtros rápidos";
            ((System.ComponentModel.ISupportInitialize)(this.gridFiltros)).EndInit();
            this.ResumeLayout(false);
        }

        private void CargarFiltros()
        {
            _filtros = ServicioGestorConsultas.ObtenerListaFiltrosRapidos(_instancia, _numEmpresa, _claveFiltro, _operador, true, _subClaveFiltro);
            // The list stays in _filtros so that btnAceptar_Click saves the same instances the
            // grid edited.
            gridFiltros.DataSource = new BindingSource { DataSource = _filtros };
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited; without this, the last typed value would not
            // reach its object before the save.
            gridFiltros.EndEdit();
            foreach (GestorFiltrosRapidos filtro in _filtros)
            {
                // Every filter is sent, changed or not, with one update call per row.
                ServicioGestorConsultas.actualizarGestorfiltrosrapidos(_instancia, filtro);
            }
            // Reached only if every update returns; an exception in the loop leaves the form open
            // without DialogResult.OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
