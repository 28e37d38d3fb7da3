/*
 * Dialog for one bien record. On Load it creates a blank record when no id was given. It fills
 * each field control from the BienesInmuebles property with the same name, found by reflection,
 * and passes the id to the owners and seizures panels. On accept it re-reads the record, copies
 * every field back with type conversion and updates it. FormClosing deletes the blank record if a
 * new one was not accepted. _idBien and _esAlta carry the state across these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using TipoBien = Modelo.Servicios.ServicioBienesInmuebles.ServicioBienesInmuebles.TipoBien;
using TipoCampo = Modelo.Configuracion.Visualizacion.TipoCampo;

namespace Comun.Expedientes.Pestañas.Bienes
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Ficha de un bien del expediente, con sus propietarios y sus embargos. Un bien nuevo se
    /// guarda al abrir la ficha, para que propietarios y embargos tengan a quién colgar; si la
    /// ficha no se acepta, se borra otra vez.
    /// </summary>
    public class frmEditarBienInmueble : LorreVik
    {
        #region ATRIBUTOS

        /// <summary>
        /// Passed to Disenho.CalcularTamañoCampo together with each field's ColumnasQueOcupa to
        /// size the fields against the panel width.
        /// </summary>
        private const int NUM_COLUMNAS = 4;

        private readonly ContextoUsu _contexto;
        private readonly int _inumexp;
        private readonly int _iyear;
        /// <summary>
        /// Null for a new record until CargarDatos creates one; set back to null when FormClosing
        /// deletes that record.
        /// </summary>
        private int? _idBien;
        /// <summary>
        /// True only when the dialog opened without an id; decides whether closing without OK
        /// deletes the record.
        /// </summary>
        private bool _esAlta;

        private List<MNCampo> _mnCampos = null;
        /// <summary>
        /// Filled lazily from pnlDatos on first use and then cached, so it reflects the controls
        /// present at that moment.
        /// </summary>
        private List<MNCampo> MnCampos => _mnCampos ?? (_mnCampos = Disenho.ObtenerListadoMnCampos(pnlDatos));

        private string _instancia => _contexto.instancia;
        private int _numEmpresa => _contexto.numEmpresa;

        /// <summary>
        /// After the dialog closes, this holds the saved record's id, or null when a new record was
        /// discarded.
        /// </summary>
        public int? IdBienSeleccionado => _idBien;

        #endregion

        #region CONSTRUCTOR

        public frmEditarBienInmueble(ContextoUsu contexto, int inumexp, int iyear, int? idBien)
        {
            _contexto = contexto;
            _inumexp = inumexp;
            _iyear = iyear;
            _idBien = idBien;
            InitializeComponent();
        }

        #endregion

        #region METODOS PRIVADOS

        /// <summary>
        /// Runs on Load and on every Resize so field widths follow the panel; controls that are not
        /// MNCampo are only repainted.
        /// </summary>
        private void AjustarCampos()
        {
            foreach (Control control in pnlDatos.Controls)
            {
                if (control is MNCampo campo)
                    campo.Width = Disenho.CalcularTamañoCampo(campo.ColumnasQueOcupa, NUM_COLUMNAS, pnlDatos.Width, 56);
                control.Invalidate();
            }
        }

        private void CargarDatos()
        {
            _esAlta = !_idBien.HasValue;
            if (_esAlta)
                _idBien = ServicioBienesInmuebles.CrearBienesinmuebles(_instancia, _numEmpresa, new BienesInmuebles() { inumexp = _inumexp, iyear = _iyear, tipo = "" });

            BienesInmuebles bien = ServicioBienesInmuebles.BuscarBienesinmuebles(_instancia, _numEmpresa, _idBien.Value);

            // Load runs once per form, so the combo items are added only once.
            foreach (TipoBien tipoBien in Enum.GetValues(typeof(TipoBien)))
                tipo.CampoCombo.Items.Add(tipoBien.ToDescription());

            foreach (MNCampo campo in MnCampos)
            {
                // A control's Name must equal the property name exactly, for example "codpostal";
                // fields with no matching property are skipped instead of failing.
                PropertyInfo propiedad = typeof(BienesInmuebles).GetProperty(campo.Name);
                if (propiedad == null)
                    continue;
                campo.Valor = propiedad.GetValue(bien, null);
            }

            pnlPestañaPropietarios.CargarDatos(_contexto, _idBien.Value);
            // Receives the type as loaded; later type edits reach the panel only through the tab
            // change handler.
            pnlPestañaEmbargosBien.CargarDatos(_instancia, _numEmpresa, _idBien.Value, (string)tipo.Valor);
        }

        private void GuardarDatos()
        {
            // Re-reading from the store keeps stored values for properties that have no matching
            // field.
            BienesInmuebles bien = ServicioBienesInmuebles.BuscarBienesinmuebles(_instancia, _numEmpresa, _idBien.Value);

            foreach (MNCampo campo in MnCampos)
            {
                PropertyInfo propiedad = typeof(BienesInmuebles).GetProperty(campo.Name);
                if (propiedad == null)
                    continue;

                // Nullable targets are unwrapped, so text bound for a decimal? property is
                // converted as decimal, using the current culture.
                Type t = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                object valor = null;
                if (campo.Valor is string texto)
                {
                    try
                    {
                        // Cleared text becomes null for non-string properties, and text that fails
                        // to convert is also stored as null instead of stopping the save. String
                        // properties keep the empty string.
                        valor = string.IsNullOrEmpty(texto) && t != typeof(string) ? null : Convert.ChangeType(texto, t);
                    }
                    catch
                    {
                        valor = null;
                    }
                }
                else if (campo.Valor != null)
                    valor = Convert.ChangeType(campo.Valor, t);

                propiedad.SetValue(bien, valor, null);
            }

            ServicioBienesInmuebles.ActualizarBienesinmuebles(_instancia, _numEmpresa, bien);
        }

        #endregion

        #region EVENTOS

        private void frmEditarBienInmueble_Load(object sender, EventArgs e)
        {
            // Decided before CargarDatos, which gives a new record its id.
            Text = !_idBien.HasValue ? "Alta Bien" : "Editar Bien";
            CargarDatos();
            AjustarCampos();
        }

        private void frmEditarBienInmueble_Resize(object sender, EventArgs e)
        {
            AjustarCampos();
        }

        /// <summary>
        /// Reloads only when the seizures page becomes selected; the owners panel is loaded once in
        /// CargarDatos.
        /// </summary>
        private void tabPestañas_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The seizure deadlines depend on the asset type shown now, saved or not.
            if (e.Page == pgEmbargos && _idBien.HasValue)
                pnlPestañaEmbargosBien.CargarDatos(_instancia, _numEmpresa, _idBien.Value, (string)tipo.Valor);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving first means FormClosing sees OK and keeps a new record; if GuardarDatos
            // throws, DialogResult is never set.
            GuardarDatos();
            DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without OK, so a new record is deleted in FormClosing.
            Close();
        }

        private void frmEditarBienInmueble_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Editing an existing bien never deletes anything, since _esAlta is false; clearing
            // _idBien keeps a second closing pass from deleting again.
            if (DialogResult != DialogResult.OK && _esAlta && _idBien.HasValue)
            {
                ServicioBienesInmuebles.EliminarBienesinmuebles(_instancia, _numEmpresa, _idBien.Value);
                _idBien = null;
            }
        }

        #endregion

        #region DISEÑO

        private IContainer components = null;

        private Panel pnlLabel;
        private Label lblTitulo;
        private FlowLayoutPanel pnlDatos;
        private MNCampo tipo;
        private MNCampo descripcion;
        private MNCampo direccion;
        private MNCampo codpostal;
        private MNCampo poblacion;
        private MNCampo provincia;
        private MNCampo numFinca;
        private MNCampo registro;
        private MNCampo numRegistro;
        private MNCampo localidadRegistral;
        private MNCampo fechaCargas;
        private MNCampo ocupantes;
        private MNCampo superficie;
        private MNCampo porConstruccion;
        private MNCampo nombrePerito;
        private MNCampo fechaNombramiento;
        private MNCampo fechaAceptacion;
        private MNCampo valorPericial;
        private MNCampo fechaValorPericial;
        private MNCampo fechaSubasta;
        private MNCampo entidad;
        private MNCampo resultado;
        private MNCampo valorSubasta;
        private MNCampo fechaValorSubasta;
        private MNCampo notas;
        private MNTabControl tabPestañas;
        private XtraTabPage pgPropietarios;
        private XtraTabPage pgEmbargos;
        private pnlPestañaPropietarios pnlPestañaPropietarios;
        private pnlPestañaEmbargosBien pnlPestañaEmbargosBien;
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
        /// 170 pixels per column is only the initial width, which AjustarCampos replaces;
        /// TextoGrande fields are 70 high and the rest 46. A maxLength of 0 is passed through
        /// unchanged for date, number and money fields.
        /// </summary>
        private MNCampo CrearCampo(string nombre, string etiqueta, TipoCampo tipoCampo, int columnas, int tabIndex, int maxLength = 0)
        {
            MNCampo campo = new MNCampo();
            campo.AutoHideBorder = false;
            campo.BackColor = SystemColors.Window;
            campo.Color = Color.FromArgb(33, 33, 33);
            campo.ColumnasQueOcupa = columnas;
            campo.Etiqueta = etiqueta;
            campo.FilasQueOcupa = 0;
            campo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            campo.MaxLength = maxLength;
            campo.MinimumSize = new Size(0, 43);
            campo.Name = nombre;
            campo.Size = new Size(170 * columnas, tipoCampo == TipoCampo.TextoGrande ? 70 : 46);
            campo.SoloLectura = false;
            campo.TabIndex = tabIndex;
            campo.Tipo = tipoCampo;
            return campo;
        }

        /// <summary>
        /// Each field's name must match a BienesInmuebles property for the reflection copy to reach
        /// it. OnAceptar and the Guardar button both run btnAceptar_Click, and Cancelar closes
        /// through its DialogResult and its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLabel = new Panel();
            this.lblTitulo = new Label();
            this.pnlDatos = new FlowLayoutPanel();
            this.tipo = CrearCampo("tipo", "Tipo de Bien", TipoCampo.ComboEditable, 1, 0, 255);
            this.descripcion = CrearCampo("descripcion", "Descripción", TipoCampo.Texto, 3, 1, 255);
            this.direccion = CrearCampo("direccion", "Dirección", TipoCampo.Texto, 2, 2, 255);
            this.codpostal = CrearCampo("codpostal", "C.P.", TipoCampo.Texto, 1, 3, 10);
            this.poblacion = CrearCampo("poblacion", "Población", TipoCampo.Texto, 1, 4, 255);
            this.provincia = CrearCampo("provincia", "Provincia", TipoCampo.Texto, 1, 5, 255);
            this.numFinca = CrearCampo("numFinca", "Num. Finca", TipoCampo.Texto, 1, 6, 255);
            this.registro = CrearCampo("registro", "Registro", TipoCampo.Texto, 1, 7, 255);
            this.numRegistro = CrearCampo("numRegistro", "Num. Registro", TipoCampo.Texto, 1, 8, 255);
            this.localidadRegistral = CrearCampo("localidadRegistral", "Localidad Registral", TipoCampo.Texto, 1, 9, 255);
            this.fechaCargas = CrearCampo("fechaCargas", "Fecha Cargas", TipoCampo.Fecha, 1, 10);
            this.ocupantes = CrearCampo("ocupantes", "Ocupantes", TipoCampo.Texto, 1, 11, 255);
            this.superficie = CrearCampo("superficie", "Superficie", TipoCampo.Texto, 1, 12, 255);
            this.porConstruccion = CrearCampo("porConstruccion", "% Construcción", TipoCampo.Numero_ha, 1, 13);
            this.nombrePerito = CrearCampo("nombrePerito", "Perito", TipoCampo.Texto, 1, 14, 255);
            this.fechaNombramiento = CrearCampo("fechaNombramiento", "Fecha Nombramiento", TipoCampo.Fecha, 1, 15);
            this.fechaAceptacion = CrearCampo("fechaAceptacion", "Fecha Aceptación", TipoCampo.Fecha, 1, 16);
            this.valorPericial = CrearCampo("valorPericial", "Valor Pericial", TipoCampo.Money, 1, 17);
            this.fechaValorPericial = CrearCampo("fechaValorPericial", "Fecha Valor Pericial", TipoCampo.Fecha, 1, 18);
            this.fechaSubasta = CrearCampo("fechaSubasta", "Fecha Subasta", TipoCampo.Fecha, 1, 19);
            this.entidad = CrearCampo("entidad", "Entidad", TipoCampo.Texto, 1, 20, 255);
            this.resultado = CrearCampo("resultado", "Resultado Subasta", TipoCampo.Texto, 1, 21, 255);
            this.valorSubasta = CrearCampo("valorSubasta", "Valor Subasta", TipoCampo.Money, 1, 22);
            this.fechaValorSubasta = CrearCampo("fechaValorSubasta", "Fecha Valor Subasta", TipoCampo.Fecha, 1, 23);
            this.notas = CrearCampo("notas", "Notas", TipoCampo.TextoGrande, 4, 24);
            this.tabPestañas = new MNTabControl();
            this.pgPropietarios = new XtraTabPage();
            this.pgEmbargos = new XtraTabPage();
            this.pnlPestañaPropietarios = new pnlPestañaPropietarios();
            this.pnlPestañaEmbargosBien = new pnlPestañaEmbargosBien();
            this.pnlBotonera = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlLabel.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            ((ISupportInitialize)this.tabPestañas).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.pgPropietarios.SuspendLayout();
            this.pgEmbargos.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLabel
            // 
            this.pnlLabel.BackColor = Color.White;
            this.pnlLabel.Controls.Add(this.lblTitulo);
            this.pnlLabel.Dock = DockStyle.Top;
            this.pnlLabel.Location = new Point(10, 10);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new Size(760, 36);
            this.pnlLabel.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(9, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(50, 20);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Bien";
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoScroll = true;
            this.pnlDatos.BackColor = Color.White;
            this.pnlDatos.Controls.AddRange(new Control[] {
                this.tipo, this.descripcion, this.direccion, this.codpostal, this.poblacion, this.provincia,
                this.numFinca, this.registro, this.numRegistro, this.localidadRegistral, this.fechaCargas,
                this.ocupantes, this.superficie, this.porConstruccion, this.nombrePerito, this.fechaNombramiento,
                this.fechaAceptacion, this.valorPericial, this.fechaValorPericial, this.fechaSubasta, this.entidad,
                this.resultado, this.valorSubasta, this.fechaValorSubasta, this.notas });
            this.pnlDatos.Dock = DockStyle.Top;
            this.pnlDatos.Location = new Point(10, 46);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new Padding(10, 5, 10, 5);
            this.pnlDatos.Size = new Size(760, 390);
            this.pnlDatos.TabIndex = 1;
            // 
            // tabPestañas
            // 
            this.tabPestañas.ClaveRegistro = "Comun\\Expedientes\\EditarBienInmueble\\tabPestañas";
            this.tabPestañas.Dock = DockStyle.Fill;
            this.tabPestañas.Location = new Point(10, 436);
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.pgPropietarios;
            this.tabPestañas.Size = new Size(760, 200);
            this.tabPestañas.TabIndex = 2;
            this.tabPestañas.TabPages.AddRange(new XtraTabPage[] { this.pgPropietarios, this.pgEmbargos });
            this.tabPestañas.SelectedPageChanged += new TabPageChangedEventHandler(this.tabPestañas_SelectedPageChanged);
            // 
            // pgPropietarios
            // 
            this.pgPropietarios.Controls.Add(this.pnlPestañaPropietarios);
            this.pgPropietarios.Name = "pgPropietarios";
            this.pgPropietarios.Size = new Size(760, 170);
            this.pgPropietarios.Text = "Propietarios";
            // 
            // pnlPestañaPropietarios
            // 
            this.pnlPestañaPropietarios.Dock = DockStyle.Fill;
            this.pnlPestañaPropietarios.Location = new Point(0, 0);
            this.pnlPestañaPropietarios.Name = "pnlPestañaPropietarios";
            this.pnlPestañaPropietarios.Size = new Size(760, 170);
            this.pnlPestañaPropietarios.TabIndex = 0;
            // 
            // pgEmbargos
            // 
            this.pgEmbargos.Controls.Add(this.pnlPestañaEmbargosBien);
            this.pgEmbargos.Name = "pgEmbargos";
            this.pgEmbargos.Size = new Size(760, 170);
            this.pgEmbargos.Text = "Embargos";
            // 
            // pnlPestañaEmbargosBien
            // 
            this.pnlPestañaEmbargosBien.Dock = DockStyle.Fill;
            this.pnlPestañaEmbargosBien.Location = new Point(0, 0);
            this.pnlPestañaEmbargosBien.Name = "pnlPestañaEmbargosBien";
            this.pnlPestañaEmbargosBien.Size = new Size(760, 170);
            this.pnlPestañaEmbargosBien.TabIndex = 0;
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(10, 636);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(760, 63);
            this.pnlBotonera.TabIndex = 3;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(383, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(287, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmEditarBienInmueble
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(780, 699);
            this.Controls.Add(this.tabPestañas);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlLabel);
            this.Controls.Add(this.pnlBotonera);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarBienInmueble";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bien";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.FormClosing += new FormClosingEventHandler(this.frmEditarBienInmueble_FormClosing);
            this.Load += new EventHandler(this.frmEditarBienInmueble_Load);
            this.Resize += new EventHandler(this.frmEditarBienInmueble_Resize);
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            this.pnlDatos.ResumeLayout(false);
            ((ISupportInitialize)this.tabPestañas).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.pgPropietarios.ResumeLayout(false);
            this.pgEmbargos.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
