/*
 * Lets the user pick a predefined obligation and its detail ids from tabbed panels, then creates
 * those obligations for one client or for every row of a client list. The constructor builds one
 * tab per row returned by the client service, each tab holding a panel, and hooks the shared
 * filter box so it pushes its filter into every panel. Selecting, by button or by double-clicking
 * a panel, reads the current tab's panel and calls the service once for the single client, or once
 * per eligible row in bulk mode. The form then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Obligaciones {
    public class frmSeleccionarObligacion : Form
    {
        #region Atributos

        /// <summary>
        /// When not null, the form works in bulk mode over these rows instead of the single
        /// icodcli.
        /// </summary>
        private DataView bloqueClientes = null;
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Stays 0 when the form is built with the two-argument or DataView constructor.
        /// </summary>
        private int icodcli;

        #endregion

        #region Propiedades

        /// <summary>
        /// A tab whose id failed to parse has no controls, so it yields null here.
        /// </summary>
        private pnlObligacionesPredefinidas grupoSeleccionado
        {
            get
            {
                // Returns the panel built in cargarDatos for the selected tab, or null if there is none.
                DevExpress.XtraTab.XtraTabPage pagina = tabGrupos.SelectedTabPage;
                if (pagina == null || pagina.Controls.Count == 0)
                    return null;
                return pagina.Controls[0] as pnlObligacionesPredefinidas;
            }
        }
        private bool ModoDepuracion
        {
            get
            {
                return (bloqueClientes != null);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the base constructor first, so the tabs are already loaded before icodcli is
        /// assigned.
        /// </summary>
        public frmSeleccionarObligacion(string instancia, int numEmpresa, int icodcli) : this(instancia, numEmpresa)
        {
            this.icodcli = icodcli;
        }
        public frmSeleccionarObligacion(string instancia, int numEmpresa, DataView bloqueClientes) : this(instancia, numEmpresa)
        {
            this.bloqueClientes = bloqueClientes;
        }

        /// <summary>
        /// InitializeComponent must run first, because cargarDatos and inicializarFiltros use
        /// tabGrupos and pnlFiltro.
        /// </summary>
        public frmSeleccionarObligacion(string instancia, int numEmpresa)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            cargarDatos();
            inicializarFiltros();
        }
        #endregion

        #region Métodos

        private void cargarDatos()
        {
            DataTable tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerPestañasObligaciones(instancia);

            if (tabla.Rows.Count == 0)
                return;

            foreach (DataRow row in tabla.Rows)
            {
                // A row with a missing value ends loading altogether, so neither it nor any later
                // row gets a tab.
                if (row == null || row["valor"] == DBNull.Value || row["identidad"] == DBNull.Value)
                    return;

                DevExpress.XtraTab.XtraTabPage t = new DevExpress.XtraTab.XtraTabPage();
                t.Text = row.Field<string>("valor");
                int id;
                // If identidad is not an integer, the tab is still added, but it stays empty.
                if (int.TryParse(row.Field<string>("identidad"), out id))
                {
                    pnlObligacionesPredefinidas panel = new pnlObligacionesPredefinidas(instancia,
                        numEmpresa, id);
                    // Double-clicking inside a panel runs the same path as the Seleccionar button,
                    // including closing the form.
                    panel.DobleClick += btnSeleccionar_Click;
                    panel.Dock = DockStyle.Fill;
                    t.Controls.Add(panel);
                }
                tabGrupos.TabPages.Add(t);
            }
        }

        private void inicializarFiltros()
        {
            this.pnlFiltro.FiltrosBuscar = new List<Comun.Auxiliar.FiltroDataTable>() { new Comun.Auxiliar.FiltroDataTable("Descripción", "descripcion") };
            this.pnlFiltro.FiltroCambiado += (sender, args) =>
            {
                // Only tabs holding exactly one control are updated, which skips the empty tabs
                // left by unparsed ids.
                foreach (var item in (from DevExpress.XtraTab.XtraTabPage item in this.tabGrupos.TabPages where item.Controls != null && item.Controls.Count == 1 select item))
                {
                    ((pnlObligacionesPredefinidas)item.Controls[0]).FiltroObligaciones = args.NuevoFiltro;
                }
            };     
        }
        private void generarObligaciones()
        {
            if (grupoSeleccionado == null)
                return;

            int idObligacion = grupoSeleccionado.obtenerCodigoObligacionSeleccionada();

            // -1 is treated as no obligation selected.
            if (idObligacion == -1)
                return;

            List<int> listaDetalles = grupoSeleccionado.obtenerIdsObligacionesDetallesSelec();

            if (listaDetalles == null || listaDetalles.Count == 0)
                return;

            if (ModoDepuracion)
                generarObligacionesEnBloque(listaDetalles, idObligacion);
            else
                Modelo.Factorias.Servicios.ServicioClientes.crearObligacionesCliente(instancia, numEmpresa, icodcli, idObligacion, listaDetalles);

            // In bulk mode this is reached whether the user confirmed or not; the early returns
            // above leave DialogResult unchanged.
            this.DialogResult = DialogResult.OK;
        }

        private void generarObligacionesEnBloque(List<int> listaDetalles, int idObligacion)
        {
            // The count shown is every row in the view, including rows that tipobd later skips.
            var result = MessageBox.Show(string.Format("ATENCIÓN: Se van a crear en bloque las obligaciones a {0} clientes del listado. " +
                "¿Estás seguro de que deseas continuar? ", bloqueClientes.Count), "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Any exception stops the loop at that client and shows a generic error instead of
                // the success message.
                try
                {
                    foreach (DataRowView row in bloqueClientes)
                    {
                        var tipobd = row.Row.Field<int>("tipobd");
                        // Only rows with tipobd 0 get obligations; for example, three rows with
                        // tipobd 0, 1, 0 make two service calls.
                        if (tipobd != 0) continue;
                        var icodCli = row.Row.Field<int>("icodcli");
                        Modelo.Factorias.Servicios.ServicioClientes.crearObligacionesCliente(instancia, numEmpresa, icodCli, idObligacion, listaDetalles);
                    }
                    MessageBox.Show(string.Format("Se han creado las obligaciones en bloque a los {0} clientes del listado", bloqueClientes.Count), "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error al crear obligaciones");
                }
            }
        }

        private void btnSeleccionar_Click(object sender, System.EventArgs e)
        {
            generarObligaciones();
            // Closes even if nothing was generated, in which case the form ends without
            // DialogResult.OK.
            this.Close();
        }
        #endregion

        #region Diseñador

        private IContainer components = null;
        private pnlFiltro pnlFiltro;
        private Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private Controles.IxraLix.MNTabControl tabGrupos;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancelar is also the CancelButton and has DialogResult.Cancel, so both Escape and
        /// Salir close the dialog as cancelled.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFiltro = new pnlFiltro();
            this.pnlBotones = new Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.tabGrupos = new Controles.IxraLix.MNTabControl();
            this.pnlBotones.SuspendLayout();
            ((ISupportInitialize)(this.tabGrupos)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.Location = new System.Drawing.Point(13, 458);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(853, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnSeleccionar);
            this.pnlBotones.Location = new System.Drawing.Point(13, 503);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(853, 40);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Right;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(763, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Salir";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = AnchorStyles.Left;
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSeleccionar.FlatStyle = FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(0, 0);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 3;
            this.btnSeleccionar.Text = "S&eleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // tabGrupos
            // 
            this.tabGrupos.AllowDrop = true;
            this.tabGrupos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabGrupos.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabGrupos.ClaveRegistro = "devenv\\SeleccionarObligacion\\tabGrupos";
            this.tabGrupos.Location = new System.Drawing.Point(13, 12);
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.Size = new System.Drawing.Size(853, 440);
            this.tabGrupos.TabIndex = 5;
            // 
            // frmSeleccionarObligacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(878, 555);
            this.Controls.Add(this.tabGrupos);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSeleccionarObligacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selección de Obligaciones";
            this.pnlBotones.ResumeLayout(false);
            ((ISupportInitialize)(this.tabGrupos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
