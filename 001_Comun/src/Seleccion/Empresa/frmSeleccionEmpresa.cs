/*
 * A dialog that lists the companies available to an operator in an instance and returns the one
 * chosen. Both public constructors lead to the private one. The one that takes only a flag reads
 * the instance, company and operator from the application context. Load fetches and binds the
 * companies and preselects numEmpresa. Accepting, by button, Enter or double click, stores the
 * choice and closes with OK. Without permitirCancelar, the Cancel button and the control box are
 * hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun.Seleccion.Empresa
{
    using static Modelo.Factorias.Servicios;
    /// <summary> Selección de la Empresa con la que trabajar </summary>
    public class frmSeleccionEmpresa : Controles.IxraLix.LorreVik
    {
        private readonly string _instancia;
        private readonly string _nombreOperador;
        private readonly bool _permitirCancelar;

        private ListBox lstEmpresas;
        private Button btnAceptar;
        private Button btnCancelar;

        public class Empresa
        {
            public int icodprocu { get; set; }
            public string snombreprocu { get; set; }
        }

        /// <summary> Empresa elegida; null si se cancela </summary>
        public Empresa EmpresaSeleccionada { get; private set; }
        /// <summary>
        /// Holds the company passed in until accept, which is used for the preselection. It is
        /// overwritten with the chosen code on accept and stays unchanged on cancel.
        /// </summary>
        public int numEmpresa { get; private set; }

        public frmSeleccionEmpresa(bool permitirCancelar)
            : this(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.operador?.Operador1, permitirCancelar)
        {
        }

        public frmSeleccionEmpresa(string instancia, int numEmpresa, string nombreOperador)
            : this(instancia, numEmpresa, nombreOperador, true)
        {
        }

        private frmSeleccionEmpresa(string instancia, int numEmpresa, string nombreOperador, bool permitirCancelar)
        {
            _instancia = instancia;
            _nombreOperador = nombreOperador;
            _permitirCancelar = permitirCancelar;
            this.numEmpresa = numEmpresa;
            // Runs after the fields are set because InitializeComponent reads _permitirCancelar
            // for the Cancel button and the ControlBox.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstEmpresas = new ListBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lstEmpresas
            // 
            this.lstEmpresas.Location = new Point(12, 12);
            this.lstEmpresas.Name = "lstEmpresas";
            this.lstEmpresas.Size = new Size(360, 212);
            this.lstEmpresas.DoubleClick += new EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(216, 232);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(297, 232);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Visible = _permitirCancelar;
            // 
            // frmSeleccionEmpresa
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(384, 268);
            this.ControlBox = _permitirCancelar;
            this.Controls.Add(this.lstEmpresas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionEmpresa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Empresa";
            this.Load += new EventHandler(this.frmSeleccionEmpresa_Load);
            this.ResumeLayout(false);
        }

        private void frmSeleccionEmpresa_Load(object sender, EventArgs e)
        {
            // A null operator name is sent as an empty string, and a null company code becomes 0.
            List<Empresa> empresas = ServicioComun.obtenerEmpresas(_instancia, _nombreOperador ?? string.Empty)
                .Select(d => new Empresa { icodprocu = d.icodprocu ?? 0, snombreprocu = d.snombreprocu }).ToList();
            lstEmpresas.DisplayMember = "snombreprocu";
            lstEmpresas.DataSource = empresas;
            Empresa actual = empresas.FirstOrDefault(em => em.icodprocu == numEmpresa);
            // The current company is preselected only if it appears in the list; otherwise the
            // list keeps its default selection.
            if (actual != null) lstEmpresas.SelectedItem = actual;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when the list is empty. In that case a message is shown and the
            // dialog stays open.
            if (!(lstEmpresas.SelectedItem is Empresa empresa))
            {
                MessageBoxHelper.ShowInfo("Selecciona una Empresa");
                return;
            }
            EmpresaSeleccionada = empresa;
            numEmpresa = empresa.icodprocu;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
