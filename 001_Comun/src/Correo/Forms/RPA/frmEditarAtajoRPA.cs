/*
 * Lets the user create or edit an RPA mail shortcut (an RpaCorreo with a name, module, mail
 * template, Word template, attachments and folder). The constructors store the defaults and the
 * record id, and check the edit permission. Load then runs Inicializar, which sets up the controls
 * and hooks their events, and after it CargarDatos, which builds a new record from the defaults or
 * loads the stored one. The picker and key handlers write straight into the shared rpa field and
 * refresh their own field. Aceptar validates the form, copies name, module and folder onto rpa,
 * and then creates or updates it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Controles.IxraLix;
using Modelo.Contexto;
using Comun.Auxiliar;
using Comun.PantillasWord;
using Modelo.Plantillas;
using Modelo.Gestor;
using Modelo.Entidades.Generic.Comun;
using Modelo.Servicios;
using Modelo.Conversores;
using Comun.PlantillasCorreo.Auxiliar;

namespace Comun.Correo.Forms.RPA
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Se muestra con los datos de un <see cref="RpaCorreo"/>
    /// Si el id es -1 es un nuevo rpacorreo
    /// </summary>
    public class frmEditarAtajoRPA : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Always the first entry of the folder combo, and shown whenever the record's folder is
        /// empty.
        /// </summary>
        public const string CARPETA_RPA_DEFECTO = "General";

        private ContextoUsu contexto => AppContext.AppContext.ContextoUsu;

        /// <summary>
        /// Only the constructor that takes an id changes id, so any other instance edits a new
        /// record.
        /// </summary>
        private bool esNuevo => id == -1;

        /// <summary>
        /// Record being edited. It is null until CargarDatos runs on Load, and every selection
        /// handler writes into it.
        /// </summary>
        public RpaCorreo rpa;
        private int id = -1;
        /// <summary>
        /// These defaults are read only when the record is new.
        /// </summary>
        ModulosControl? moduloDefecto;
        int idPlantillaDefecto;
        string rutaPlantillaWordDefecto;
        List<string> adjuntosDefecto;
        /// <summary>
        /// Used to give a new record orden = maxOrden + 1, or 1 when null.
        /// </summary>
        short? maxOrden;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.MNCampo txtNombre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInfo;
        private Controles.MNCampo txtPlantillaCorreo;
        private Controles.MNCampo txtModulo;
        private Controles.MNCampo txtPlantillaWord;
        private pnlAtajoRPAAdjuntos pnlAtajoRPAAdjuntos;
        private Controles.MNCampo mnCampo1;
        private Controles.MNCampo mnCarpetaAtajo;

        /// <summary>
        /// Every optional argument left at its default means no preset value. If the operator lacks
        /// the EditRPA permission, the form is invalidated through the base class and a message is
        /// shown.
        /// </summary>
        public frmEditarAtajoRPA(ModulosControl? modulo = null, int idPlantilla = -1, string rutaPlantillaWord = null, List<string> adjuntos = null, short? maxOrden = null)
        {
            InitializeComponent();

            this.moduloDefecto = modulo;
            this.idPlantillaDefecto = idPlantilla;
            this.rutaPlantillaWordDefecto = rutaPlantillaWord;
            this.adjuntosDefecto = adjuntos;
            this.maxOrden = maxOrden;

            //Compruebo que el usuario tenga permisos
            if (!contexto.operador.PermisoAccionActivado(Modelo.Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion.EditRPA))
            {
                base.InvalidarForm();
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so every default stays empty and CargarDatos
        /// takes the branch that loads the stored record.
        /// </summary>
        public frmEditarAtajoRPA(int idModificar):
            this()
        {
            this.id = idModificar;
            this.Text = "Modificar Atajo RPA";
        }

        /// <summary>
        /// Inicializa el form
        /// </summary>
        private void Inicializar()
        {
            // The visibility of the two panels after this call decides the height correction
            // below.
            AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, pnlBotonesInferior, pnlSuperior);

            //Oculto los paneles que no tenga, si no tiene botoneras arriba con los botones se muestra feo
            foreach (Panel panel in new Panel[] { pnlSuperior, pnlInferior })
            {
                // A hidden panel's height is taken off the form. pnlSuperior is 37 high and hidden
                // in the layout, so the form shrinks by 37 unless the call above showed it.
                if (!panel.Visible)
                    this.Height -= panel.Height;
            }

            //Seleccionar plantilla de correo
            txtPlantillaCorreo.SoloLectura = true;
            txtPlantillaCorreo.lblCampo.Enabled = true;
            txtPlantillaCorreo.CampoBoton.Click += txtPlantillaCorreo_Seleccionar;
            txtPlantillaCorreo.CampoTexto.KeyDown += txtPlantillaCorreo_KeyDown;

            //Seleccionar plantilla Word
            txtPlantillaWord.SoloLectura = true;
            txtPlantillaWord.lblCampo.Enabled = true;
            txtPlantillaWord.CampoBoton.Click += txtPlantillaWord_Seleccionar;
            txtPlantillaWord.CampoTexto.KeyDown += txtPlantillaWord_KeyDown;

            //Seleccionar módulo
            txtModulo.CampoCombo.SetAsDropDownListWithWhiteBackGround();
            // Only activated modules are offered. Starting with no selection forces a choice,
            // since ValidarDatos rejects SelectedIndex -1.
            var modulos = ServicioRpaCorreo.ObtenerEtiquetasModulosActivados(AppContext.AppContext.ContextoUsu);
            txtModulo.CampoCombo.AsignarValoresDiccionario(modulos);
            txtModulo.CampoCombo.SelectedIndex = -1;

            mnCarpetaAtajo.CampoCombo.SetAsDropDownListWithWhiteBackGround();
            CargarDatosComboCarpetas();
            // The context menu and the combo's add event both open the folder dialog and reload
            // the list.
            mnCarpetaAtajo.crearContextMenu("Modificar Lista Selección...", this.mnCarpetaAtajo_OnAnhadirElementoCombo);
            mnCarpetaAtajo.CampoCombo.OnAnhadirElementoCombo += mnCarpetaAtajo_OnAnhadirElementoCombo;
            mnCarpetaAtajo.CampoCombo.SelectedIndex = -1;

            //Adjuntos
            pnlAtajoRPAAdjuntos.Inicializar(contexto, this.id, adjuntosDefecto);
        }

        /// <summary>
        /// Carga los datos del form
        /// </summary>
        private void CargarDatos()
        {
            if (esNuevo)
            {
                rpa = new RpaCorreo();

                if (moduloDefecto != null)
                {
                    // The enum value is stored as a byte, and CargarModulo casts it back to pick
                    // the combo entry by value.
                    rpa.modulo = (byte)moduloDefecto.Value;
                    CargarModulo();
                }
                    

                // -1 is the constructor's default and means no preset mail template.
                if(idPlantillaDefecto >= 0)
                {
                    rpa.idPlantillaCorreo = idPlantillaDefecto;
                    CargarNombrePlantillaCorreo();
                }
                
                // Setting the Word path also makes the module field read-only, through
                // CargarNombrePlantillaWord.
                if(!string.IsNullOrWhiteSpace(rutaPlantillaWordDefecto))
                {
                    rpa.rutaPlantillaWord = rutaPlantillaWordDefecto;
                    CargarNombrePlantillaWord();
                }


                // A new record always starts in the default folder.
                this.rpa.Carpeta = CARPETA_RPA_DEFECTO;
                this.CargarCarpetaRPA();

            }
            else
            {
                //Buscar el atajo RPA existente

                rpa = ServicioRpaCorreo.buscarRpacorreo(contexto, id);

                // No record was found for this id, so the form warns the user and closes.
                if (rpa == null)
                {
                    MessageBoxHelper.ShowWarning($"Atajo RPA no encontrado ({id})");
                    this.Close();
                }
                else
                {
                    txtNombre.CampoTexto.Text = rpa.nombre;

                    //Módulo
                    CargarModulo();

                    //Correo
                    CargarNombrePlantillaCorreo();

                    //Word
                    CargarNombrePlantillaWord();

                    CargarCarpetaRPA();


                }
            }
        }

        /// <summary>
        /// Carga los datos del combo de selección de carpeta en el que cae el atajo de rpa
        /// </summary>
        /// <param name="reseleccionarValorCombo">True:para que se quede seleccionado el valor que tenía anteriormente seleccion, (se utiliza si el combo ya tenia el focus )</param>
        private void CargarDatosComboCarpetas(bool reseleccionarValorCombo = false)
        {
            // The default folder goes first, followed by the stored values of RpaCorreo.carpeta.
            // Nothing removes duplicates, so a stored "General" would appear twice.
            var list = new List<string>() { CARPETA_RPA_DEFECTO };

            var listOld = ServicioComun.obtenerComboValores(contexto.instancia, "RpaCorreo", "carpeta");
            list.AddRange(listOld);

            // Read before rebinding so it can be restored afterwards.
            var vd = (string)mnCarpetaAtajo.Valor;
            mnCarpetaAtajo.CampoCombo.AsignarDataSource(list);
            if (reseleccionarValorCombo)
            {
                if (!string.IsNullOrEmpty(vd) && list.Contains(vd))
                {
                    mnCarpetaAtajo.Valor = vd;
                }
                else
                {
                    // The current value is no longer in the list, so the stored record's folder is
                    // used, or the default when no record is found.
                    var existente = ServicioRpaCorreo.buscarRpacorreo(contexto, id);
                    mnCarpetaAtajo.Valor = (existente != null) ? existente.Carpeta : CARPETA_RPA_DEFECTO;
                }
            }
        }


        /// <summary>
        /// Validar los datos del form
        /// </summary>
        /// <returns></returns>
        private bool ValidarDatos()
        {
            // Only the first failing rule is reported. Folder and templates are not checked.
            if(string.IsNullOrWhiteSpace(txtNombre.CampoTexto.Text))
            {
                MessageBoxHelper.ShowWarning("El nombre no se puede dejar en blanco");
                return false;
            }
            else if(txtModulo.CampoCombo.SelectedIndex == -1)
            {
                MessageBoxHelper.ShowWarning("Debes seleccionar el módulo");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Si la validacion es correcta realiza la acción
        /// </summary>
        private void Aceptar()
        {
            if (!ValidarDatos())
                return;

            // The template id and Word path are already on rpa, written there by the selection
            // handlers.
            rpa.nombre = txtNombre.CampoTexto.Text;
            // SelectedValue is unboxed as ModulosControl and then narrowed to byte.
            rpa.modulo = (byte)(ModulosControl)txtModulo.CampoCombo.SelectedValue;
            rpa.Carpeta = (string)mnCarpetaAtajo.Valor;

            if (esNuevo)
            {
                // Example: maxOrden 4 gives orden 5; a null maxOrden gives 1.
                rpa.orden = (short)((maxOrden ?? 0) + 1);
                // Attachments of a new record are saved after creation because they need the id
                // that creation returns.
                var idRpaCorreo = ServicioRpaCorreo.crearRpacorreo(contexto, rpa);
                this.pnlAtajoRPAAdjuntos.GuardarAdjuntosNuevo(idRpaCorreo);
            }
            else
                ServicioRpaCorreo.actualizarRpacorreo(contexto, rpa);

            // OK is set only after a save; cancel and Escape just close.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void CargarModulo()
        {
            // Assigning SelectedValue selects the entry whose value matches the stored module.
            txtModulo.CampoCombo.SelectedValue = (ModulosControl)rpa.modulo;
                     
        }

        

        private void CargarNombrePlantillaCorreo()
        {
            // A null template id clears the text, which is how Delete or Backspace empties the
            // field.
            if (!rpa.idPlantillaCorreo.HasValue)
            {
                txtPlantillaCorreo.CampoTexto.Text = string.Empty;
            }
            else
            {
                var plantilla = ServicioCorreo.obtenerPlantilla(contexto.instancia, rpa.idPlantillaCorreo.Value);
                // Shows the template's name, or its subject when the name is blank. If no template
                // comes back, the text ends up null.
                txtPlantillaCorreo.CampoTexto.Text = !string.IsNullOrWhiteSpace(plantilla?.nombre) ? plantilla?.nombre : plantilla?.asunto; 
            }
        }

        private void SeleccionarPlantillaCorreo()
        {
            // A negative id means nothing was chosen, and rpa stays unchanged.
            int idPlantilla = AuxPlantillasCorreo.SeleccionarIdPlantilla(contexto.instancia, contexto.numEmpresa, contexto.operador, string.Empty, contexto.configuracion);
            if (idPlantilla < 0)
                return;

            rpa.idPlantillaCorreo = idPlantilla;

            CargarNombrePlantillaCorreo();


        }

        private void CargarNombrePlantillaWord()
        {
            
            // While a Word path is set, the module can't be changed, because the template was
            // picked from that module's template types. Clearing the path unlocks the module.
            bool desactivarModulo = !string.IsNullOrWhiteSpace(rpa.rutaPlantillaWord);

            txtModulo.SoloLectura = desactivarModulo;

            if (!desactivarModulo)
            {
                txtPlantillaWord.CampoTexto.Text = String.Empty;
            }
            else
                txtPlantillaWord.CampoTexto.Text = rpa.rutaPlantillaWord;
        }

        private void CargarCarpetaRPA()
        {
            // An empty or null folder is shown as the default folder.
            mnCarpetaAtajo.Valor = string.IsNullOrEmpty(rpa.Carpeta) ? CARPETA_RPA_DEFECTO : rpa.Carpeta;
        }

        private void SeleccionarPlantillaWord()
        {

            // The module decides which template table and predefined type the picker offers.
            if (txtModulo.CampoCombo.SelectedIndex == -1)
            {
                MessageBoxHelper.ShowWarning("Debes seleccionar el módulo");
                return;
            }

            ModulosControl modC = (ModulosControl)txtModulo.CampoCombo.SelectedValue;


            tipoPlantilla tableName;
            tipoPlantillaPredef tipoPlantillaPredef;
            
            Extension.ObtenerTiposPlantillaWord(modC, contexto, out tableName, out tipoPlantillaPredef);

            using (frmSelecPlantilla frm = new frmSelecPlantilla(contexto.instancia, contexto.numEmpresa, new string[] {tableName.ToDescription()}, false, 0, tipoPlantillaPredef))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                // Reached only when the picker returns OK; a cancelled dialog keeps the previous
                // path.
                rpa.rutaPlantillaWord = frm.SelectedFile();

                CargarNombrePlantillaWord();
            }

        }

        #region Eventos

        /// <summary>
        /// Inicializar must run first, because CargarDatos selects values in combos that
        /// Inicializar fills.
        /// </summary>
        private void frmGuardarAtajoRPA_Load(object sender, EventArgs e)
        {
            Inicializar();
            CargarDatos();
           
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Accept raised by the base form goes through the same validation and save as the Save
        /// button.
        /// </summary>
        private void frmEditarAtajoRPA_OnAceptar(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void txtPlantillaCorreo_Seleccionar(object sender, EventArgs e)
        {
            SeleccionarPlantillaCorreo();
        }

        private void txtPlantillaCorreo_KeyDown(object sender, KeyEventArgs e)
        {
            // Both keys clear the template, since the field can't be edited by typing.
            if(e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                rpa.idPlantillaCorreo = null;
                CargarNombrePlantillaCorreo();
            }
        }

        private void txtPlantillaWord_Seleccionar(object sender, EventArgs e)
        {
            SeleccionarPlantillaWord();
        }

        private void txtPlantillaWord_KeyDown(object sender, KeyEventArgs e)
        {
            // Clearing the path also unlocks the module field again.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                rpa.rutaPlantillaWord = null;
                CargarNombrePlantillaWord();
            }
        }
        private void mnCarpetaAtajo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The dialog's result is ignored: the list is reloaded and the earlier selection kept
            // when possible.
            using (frmSeleccionarCarpetaRPA frm = new frmSeleccionarCarpetaRPA(contexto))
            {
                frm.ShowDialog();
            }
            CargarDatosComboCarpetas(true);
           
        }

        #endregion

        /// <summary>
        /// Disposes components when present, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: six numbered fields in pnlContenido, a hidden top panel and the Save
        /// and Cancel buttons at the bottom. It wires Load and OnAceptar, and sets the default
        /// title "Nuevo Atajo RPA".
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlBotonesInferior = new System.Windows.Forms.FlowLayoutPanel();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlAtajoRPAAdjuntos = new pnlAtajoRPAAdjuntos();
            this.mnCampo1 = new Controles.MNCampo();
            this.txtPlantillaWord = new Controles.MNCampo();
            this.txtPlantillaCorreo = new Controles.MNCampo();
            this.txtModulo = new Controles.MNCampo();
            this.txtNombre = new Controles.MNCampo();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.mnCarpetaAtajo = new Controles.MNCampo();
            this.pnlInferior.SuspendLayout();
            this.pnlBotonesInferior.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(375, 37);
            this.pnlSuperior.TabIndex = 1;
            this.pnlSuperior.Visible = false;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.pnlBotonesInferior);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 534);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.pnlInferior.Size = new System.Drawing.Size(375, 50);
            this.pnlInferior.TabIndex = 2;
            // 
            // pnlBotonesInferior
            // 
            this.pnlBotonesInferior.Controls.Add(this.btnGuardar);
            this.pnlBotonesInferior.Controls.Add(this.btnCancelar);
            this.pnlBotonesInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesInferior.Location = new System.Drawing.Point(10, 0);
            this.pnlBotonesInferior.Name = "pnlBotonesInferior";
            this.pnlBotonesInferior.Size = new System.Drawing.Size(355, 40);
            this.pnlBotonesInferior.TabIndex = 0;
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(0, 0);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(88, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(94, 0);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(88, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnCarpetaAtajo);
            this.pnlContenido.Controls.Add(this.pnlAtajoRPAAdjuntos);
            this.pnlContenido.Controls.Add(this.mnCampo1);
            this.pnlContenido.Controls.Add(this.txtPlantillaWord);
            this.pnlContenido.Controls.Add(this.txtPlantillaCorreo);
            this.pnlContenido.Controls.Add(this.txtModulo);
            this.pnlContenido.Controls.Add(this.txtNombre);
            this.pnlContenido.Controls.Add(this.label1);
            this.pnlContenido.Controls.Add(this.lblInfo);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 37);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.OcultarBorde = true;
            this.pnlContenido.Size = new System.Drawing.Size(375, 497);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlAtajoRPAAdjuntos
            // 
            this.pnlAtajoRPAAdjuntos.BackColor = System.Drawing.Color.Transparent;
            this.pnlAtajoRPAAdjuntos.Location = new System.Drawing.Point(12, 291);
            this.pnlAtajoRPAAdjuntos.Name = "pnlAtajoRPAAdjuntos";
            this.pnlAtajoRPAAdjuntos.Size = new System.Drawing.Size(353, 112);
            this.pnlAtajoRPAAdjuntos.TabIndex = 6;
            // 
            // mnCampo1
            // 
            this.mnCampo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampo1.AutoHideBorder = false;
            this.mnCampo1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampo1.ColumnasQueOcupa = 0;
            this.mnCampo1.Etiqueta = "5. Selecciona los adjuntos que quieras que se inserten al enviar correo";
            this.mnCampo1.FilasQueOcupa = 0;
            this.mnCampo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo1.Location = new System.Drawing.Point(7, 274);
            this.mnCampo1.MaxLength = 50;
            this.mnCampo1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo1.Name = "mnCampo1";
            this.mnCampo1.Size = new System.Drawing.Size(358, 43);
            this.mnCampo1.SoloLectura = false;
            this.mnCampo1.TabIndex = 8;
            this.mnCampo1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Ninguno;
            this.mnCampo1.Valor = null;
            // 
            // txtPlantillaWord
            // 
            this.txtPlantillaWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaWord.AutoHideBorder = false;
            this.txtPlantillaWord.BackColor = System.Drawing.SystemColors.Window;
            this.txtPlantillaWord.BotonSeleccion = true;
            this.txtPlantillaWord.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPlantillaWord.ColumnasQueOcupa = 0;
            this.txtPlantillaWord.Etiqueta = "4. Selecciona una plantilla de Word para generar un adjunto y enviarlo";
            this.txtPlantillaWord.FilasQueOcupa = 0;
            this.txtPlantillaWord.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPlantillaWord.Location = new System.Drawing.Point(7, 222);
            this.txtPlantillaWord.MaxLength = 0;
            this.txtPlantillaWord.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPlantillaWord.Name = "txtPlantillaWord";
            this.txtPlantillaWord.Size = new System.Drawing.Size(358, 46);
            this.txtPlantillaWord.SoloLectura = false;
            this.txtPlantillaWord.TabIndex = 3;
            this.txtPlantillaWord.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPlantillaWord.Valor = "";
            // 
            // txtPlantillaCorreo
            // 
            this.txtPlantillaCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaCorreo.AutoHideBorder = false;
            this.txtPlantillaCorreo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPlantillaCorreo.BotonSeleccion = true;
            this.txtPlantillaCorreo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPlantillaCorreo.ColumnasQueOcupa = 0;
            this.txtPlantillaCorreo.Etiqueta = "3. Selecciona una plantilla de Correo o MN Accept";
            this.txtPlantillaCorreo.FilasQueOcupa = 0;
            this.txtPlantillaCorreo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPlantillaCorreo.Location = new System.Drawing.Point(7, 170);
            this.txtPlantillaCorreo.MaxLength = 0;
            this.txtPlantillaCorreo.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPlantillaCorreo.Name = "txtPlantillaCorreo";
            this.txtPlantillaCorreo.Size = new System.Drawing.Size(358, 46);
            this.txtPlantillaCorreo.SoloLectura = false;
            this.txtPlantillaCorreo.TabIndex = 2;
            this.txtPlantillaCorreo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPlantillaCorreo.Valor = "";
            // 
            // txtModulo
            // 
            this.txtModulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModulo.AutoHideBorder = false;
            this.txtModulo.BackColor = System.Drawing.SystemColors.Window;
            this.txtModulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtModulo.ColumnasQueOcupa = 0;
            this.txtModulo.Etiqueta = "2. Selecciona el módulo desde el que usarás este atajo";
            this.txtModulo.FilasQueOcupa = 0;
            this.txtModulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtModulo.Location = new System.Drawing.Point(7, 118);
            this.txtModulo.MaxLength = 0;
            this.txtModulo.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtModulo.Name = "txtModulo";
            this.txtModulo.Size = new System.Drawing.Size(358, 46);
            this.txtModulo.SoloLectura = false;
            this.txtModulo.TabIndex = 1;
            this.txtModulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtModulo.Valor = "";
            // 
            // txtNombre
            // 
            this.txtNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNombre.AutoHideBorder = false;
            this.txtNombre.BackColor = System.Drawing.SystemColors.Window;
            this.txtNombre.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtNombre.ColumnasQueOcupa = 0;
            this.txtNombre.Etiqueta = "1. Indica un nombre para el atajo RPA";
            this.txtNombre.FilasQueOcupa = 0;
            this.txtNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNombre.Location = new System.Drawing.Point(7, 66);
            this.txtNombre.MaxLength = 50;
            this.txtNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(358, 46);
            this.txtNombre.SoloLectura = false;
            this.txtNombre.TabIndex = 0;
            this.txtNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNombre.Valor = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.label1.Location = new System.Drawing.Point(7, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Podrás utilizar los atajos RPA desde el botón Correo de cada módulo";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblInfo.Location = new System.Drawing.Point(10, 7);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(306, 24);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Automatiza el envío de correo guardando atajos de envío de correo rápido,\r\nseleccionando una plantilla y/o incluyendo adjuntos";
            // 
            // mnCarpetaAtajo
            // 
            this.mnCarpetaAtajo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCarpetaAtajo.AutoHideBorder = false;
            this.mnCarpetaAtajo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCarpetaAtajo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCarpetaAtajo.ColumnasQueOcupa = 0;
            this.mnCarpetaAtajo.Etiqueta = "6. Selecciona la carpeta en la que se mostrará el atajo";
            this.mnCarpetaAtajo.FilasQueOcupa = 0;
            this.mnCarpetaAtajo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCarpetaAtajo.Location = new System.Drawing.Point(7, 409);
            this.mnCarpetaAtajo.MaxLength = 0;
            this.mnCarpetaAtajo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCarpetaAtajo.Name = "mnCarpetaAtajo";
            this.mnCarpetaAtajo.Size = new System.Drawing.Size(358, 46);
            this.mnCarpetaAtajo.SoloLectura = false;
            this.mnCarpetaAtajo.TabIndex = 9;
            this.mnCarpetaAtajo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCarpetaAtajo.Valor = "";
            // 
            // frmEditarAtajoRPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(375, 584);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlSuperior);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarAtajoRPA";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nuevo Atajo RPA";
            this.OnAceptar += new System.EventHandler(this.frmEditarAtajoRPA_OnAceptar);
            this.Load += new System.EventHandler(this.frmGuardarAtajoRPA_Load);
            this.pnlInferior.ResumeLayout(false);
            this.pnlBotonesInferior.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
