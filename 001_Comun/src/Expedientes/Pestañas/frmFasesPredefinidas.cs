/*
 * Dialog that lists the company's predefined phases and returns the one the user picks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una fase del catálogo de fases predefinidas.
    /// </summary>
    public class frmFasesPredefinidas : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private List<fases> listaFases;

        private GarraNix gridFases;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Fase elegida al aceptar.
        /// </summary>
        public fases faseSeleccionada { get; private set; }

        public frmFasesPredefinidas(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            InitializeComponent();
            CargarFases();
        }

        private void CargarFases()
        {
            // Sets up the grid columns first and then binds the phase list read from the service,
            // which is also kept in listaFases.
            gridFases.ClaveRegistro = "Comun\\frmFasesPredefinidas\\grid";
            gridFases.añadirColumnas(new List<IColumnaGrid>()
            {
                new ColumnaGridTexto("", "id", 30, false),
                new ColumnaGridTexto("Descripción", "descripcion", 250),
                new ColumnaGridTexto("Tipo", "tipo", 120)
            });
            gridFases.NombreColumnaPrincipal = "descripcion";
            gridFases.AutoAdjustColumnsWidthToGridWidth = true;
            listaFases = ServicioFases.obtenerFasesPredefinidas(instancia, numEmpresa);
            gridFases.DataSource = listaFases;
        }

        private void Aceptar()
        {
            // If there is no current row, or the row is not bound to a fases object,
            // faseSeleccionada stays null and the dialog stays open.
            faseSeleccionada = gridFases.CurrentRow?.DataBoundItem as fases;
            if (faseSeleccionada == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Double-clicking a data row accepts it; the header row has index -1 and is ignored.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridFases = new GarraNix();
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridFases
            // 
            this.gridFases.AllowUserToAddRows = false;
            this.gridFases.AllowUserToDeleteRows = false;
            this.gridFases.BackgroundColor = Color.White;
            this.gridFases.BorderStyle = BorderStyle.None;
            this.gridFases.Dock = DockStyle.Fill;
            this.gridFases.MultiSelect = false;
            this.gridFases.Name = "gridFases";
            this.gridFases.ReadOnly = true;
            this.gridFases.RowHeadersVisible = false;
            this.gridFases.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridFases.TabIndex = 0;
            this.gridFases.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Height = 40;
            this.pnlBotones.Name = "pnlBotones";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(298, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += (s, e) => Aceptar();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(379, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmFasesPredefinidas
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(466, 360);
            this.Controls.Add(this.gridFases);
            this.Controls.Add(this.pnlBotones);
            this.MinimizeBox = false;
            this.Name = "frmFasesPredefinidas";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fases predefinidas";
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
