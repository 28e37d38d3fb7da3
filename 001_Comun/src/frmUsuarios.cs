/*
 * Shows the company's users from ServicioUsuarios.obtenerListaUsuariosConEstado, narrowed by a
 * case-insensitive text filter, and returns the chosen user or, in search mode, every checked one.
 * The constructors only store options. The table is read in the Load handler, and after that every
 * change to the filter text rebuilds the list through Filtrar. Aceptar is reached from the accept
 * button, Enter or a double click; it copies the choice into the public properties and closes with
 * OK, or keeps the dialog open when nothing is chosen.
 */
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de usuarios (subusu) de la empresa, uno o varios (modoBusqueda), filtrando por el texto indicado; tras
    /// DialogResult.OK, CodigoUsuario y NombreUsuario tienen el primero elegido y listaUsuarios y listaNombresUsuario todos.
    /// </summary>
    public class frmUsuarios : LorreVik
    {
        /// <summary>
        /// Column names read from each row of the user table; the CODIGO column must convert to
        /// int.
        /// </summary>
        private const string CODIGO = "icodsubusu";
        private const string NOMBRE = "nombre";

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int? codsubusu;
        private readonly bool soloActivos;
        private readonly bool modoBusqueda;
        private readonly List<int> seleccionInicial;
        private readonly bool mostrarCodigo;
        /// <summary>
        /// Null until Load runs, which is why the TextChanged handler checks it before filtering.
        /// </summary>
        private DataTable tabla;

        private TextBox txtFiltro;
        private CheckedListBox lstUsuarios;
        private CheckBox chkAnclarPanel;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;

        /// <summary>
        /// Stays -1, with NombreUsuario null and both lists empty, unless the dialog ends with OK.
        /// </summary>
        public int CodigoUsuario { get; private set; } = -1;
        public string NombreUsuario { get; private set; }
        public List<int> listaUsuarios { get; private set; } = new List<int>();
        public List<string> listaNombresUsuario { get; private set; } = new List<string>();
        /// <summary> Usuarios de la empresa tal como se listaron </summary>
        public DataTable Datos => tabla;
        /// <summary> Si el panel de usuarios queda anclado a la ventana que llama </summary>
        public bool AnclarPanelUsuarios => chkAnclarPanel.Checked;

        /// <summary>
        /// chkSoloAltaCli restricts the list to active users in the same way as soloActivos.
        /// contextoCliente gives the codes that start checked in search mode.
        /// </summary>
        public frmUsuarios(string instancia, int numEmpresa, int? codsubusu = null, bool soloActivos = false, bool modoBusqueda = false,
            List<int> contextoCliente = null, bool chkSoloAltaCli = false, string txtFiltro = "", bool opcion1 = false, bool opcion2 = false,
            bool opcion3 = false, bool opcion4 = false, bool opcion5 = false, bool variasEmpresas = false, bool opcion7 = false, bool opcion8 = false,
            bool opcion9 = false)
        {
            // Must run first, because the lines below write to txtFiltro and chkAnclarPanel, which
            // it creates. Setting the filter text raises TextChanged while tabla is still null,
            // and the handler ignores it.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codsubusu = codsubusu;
            this.soloActivos = soloActivos || chkSoloAltaCli;
            this.modoBusqueda = modoBusqueda;
            this.seleccionInicial = contextoCliente ?? new List<int>();
            // The txtFiltro parameter hides the field, hence this.txtFiltro.
            this.txtFiltro.Text = txtFiltro ?? string.Empty;
            chkAnclarPanel.Visible = modoBusqueda;
        }

        public frmUsuarios(string instancia, int numEmpresa, string busquedaInicial, bool soloActivos, bool mostrarCodigo)
            : this(instancia, numEmpresa, null, soloActivos, false, null, false, busquedaInicial)
        {
            // Assigned after the chained constructor but before Load, so Texto already sees it
            // when the list is first filled.
            this.mostrarCodigo = mostrarCodigo;
        }

        public frmUsuarios(string instancia, int numEmpresa, string Cadena, bool soloActivos)
            : this(instancia, numEmpresa, null, soloActivos, false, null, false, Cadena)
        {
        }

        public frmUsuarios(string instancia, int numEmpresa, bool soloActivos, bool mostrarCodigo)
            : this(instancia, numEmpresa, null, soloActivos)
        {
            this.mostrarCodigo = mostrarCodigo;
        }

        private void frmUsuarios_Load(object sender, EventArgs e)
        {
            // Passing "Alta" restricts the query to active users; null asks for all of them.
            tabla = ServicioUsuarios.obtenerListaUsuariosConEstado(instancia, numEmpresa, soloActivos ? "Alta" : null);
            // In search mode a single click toggles an item's check; otherwise clicks only select.
            lstUsuarios.CheckOnClick = modoBusqueda;
            Filtrar();
            // Puts the caret after any preset filter so typing extends it.
            txtFiltro.SelectionStart = txtFiltro.Text.Length;
            ActiveControl = txtFiltro;
        }

        /// <summary>
        /// Text that is both shown and searched: with mostrarCodigo, code 12 and name Ana give "12
        /// - Ana", so typing "12" finds her.
        /// </summary>
        private string Texto(DataRow fila)
        {
            return mostrarCodigo ? string.Format("{0} - {1}", fila[CODIGO], fila[NOMBRE]) : Convert.ToString(fila[NOMBRE]);
        }

        /// <summary>
        /// Rebuilds every item from tabla on each call, so items come back checked only for codes
        /// in seleccionInicial. Matching is a substring test that ignores case and surrounding
        /// spaces: "ana" keeps both "Ana" and "Mariana", and an empty filter keeps every row.
        /// </summary>
        private void Filtrar()
        {
            string filtro = txtFiltro.Text.Trim().ToLower();
            lstUsuarios.Items.Clear();
            foreach (DataRow fila in tabla.Rows)
            {
                if (filtro != string.Empty && !Texto(fila).ToLower().Contains(filtro)) continue;
                int codigo = Convert.ToInt32(fila[CODIGO]);
                int indice = lstUsuarios.Items.Add(new UsuarioItem(codigo, Convert.ToString(fila[NOMBRE]), Texto(fila)));
                if (modoBusqueda && seleccionInicial.Contains(codigo)) lstUsuarios.SetItemChecked(indice, true);
                // A null codsubusu never equals a code, so nothing is preselected this way.
                if (codsubusu == codigo) lstUsuarios.SelectedIndex = indice;
            }
            // With no preselected row the first item is highlighted, so Enter accepts something
            // whenever the list is not empty.
            if (lstUsuarios.SelectedIndex < 0 && lstUsuarios.Items.Count > 0) lstUsuarios.SelectedIndex = 0;
        }

        private void Aceptar()
        {
            // In search mode the checked items win, in list order. With none checked, or outside
            // search mode, the highlighted item is used.
            List<UsuarioItem> elegidos = modoBusqueda && lstUsuarios.CheckedItems.Count > 0
                ? lstUsuarios.CheckedItems.Cast<UsuarioItem>().ToList()
                : lstUsuarios.SelectedItem is UsuarioItem item ? new List<UsuarioItem> { item } : new List<UsuarioItem>();
            if (elegidos.Count == 0)
            {
                // None leaves the dialog open and the public properties untouched.
                DialogResult = DialogResult.None;
                return;
            }
            // The first chosen item is the one CodigoUsuario and NombreUsuario expose.
            CodigoUsuario = elegidos[0].Codigo;
            NombreUsuario = elegidos[0].Nombre;
            listaUsuarios = elegidos.Select(u => u.Codigo).ToList();
            listaNombresUsuario = elegidos.Select(u => u.Nombre).ToList();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtFiltro_TextChanged(object sender, EventArgs e)
        {
            if (tabla != null) Filtrar();
        }

        private void txtFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow in the filter box moves focus into a non-empty list.
            if (e.KeyCode == Keys.Down && lstUsuarios.Items.Count > 0) ActiveControl = lstUsuarios;
        }

        private void lstUsuarios_DoubleClick(object sender, EventArgs e)
        {
            // In search mode clicks toggle checks, so a double click does not accept there.
            if (!modoBusqueda) Aceptar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// CheckedListBox shows each item's ToString, so the item carries its display text while
        /// keeping the code and plain name for Aceptar.
        /// </summary>
        private class UsuarioItem
        {
            public int Codigo { get; }
            public string Nombre { get; }
            private readonly string texto;

            public UsuarioItem(int codigo, string nombre, string texto)
            {
                Codigo = codigo;
                Nombre = nombre;
                this.texto = texto;
            }

            public override string ToString() => texto;
        }

        /// <summary>
        /// Docking is laid out from the last added control back: pnlBotones takes the bottom,
        /// chkAnclarPanel sits above it, txtFiltro takes the top and lstUsuarios fills the rest.
        /// Enter clicks btnAceptar; Escape uses btnCancelar, whose DialogResult closes the dialog
        /// with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFiltro = new System.Windows.Forms.TextBox();
            this.lstUsuarios = new System.Windows.Forms.CheckedListBox();
            this.chkAnclarPanel = new System.Windows.Forms.CheckBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFiltro
            // 
            this.txtFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.TabIndex = 0;
            this.txtFiltro.TextChanged += new System.EventHandler(this.txtFiltro_TextChanged);
            this.txtFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFiltro_KeyDown);
            // 
            // lstUsuarios
            // 
            this.lstUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstUsuarios.IntegralHeight = false;
            this.lstUsuarios.Name = "lstUsuarios";
            this.lstUsuarios.TabIndex = 1;
            this.lstUsuarios.DoubleClick += new System.EventHandler(this.lstUsuarios_DoubleClick);
            // 
            // chkAnclarPanel
            // 
            this.chkAnclarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkAnclarPanel.Name = "chkAnclarPanel";
            this.chkAnclarPanel.Size = new System.Drawing.Size(400, 24);
            this.chkAnclarPanel.TabIndex = 2;
            this.chkAnclarPanel.Text = "Anclar el panel de usuarios";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(400, 56);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Location = new System.Drawing.Point(105, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(205, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // frmUsuarios
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(420, 460);
            this.Controls.Add(this.lstUsuarios);
            this.Controls.Add(this.txtFiltro);
            this.Controls.Add(this.chkAnclarPanel);
            this.Controls.Add(this.pnlBotones);
            this.KeyPreview = true;
            this.Name = "frmUsuarios";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selecciona un usuario";
            this.Load += new System.EventHandler(this.frmUsuarios_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
