/*
 * Dialog that loads all LexNET subjects once on Load and shows them in a read-only grid. It
 * narrows the view with a DataView row filter built from the search box and from the behaviour
 * chosen in the constructor. Aceptar, or a double click on a row, reads the selected row's dn and
 * fetches the full subject into Destinatario. When nothing is selected, DialogResult is reset to
 * None so the form stays open. TipoMensaje is kept only for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo.Lexnet;
using Modelo.Lexnet.Datos;
using Modelo.Lexnet.Entidades;
using TipoCampo = Modelo.Configuracion.Visualizacion.TipoCampo;

namespace Comun.Lexnet
{
    /// <summary>
    /// Busca un destinatario de LexNET entre los sujetos activos (por nombre, apellidos, número
    /// de colegiado o partido judicial) para enlazarlo con una ficha. Con el comportamiento
    /// procurador solo se ofrecen procuradores; con especifico, cualquier sujeto.
    /// </summary>
    public class frmBuscarDestinatario : LorreVik
    {
        public enum Comportamiento
        {
            especifico,
            procurador
        }

        private readonly Comportamiento _comportamiento;
        /// <summary>
        /// Null until Load runs; Filtrar does nothing while it is null.
        /// </summary>
        private DataTable _sujetos;

        public CatalogosLexnet.TipoMensaje TipoMensaje { get; }

        /// <summary>
        /// El sujeto elegido al aceptar; null si no se eligió ninguno.
        /// </summary>
        public LexnetSujetos Destinatario { get; private set; }

        public frmBuscarDestinatario(Comportamiento comportamiento, CatalogosLexnet.TipoMensaje tipoMensaje)
        {
            _comportamiento = comportamiento;
            TipoMensaje = tipoMensaje;
            InitializeComponent();
        }

        private void CrearRejilla()
        {
            grid.ClaveRegistro = @"Comun\Lexnet\BuscarDestinatario\grid";
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            // The dn column holds the key that btnAceptar_Click passes to buscarSujeto.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "dn", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Primer apellido", "apellido1", 120));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Segundo apellido", "apellido2", 120));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nº colegiado", "codigoColegiado", 80));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Colectivo", "subtipo", 90));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Partido judicial", "partidoJudicial", 90));
            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = "nombre";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        private void Filtrar()
        {
            if (_sujetos == null) return;
            List<string> condiciones = new List<string>();
            // In procurador mode every filter requires subtipo to be the procuradores entity type,
            // even when the search text is empty.
            if (_comportamiento == Comportamiento.procurador)
                condiciones.Add(string.Format("subtipo = '{0}'", CatalogosLexnet.TipoEntidad.procuradores));

            // Escapes the text for a DataView LIKE pattern: a quote is doubled, and [, % and * are
            // wrapped in brackets so they match literally, so o'ne 50% becomes o''ne 50[%]. The [
            // is replaced before % and *, so the brackets added for those two are not escaped
            // again.
            string texto = ((string)txtBuscar.Valor ?? "").Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            if (texto.Length > 0)
                condiciones.Add(string.Format("(nombre LIKE '%{0}%' OR apellido1 LIKE '%{0}%' OR apellido2 LIKE '%{0}%' OR codigoColegiado LIKE '%{0}%' OR partidoJudicial LIKE '%{0}%')", texto));

            // Conditions are joined with AND. With no conditions the filter is an empty string,
            // which shows every row.
            _sujetos.DefaultView.RowFilter = string.Join(" AND ", condiciones);
        }

        private void frmBuscarDestinatario_Load(object sender, EventArgs e)
        {
            GlobalesLexnet.comprobarDummyLexnet(AppContext.AppContext.ContextoUsu);
            CrearRejilla();
            _sujetos = GlobalesLexnet.servicioDatos.obtenerSujetos(GlobalesLexnet.propiedades);
            // The filter is set before binding, so the grid's first display is already filtered.
            Filtrar();
            grid.DataSource = _sujetos.DefaultView;
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            Filtrar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                // Resetting to None keeps the dialog open so the user can still pick a row.
                DialogResult = DialogResult.None;
                return;
            }
            string dn = Convert.ToString(grid.SelectedRows[0].Cells["dn"].Value);
            Destinatario = GlobalesLexnet.servicioDatos.buscarSujeto(GlobalesLexnet.propiedades, dn);
            DialogResult = DialogResult.OK;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double clicks on the header have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
                btnAceptar_Click(sender, e);
        }

        #region DISEÑO

        private IContainer components = null;

        private Panel pnlBuscar;
        private MNCampo txtBuscar;
        private DaltaVia_WinForms btnBuscar;
        private GarraNix grid;
        private Panel pnlBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the three buttons the same look; each button's position and text are set after
        /// this call.
        /// </summary>
        private static void EstiloBoton(DaltaVia_WinForms boton)
        {
            boton.BackColor = Color.FromArgb(102, 102, 102);
            boton.FlatAppearance.BorderSize = 0;
            boton.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            boton.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            boton.FlatStyle = FlatStyle.Flat;
            boton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            boton.ForeColor = Color.White;
            boton.Size = new Size(90, 40);
            boton.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// The grid is added to Controls before the top and bottom panels, so it is docked last and
        /// fills the space between them. Cancelar closes the dialog through its DialogResult, while
        /// Aceptar closes it through its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBuscar = new Panel();
            this.txtBuscar = new MNCampo();
            this.btnBuscar = new DaltaVia_WinForms();
            this.grid = new GarraNix();
            this.pnlBotonera = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlBuscar.SuspendLayout();
            ((ISupportInitialize)this.grid).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBuscar
            // 
            this.pnlBuscar.BackColor = Color.White;
            this.pnlBuscar.Controls.Add(this.txtBuscar);
            this.pnlBuscar.Controls.Add(this.btnBuscar);
            this.pnlBuscar.Dock = DockStyle.Top;
            this.pnlBuscar.Location = new Point(10, 10);
            this.pnlBuscar.Name = "pnlBuscar";
            this.pnlBuscar.Size = new Size(700, 56);
            this.pnlBuscar.TabIndex = 0;
            // 
            // txtBuscar
            // 
            this.txtBuscar.AutoHideBorder = false;
            this.txtBuscar.BackColor = SystemColors.Window;
            this.txtBuscar.Color = Color.FromArgb(33, 33, 33);
            this.txtBuscar.ColumnasQueOcupa = 1;
            this.txtBuscar.Etiqueta = "Nombre, apellidos, nº colegiado o partido judicial";
            this.txtBuscar.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtBuscar.Location = new Point(3, 5);
            this.txtBuscar.MinimumSize = new Size(0, 43);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new Size(590, 46);
            this.txtBuscar.TabIndex = 0;
            this.txtBuscar.Tipo = TipoCampo.Texto;
            // 
            // btnBuscar
            // 
            EstiloBoton(this.btnBuscar);
            this.btnBuscar.Location = new Point(605, 8);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.TabIndex = 1;
            this.btnBuscar.Text = "&Buscar";
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(10, 66);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(700, 300);
            this.grid.TabIndex = 1;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(10, 366);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(700, 63);
            this.pnlBotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            EstiloBoton(this.btnCancelar);
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(353, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            EstiloBoton(this.btnAceptar);
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.Location = new Point(257, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmBuscarDestinatario
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(720, 429);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlBuscar);
            this.Controls.Add(this.pnlBotonera);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBuscarDestinatario";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Buscar destinatario LexNET";
            this.Load += new EventHandler(this.frmBuscarDestinatario_Load);
            this.pnlBuscar.ResumeLayout(false);
            ((ISupportInitialize)this.grid).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
