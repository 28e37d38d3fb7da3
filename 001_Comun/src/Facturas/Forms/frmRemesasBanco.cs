/*
 * Lets the user pick the bank for a new remittance and then creates that remittance from a table
 * of collection rows. Each constructor stores the rows and a grouping flag, and Load binds five
 * combos to a single bank list. Any change in a combo looks up the bank by its Id and copies its
 * name, account, IBAN, company and tax id into all five fields. The accept button checks the
 * fields, builds the remittance from the rows that still need it and can open a dialog that writes
 * a file for it.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Servicios.ServicioRemesas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    using AppContext = Comun.AppContext.AppContext;

    public class frmRemesasBanco : LorreVik
    {
        /// <summary>
        /// Rows whose "id" column holds collection-forecast ids; GenerarRemesa reads this, so it
        /// must be set before accepting.
        /// </summary>
        private DataTable _tablaCobros;
        private bool _remesasAgrupadas;
        /// <summary>
        /// Bank loaded by the last combo change; it starts as an empty object whenever the
        /// selection is null.
        /// </summary>
        private bancos _bancoRemesas;
        /// <summary>
        /// Remittance returned by GenerarRemesa and handed to the file-format dialog.
        /// </summary>
        private remesas _remesas;
        private bool remesasAgrupadas;
        private System.Windows.Forms.Panel pnlDatosBanco;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo mnTxtComentario;
        private Controles.MNCampo mnCmbNIF;
        private Controles.MNCampo mnCmbEmpresa;
        private Controles.MNCampo mnCmbIBAN;
        private Controles.MNCampo mnCmbCCC;
        private Controles.MNCampo mnCmbBanco;
        private Controles.LabelMN labelMN6;
        private Controles.LabelMN labelMN5;
        private Controles.LabelMN labelMN4;
        private Controles.LabelMN labelMN3;
        private Controles.LabelMN labelMN2;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Panel panel1;
        private IContainer components = null;

        public frmRemesasBanco()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it subscribes to combos that only exist once
            // that method has run.
            CargarEventos();
        }

        public frmRemesasBanco(DataTable tbCobros, bool remesasAgrupadas)
        {
            InitializeComponent();
            _tablaCobros = tbCobros;
            _remesasAgrupadas = remesasAgrupadas;
            CargarEventos();
        }

        public frmRemesasBanco(DataRow row, bool remesasAgrupadas)
        {
            InitializeComponent();
            // Copies only the rows whose id equals the given row's id into a new table;
            // CopyToDataTable throws if that select matches nothing.
            _tablaCobros = (row.Table.Select("id =" + row["id"].ToString())).CopyToDataTable();
            _remesasAgrupadas = remesasAgrupadas;
            CargarEventos();
        }

        List<DataRow> FiltrarTablaRecibos(DataTable tbCobros)
        {
            var results = tbCobros.Select("formapago='Recibo' OR formapago1='Recibo'");
            return results.ToList();
        }

        private void CargarEventos()
        {
            mnCmbBanco.CampoCombo.SelectedValueChanged += CargarCCC;
            mnCmbCCC.CampoCombo.SelectedValueChanged += CargarCCC;
            mnCmbIBAN.CampoCombo.SelectedValueChanged += CargarCCC;
            mnCmbEmpresa.CampoCombo.SelectedValueChanged += CargarCCC;
            mnCmbNIF.CampoCombo.SelectedValueChanged += CargarCCC;
        }

        /// <summary>
        /// The combos share one data source whose ValueMember is "Id", so the sender's
        /// SelectedValue is always a bank id, whichever combo changed.
        /// </summary>
        private void CargarCCC(object sender, EventArgs e)
        {
            var combo = (MNComboBox)sender;
            _bancoRemesas = new bancos();
            if (combo.SelectedValue != null)
            {
                var banco = ServicioBancos.buscarBancos(AppContext.instancia, AppContext.numEmpresa, Convert.ToInt32(combo.SelectedValue.ToString()));
                mnCmbBanco.Text = banco.banco;
                mnCmbCCC.Text = banco.cuenta;
                mnCmbIBAN.Text = banco.IBAN;
                mnCmbEmpresa.Text = banco.empresa;
                mnCmbNIF.Text = banco.nifcif;
                _bancoRemesas = banco;
            }
        }

        /// <summary>
        /// Every combo gets the same DataTable, so they share one currency manager in the form's
        /// BindingContext and keep the same position. Each combo shows a different column but has
        /// the same Id value.
        /// </summary>
        private void frmRemesasBanco_Load(object sender, EventArgs e)
        {
            var tablaBancos = ServicioBancos.obtenerListaBancos(AppContext.instancia, AppContext.numEmpresa);
            ((ComboBox)mnCmbBanco.CampoCombo).ValueMember = "Id";            
            ((ComboBox)mnCmbBanco.CampoCombo).DisplayMember = "banco";
            ((ComboBox)mnCmbBanco.CampoCombo).DataSource = tablaBancos;
            ((ComboBox)mnCmbCCC.CampoCombo).ValueMember = "Id";
            ((ComboBox)mnCmbCCC.CampoCombo).DisplayMember = "cuenta";
            ((ComboBox)mnCmbCCC.CampoCombo).DataSource = tablaBancos;
            ((ComboBox)mnCmbIBAN.CampoCombo).ValueMember = "Id";
            ((ComboBox)mnCmbIBAN.CampoCombo).DisplayMember = "IBAN";
            ((ComboBox)mnCmbIBAN.CampoCombo).DataSource = tablaBancos;
            ((ComboBox)mnCmbEmpresa.CampoCombo).ValueMember = "Id";
            ((ComboBox)mnCmbEmpresa.CampoCombo).DisplayMember = "empresa";
            ((ComboBox)mnCmbEmpresa.CampoCombo).DataSource = tablaBancos;
            ((ComboBox)mnCmbNIF.CampoCombo).ValueMember = "Id";
            ((ComboBox)mnCmbNIF.CampoCombo).DisplayMember = "nifcif";
            ((ComboBox)mnCmbNIF.CampoCombo).DataSource = tablaBancos;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Nothing is created unless all five bank fields show text.
            if (ComprobarDatosSeleccionados())
            {
                GenerarRemesa();
                if (MessageBoxHelper.Confirm("¿Deseas crear un archivo con los recibos de esta remesa?"))
                {
                    using (var f = new frmRemesasFormato(Convert.ToInt32(mnCmbBanco.CampoCombo.SelectedValue.ToString()), mnTxtComentario.Text, _remesas, _remesasAgrupadas))
                    {
                        // Hides this form while the format dialog is modal; Close then runs
                        // whether or not a file was requested.
                        this.Hide();
                        f.ShowDialog();
                    }
                }
                this.Close();
            }
            else
            {
                MessageBoxHelper.ShowInfo("Por favor, verifica que los datos del banco estén completos antes de generar remesas.");
            }
        }

        private bool ComprobarDatosSeleccionados()
        {
            // Checks only the displayed texts, not that _bancoRemesas was actually loaded from a
            // selection.
            return !String.IsNullOrEmpty(mnCmbBanco.CampoCombo.Text) && !String.IsNullOrEmpty(mnCmbCCC.CampoCombo.Text) && !String.IsNullOrEmpty(mnCmbIBAN.CampoCombo.Text) && !String.IsNullOrEmpty(mnCmbEmpresa.CampoCombo.Text) && !String.IsNullOrEmpty(mnCmbNIF.CampoCombo.Text);
        }

        private void GenerarRemesa()
        {
            var srvRemesas = new Modelo.Servicios.ServicioRemesas.ServicioRemesas();
            var prevCobroRemesar = new List<prevcobros>();
            foreach(DataRow dr in _tablaCobros.Rows)
            {
                // The (int) cast requires the "id" column to hold boxed Int32 values.
                var prevCobro = ServicioCobros.buscarPrevisionCobro(AppContext.instancia, AppContext.numEmpresa, (int)dr["id"], true);
                if (ServicioFacturacion.EsFormaCobroRecibo(prevCobro.formapago))
                {
                    var linereme = new linereme();
                    linereme = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(AppContext.instancia, AppContext.numEmpresa, prevCobro.id);
                    // A forecast that already has a remittance line is skipped, so running this
                    // again on the same rows adds no duplicates.
                    if(linereme == null)
                        prevCobroRemesar.Add(prevCobro);
                }
            }
            // The remittance is dated now and gets the comment and chosen bank; the list is passed
            // even when every row was filtered out.
            _remesas = srvRemesas.crearRemesaDesdePrevisiones(AppContext.instancia, AppContext.numEmpresa, DateTime.Now, mnTxtComentario.CampoTexto.Text, _bancoRemesas, prevCobroRemesar);
            if (_remesasAgrupadas)
            {
                // Grouping works on the id of the remittance just created, so it must follow its
                // creation.
                srvRemesas.CrearAgrLineremeAgrupadasPorRemesa(AppContext.instancia, AppContext.numEmpresa, _remesas.idremesa);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the button clicks and Load; the combos get their data only
        /// in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatosBanco = new System.Windows.Forms.Panel();
            this.mnTxtComentario = new Controles.MNCampo();
            this.mnCmbNIF = new Controles.MNCampo();
            this.mnCmbEmpresa = new Controles.MNCampo();
            this.mnCmbIBAN = new Controles.MNCampo();
            this.mnCmbCCC = new Controles.MNCampo();
            this.mnCmbBanco = new Controles.MNCampo();
            this.labelMN6 = new Controles.LabelMN();
            this.labelMN5 = new Controles.LabelMN();
            this.labelMN4 = new Controles.LabelMN();
            this.labelMN3 = new Controles.LabelMN();
            this.labelMN2 = new Controles.LabelMN();
            this.labelMN1 = new Controles.LabelMN();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDatosBanco.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosBanco
            // 
            this.pnlDatosBanco.BackColor = System.Drawing.Color.White;
            this.pnlDatosBanco.Controls.Add(this.mnTxtComentario);
            this.pnlDatosBanco.Controls.Add(this.mnCmbNIF);
            this.pnlDatosBanco.Controls.Add(this.mnCmbEmpresa);
            this.pnlDatosBanco.Controls.Add(this.mnCmbIBAN);
            this.pnlDatosBanco.Controls.Add(this.mnCmbCCC);
            this.pnlDatosBanco.Controls.Add(this.mnCmbBanco);
            this.pnlDatosBanco.Controls.Add(this.labelMN6);
            this.pnlDatosBanco.Controls.Add(this.labelMN5);
            this.pnlDatosBanco.Controls.Add(this.labelMN4);
            this.pnlDatosBanco.Controls.Add(this.labelMN3);
            this.pnlDatosBanco.Controls.Add(this.labelMN2);
            this.pnlDatosBanco.Controls.Add(this.labelMN1);
            this.pnlDatosBanco.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosBanco.Name = "pnlDatosBanco";
            this.pnlDatosBanco.Size = new System.Drawing.Size(387, 323);
            this.pnlDatosBanco.TabIndex = 0;
            // 
            // mnTxtComentario
            // 
            this.mnTxtComentario.AutoHideBorder = false;
            this.mnTxtComentario.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtComentario.CambiarUbicacionEtiqueta = true;
            this.mnTxtComentario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTxtComentario.ColumnasQueOcupa = 0;
            this.mnTxtComentario.Etiqueta = "";
            this.mnTxtComentario.FilasQueOcupa = 0;
            this.mnTxtComentario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtComentario.Location = new System.Drawing.Point(71, 238);
            this.mnTxtComentario.MaxLength = 0;
            this.mnTxtComentario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtComentario.Name = "mnTxtComentario";
            this.mnTxtComentario.Size = new System.Drawing.Size(300, 46);
            this.mnTxtComentario.SoloLectura = false;
            this.mnTxtComentario.TabIndex = 11;
            this.mnTxtComentario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTxtComentario.Valor = "";
            // 
            // mnCmbNIF
            // 
            this.mnCmbNIF.AutoHideBorder = false;
            this.mnCmbNIF.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbNIF.CambiarUbicacionEtiqueta = true;
            this.mnCmbNIF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbNIF.ColumnasQueOcupa = 0;
            this.mnCmbNIF.Etiqueta = "";
            this.mnCmbNIF.FilasQueOcupa = 0;
            this.mnCmbNIF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbNIF.Location = new System.Drawing.Point(71, 191);
            this.mnCmbNIF.MaxLength = 0;
            this.mnCmbNIF.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbNIF.Name = "mnCmbNIF";
            this.mnCmbNIF.Size = new System.Drawing.Size(300, 46);
            this.mnCmbNIF.SoloLectura = false;
            this.mnCmbNIF.TabIndex = 10;
            this.mnCmbNIF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbNIF.Valor = "";
            // 
            // mnCmbEmpresa
            // 
            this.mnCmbEmpresa.AutoHideBorder = false;
            this.mnCmbEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbEmpresa.CambiarUbicacionEtiqueta = true;
            this.mnCmbEmpresa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbEmpresa.ColumnasQueOcupa = 0;
            this.mnCmbEmpresa.Etiqueta = "";
            this.mnCmbEmpresa.FilasQueOcupa = 0;
            this.mnCmbEmpresa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbEmpresa.Location = new System.Drawing.Point(71, 144);
            this.mnCmbEmpresa.MaxLength = 0;
            this.mnCmbEmpresa.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbEmpresa.Name = "mnCmbEmpresa";
            this.mnCmbEmpresa.Size = new System.Drawing.Size(300, 43);
            this.mnCmbEmpresa.SoloLectura = false;
            this.mnCmbEmpresa.TabIndex = 9;
            this.mnCmbEmpresa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbEmpresa.Valor = "";
            // 
            // mnCmbIBAN
            // 
            this.mnCmbIBAN.AutoHideBorder = false;
            this.mnCmbIBAN.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbIBAN.CambiarUbicacionEtiqueta = true;
            this.mnCmbIBAN.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbIBAN.ColumnasQueOcupa = 0;
            this.mnCmbIBAN.Etiqueta = "";
            this.mnCmbIBAN.FilasQueOcupa = 0;
            this.mnCmbIBAN.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbIBAN.Location = new System.Drawing.Point(71, 97);
            this.mnCmbIBAN.MaxLength = 0;
            this.mnCmbIBAN.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbIBAN.Name = "mnCmbIBAN";
            this.mnCmbIBAN.Size = new System.Drawing.Size(300, 46);
            this.mnCmbIBAN.SoloLectura = false;
            this.mnCmbIBAN.TabIndex = 8;
            this.mnCmbIBAN.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbIBAN.Valor = "";
            // 
            // mnCmbCCC
            // 
            this.mnCmbCCC.AutoHideBorder = false;
            this.mnCmbCCC.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbCCC.CambiarUbicacionEtiqueta = true;
            this.mnCmbCCC.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbCCC.ColumnasQueOcupa = 0;
            this.mnCmbCCC.Etiqueta = "";
            this.mnCmbCCC.FilasQueOcupa = 0;
            this.mnCmbCCC.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbCCC.Location = new System.Drawing.Point(71, 50);
            this.mnCmbCCC.MaxLength = 0;
            this.mnCmbCCC.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbCCC.Name = "mnCmbCCC";
            this.mnCmbCCC.Size = new System.Drawing.Size(300, 48);
            this.mnCmbCCC.SoloLectura = false;
            this.mnCmbCCC.TabIndex = 7;
            this.mnCmbCCC.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbCCC.Valor = "";
            // 
            // mnCmbBanco
            // 
            this.mnCmbBanco.AutoHideBorder = false;
            this.mnCmbBanco.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbBanco.CambiarUbicacionEtiqueta = true;
            this.mnCmbBanco.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbBanco.ColumnasQueOcupa = 0;
            this.mnCmbBanco.Etiqueta = "";
            this.mnCmbBanco.FilasQueOcupa = 0;
            this.mnCmbBanco.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbBanco.LeftLabel = 0;
            this.mnCmbBanco.Location = new System.Drawing.Point(71, 3);
            this.mnCmbBanco.MaxLength = 0;
            this.mnCmbBanco.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbBanco.Name = "mnCmbBanco";
            this.mnCmbBanco.Size = new System.Drawing.Size(300, 46);
            this.mnCmbBanco.SoloLectura = false;
            this.mnCmbBanco.TabIndex = 6;
            this.mnCmbBanco.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbBanco.Valor = "";
            // 
            // labelMN6
            // 
            this.labelMN6.AutoSize = true;
            this.labelMN6.campoTipoFicherocli = null;
            this.labelMN6.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN6.LlaveEtiexcel = null;
            this.labelMN6.LlaveIni = null;
            this.labelMN6.Location = new System.Drawing.Point(13, 261);
            this.labelMN6.Name = "labelMN6";
            this.labelMN6.SeccionIni = null;
            this.labelMN6.Size = new System.Drawing.Size(63, 13);
            this.labelMN6.TabIndex = 5;
            this.labelMN6.TablaEtiexcel = null;
            this.labelMN6.Text = "Comentario:";
            // 
            // labelMN5
            // 
            this.labelMN5.AutoSize = true;
            this.labelMN5.campoTipoFicherocli = null;
            this.labelMN5.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN5.LlaveEtiexcel = null;
            this.labelMN5.LlaveIni = null;
            this.labelMN5.Location = new System.Drawing.Point(13, 216);
            this.labelMN5.Name = "labelMN5";
            this.labelMN5.SeccionIni = null;
            this.labelMN5.Size = new System.Drawing.Size(54, 13);
            this.labelMN5.TabIndex = 4;
            this.labelMN5.TablaEtiexcel = null;
            this.labelMN5.Text = "NIF / CIF:";
            // 
            // labelMN4
            // 
            this.labelMN4.AutoSize = true;
            this.labelMN4.campoTipoFicherocli = null;
            this.labelMN4.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN4.LlaveEtiexcel = null;
            this.labelMN4.LlaveIni = null;
            this.labelMN4.Location = new System.Drawing.Point(13, 166);
            this.labelMN4.Name = "labelMN4";
            this.labelMN4.SeccionIni = null;
            this.labelMN4.Size = new System.Drawing.Size(51, 13);
            this.labelMN4.TabIndex = 3;
            this.labelMN4.TablaEtiexcel = null;
            this.labelMN4.Text = "Empresa:";
            // 
            // labelMN3
            // 
            this.labelMN3.AutoSize = true;
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new System.Drawing.Point(13, 121);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new System.Drawing.Size(35, 13);
            this.labelMN3.TabIndex = 2;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "IBAN:";
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(13, 73);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(37, 13);
            this.labelMN2.TabIndex = 1;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "C.C.C:";
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(13, 26);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(41, 13);
            this.labelMN1.TabIndex = 0;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Banco:";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(88, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(193, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAceptar);
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Location = new System.Drawing.Point(12, 340);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 53);
            this.panel1.TabIndex = 4;
            // 
            // frmRemesasBanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 410);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlDatosBanco);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemesasBanco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta Remesa";
            this.Load += new System.EventHandler(this.frmRemesasBanco_Load);
            this.pnlDatosBanco.ResumeLayout(false);
            this.pnlDatosBanco.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
