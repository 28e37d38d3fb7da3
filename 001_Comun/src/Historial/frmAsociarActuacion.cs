/*
 * A modal dialog where the user chooses whether a mail item becomes a new actuación, joins an
 * existing one or, when enabled, goes to a ficha. The constructor asks the mail service for the
 * item's node, type and subject prefix. It also builds an advanced-options panel filled with the
 * date and the truncated subject, and restores the saved association mode from the registry. The
 * Editar button loads the case or client into that panel and shows it in a popup, which can end
 * the dialog through AsociarActuacion. Closing the form writes the chosen mode back under the same
 * registry folder and key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar.Usuarios;
using Comun.Seleccion;

using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Contexto;
using static Modelo.Servicios.ServicioCorreo.ServicioCorreo;

namespace Comun.Historial
{
    public class frmAsociarActuacion : Controles.IxraLix.LorreVik
    {
        #region Variable de clase

        /// <summary>
        /// When _iyear is negative, btnOpcionesAvanzadas_Click treats _inumexp as a client code
        /// instead of a case number.
        /// </summary>
        private readonly int _inumexp;
        private readonly int _iyear;
        /// <summary>
        /// Only the parameterised constructor creates this panel, so it stays null with the
        /// parameterless one; FormClosing checks for that.
        /// </summary>
        public OpcionesSeleccionFicha pnlOpcionesAvanzadas;
        /// <summary>
        /// Built on the first Editar click and reused afterwards, so popUpClosed is attached only
        /// once.
        /// </summary>
        private PopupControl.Popup pop;
        /// <summary>
        /// Filled either by AsociarActuacion or by btnAceptar_Click after an existing actuación is
        /// picked, so callers read the result from the same properties in both paths.
        /// </summary>
        public DateTime? FechaActuacion { get; set; }
        public int? LineaActuacion { get; set; }
        public IActuacion ActuacionCreada { get; set; }
        /// <summary>
        /// Node returned by getNodeAsociado in the constructor; it stays 0 with the parameterless
        /// constructor.
        /// </summary>
        public int Nodo { get; set; }
        private bool _mostrarAsociarFicha;
        public frmSeleccionarFicha.panelAsociarOpcion OpcionSeleccionada { get; set; }

        /// <summary>
        /// Stores "0", "1" or "2", which map to radEnlazarCorreo, radEnlazarYCopiarAdjuntos and
        /// radCopiarAlCorreo on both read and write.
        /// </summary>
        private const string ClaveRadModo = "ModoAsociacion";

        public string TituloVentana { get; set; } = "¿Quieres asociar el correo?";


        /// <summary>
        /// The setter acts only on a change of value. It shows or hides rbFicha and checks
        /// cmbCrearActuacion, which unchecks rbFicha in the same panel, so a hidden rbFicha cannot
        /// stay selected.
        /// </summary>
        public bool MostrarAsociarFicha
        {
            get { return _mostrarAsociarFicha; }
            set
            {
                if (_mostrarAsociarFicha == value) return;
                _mostrarAsociarFicha = value;
                rbFicha.Visible = _mostrarAsociarFicha;
                cmbCrearActuacion.Checked = true;
            }
        }

        private bool _asociarActuacionExistente;
        /// <summary>
        /// Relabels the second radio button; btnAceptar_Click opens the selection dialog only when
        /// this is true and that button is checked.
        /// </summary>
        public bool AsociarActuacionExistente
        {
            get { return _asociarActuacionExistente; }
            set
            {
                if (value != _asociarActuacionExistente)
                {
                    _asociarActuacionExistente = value;
                    cmbAsociarSeleccionada.Text = _asociarActuacionExistente ? "Actuación Existente" : "Actuación Seleccionada";
                }
            }
        }

        /// <summary>
        /// These values are read from AppContext once, when the form is constructed.
        /// </summary>
        private ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

        private readonly string _instancia = AppContext.AppContext.instancia;
        private readonly int _numEmpresa = AppContext.AppContext.numEmpresa;
        private readonly Modelo.Entidades.Operador _operador = AppContext.AppContext.operador;
        private readonly Modelo.Entidades.config _configuracion = AppContext.AppContext.configuracion;

        /// <summary>
        /// Stays "AltaActuacion" unless the panel comes from the Correo module, and FormClosing
        /// saves under whichever folder is current.
        /// </summary>
        private string CarpetaRegistroGlobal = "AltaActuacion";

        #endregion

        #region Constructor
        public frmAsociarActuacion(int inumexp,
                                   int iyear,
                                   bool yaAsociado,
                                   int? nodoMensaje,
                                   string asunto,
                                   DateTime? fechaActuacion,
                                   frmSeleccionarFicha.tipoSeleccion tipo,
                                   bool noAsociarCorreos = false)
        {
            InitializeComponent();
            _inumexp = inumexp;
            _iyear = iyear;

            // The configured prefixes and types for received and sent mail are passed in; the
            // result supplies Node, tipo and prefijo, all used below.
            datosAsociacion asociacion = Modelo.Factorias.Servicios.ServicioCorreo.getNodeAsociado(yaAsociado,
                                                                                                   nodoMensaje,
                                                                                                   _configuracion.prefijorecibidos,
                                                                                                   _configuracion.prefijoenviados,
                                                                                                    _configuracion.tiporecibidos,
                                                                                                    _configuracion.tipoenviados);
            this.Nodo = asociacion.Node;

            // noAsociarCorreos selects the General module instead of Correo, and that choice
            // decides below whether the registry mode is restored and whether the mail prefix and
            // type apply.
            pnlOpcionesAvanzadas = new OpcionesSeleccionFicha(contexto, noAsociarCorreos ? OpcionesSeleccionFicha.desdeModulo.General : OpcionesSeleccionFicha.desdeModulo.Correo);

            pnlOpcionesAvanzadas.EsVentanaAsociarFicha = true;
            pnlOpcionesAvanzadas.dtpFecha.Value = fechaActuacion ?? DateTime.Now;

            // Capped at 255 characters. For mail this text is replaced below, with the prefix
            // added before truncating, so a 10-character prefix plus a 250-character subject keeps
            // only the first 255 characters of the joined text.
            pnlOpcionesAvanzadas.txtDescripcion.Text = Modelo.Conversores.Cadenas.truncar(asunto, 255);

            if (pnlOpcionesAvanzadas.desde == OpcionesSeleccionFicha.desdeModulo.Correo)
            {
                // For example, SoloClientes gives the folder "Correo\\SeleccionCliente"; any other
                // selection type gives "Correo\\SeleccionExpediente".
                CarpetaRegistroGlobal = tipo == frmSeleccionarFicha.tipoSeleccion.SoloClientes ? "Correo\\SeleccionCliente" : "Correo\\SeleccionExpediente";
                if (pnlOpcionesAvanzadas != null)
                {
                    var modoAsociacion = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveRadModo);
                    // A missing or empty value behaves like "0"; any value other than 0, 1 or 2
                    // leaves the radio buttons as they are.
                    if (string.IsNullOrEmpty(modoAsociacion) || modoAsociacion=="0")
                        pnlOpcionesAvanzadas.radEnlazarCorreo.Checked = true;
                    else if(modoAsociacion == "1")
                        pnlOpcionesAvanzadas.radEnlazarYCopiarAdjuntos.Checked = true;
                    else if (modoAsociacion == "2")
                        pnlOpcionesAvanzadas.radCopiarAlCorreo.Checked = true;
                }
            }


            if (!noAsociarCorreos)
            {
                pnlOpcionesAvanzadas.tipoActu = asociacion.tipo;
                //Asociación de correo
                pnlOpcionesAvanzadas.txtDescripcion.Text = Modelo.Conversores.Cadenas.truncar(asociacion.prefijo + asunto, 255);
            }
        }

        /// <summary>
        /// With no panel the Editar button is hidden, Nodo stays 0 and FormClosing saves nothing.
        /// </summary>
        public frmAsociarActuacion()
        {
            InitializeComponent();
            btnOpcionesAvanzadas.Visible = false;
        }
        #endregion

        #region Funciones públicas

        /// <summary>
        /// Called from the panel, which receives this form in btnOpcionesAvanzadas_Click. It copies
        /// the date and line of the created actuación, sets OK and closes the dialog.
        /// </summary>
        public void AsociarActuacion(IActuacion actuacion)
        {
            FechaActuacion = actuacion.dfechaact;
            LineaActuacion = actuacion.linea;
            ActuacionCreada = actuacion;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Controladores de eventos

        private void frmAsociarActuacion_Load(object sender, EventArgs e)
        {
            Text = TituloVentana;
            // When enabled, the accept and cancel buttons move into a top bar built over
            // pnlCentral.
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(pnlCentral, new Control[] {
                    btnAceptar,
                    btnCancelar
                }, null, false, this, new Panel[] { pnlBotones });

                pnlCentral.BackColor = Color.White;
            }
        }

        private void btnOpcionesAvanzadas_Click(object sender, EventArgs e)
        {
            //Ojo esto es una chapuza. Solo funciona si el botón está a la derecha de la ventana y muy abajo.
            var puntoUbicacion = new Point(btnOpcionesAvanzadas.Width, btnOpcionesAvanzadas.Top - pnlOpcionesAvanzadas.Height + btnOpcionesAvanzadas.Height);
            if (_iyear < 0)
            {
                pnlOpcionesAvanzadas.icodcli = _inumexp;
            }
            else
            {
                pnlOpcionesAvanzadas.inumexp = _inumexp;
                pnlOpcionesAvanzadas.iyear = _iyear;
                pnlOpcionesAvanzadas.esExpediente = true;
            }
            pnlOpcionesAvanzadas.frmAsociarActuacion = this;
            // The time fields are reset on every open: the duration is zero and start and end both
            // take the time of day of the panel date, for example 09:15:30.
            var fechaInicio = pnlOpcionesAvanzadas.dtpFecha.Value;
            pnlOpcionesAvanzadas.txtTiempo.Text = "00:00:00";
            var horaFinal = fechaInicio.ToString("HH:mm:ss");
            pnlOpcionesAvanzadas.txtHoraFin.Text = horaFinal;
            pnlOpcionesAvanzadas.txtHoraInicio.Text = horaFinal;

            var usuariosCombo = new List<int>();
            // Fills both the combo and usuariosCombo, and the list is then handed to the panel.
            AuxUsuarios.RellenarListaUsuarios(_instancia, _numEmpresa, pnlOpcionesAvanzadas.cmbUsuario, usuariosCombo, AppContext.AppContext.CodSubUsuario);
            pnlOpcionesAvanzadas.usuariosCombo = usuariosCombo;
            pnlOpcionesAvanzadas.pnlDatosAvanzadosActuacion.Visible = true;
            pnlOpcionesAvanzadas.pnlEditar.Visible = true;
            pnlOpcionesAvanzadas.pnlCheckExpediente.Visible = false;

            if (pop == null)
            {
                pop = new PopupControl.Popup(this, pnlOpcionesAvanzadas);
                pop.Width = 345;
                pop.Closed += popUpClosed;
            }

            if(pop!=null)
                pop.Show(btnOpcionesAvanzadas, puntoUbicacion);
        }

        private void popUpClosed(object sender, EventArgs e)
        {
            // dejarFoco is called only when the panel has recorded a text box in txtFoco.
            if (pnlOpcionesAvanzadas.txtFoco != null)
            {
                pnlOpcionesAvanzadas.dejarFoco(pnlOpcionesAvanzadas.txtFoco);
            }
        }

        /// <summary>
        /// Also wired to OnAceptar, so both paths run the same logic. rbFicha wins over the other
        /// two buttons.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (rbFicha.Checked)
                OpcionSeleccionada = frmSeleccionarFicha.panelAsociarOpcion.asociarFicha;
            else
                OpcionSeleccionada = cmbCrearActuacion.Checked ? frmSeleccionarFicha.panelAsociarOpcion.crearNueva : frmSeleccionarFicha.panelAsociarOpcion.asociarExistente;

            bool asociaActuacion = true;
            if (AsociarActuacionExistente && cmbAsociarSeleccionada.Checked)
            {
                using (var frmAsociarAct = new frmSeleccionActuacion(
                    _instancia, _numEmpresa, _operador,
                    _inumexp, _iyear, false, false))
                {

                    frmAsociarAct.ShowDialog();
                    // The selection dialog reports no choice with DateTime.MinValue or line -1;
                    // either one turns the result into Cancel.
                    if (frmAsociarAct.dfechaactSeleccionado != DateTime.MinValue &&
                        frmAsociarAct.lineaactSeleccionado != -1)
                    {
                        FechaActuacion = frmAsociarAct.dfechaactSeleccionado;
                        LineaActuacion = frmAsociarAct.lineaactSeleccionado;
                    }
                    else
                    {
                        asociaActuacion = false;
                    }
                }
            }

            // Setting DialogResult on a modal form closes it, so OK is returned only when a new
            // actuación was chosen or an existing one was actually picked.
            DialogResult = asociaActuacion
                               ? DialogResult.OK
                               : DialogResult.Cancel;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs on every close, including Cancel. Any state other than options 1 and 2 is saved as
        /// "0".
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pnlOpcionesAvanzadas != null)
            {
                if (pnlOpcionesAvanzadas.radEnlazarYCopiarAdjuntos.Checked)
                    Controles.Auxiliar.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, "1");
                else if (pnlOpcionesAvanzadas.radCopiarAlCorreo.Checked)
                    Controles.Auxiliar.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, "2");
                else
                    Controles.Auxiliar.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, "0");
            }
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// rbFicha starts hidden and cmbCrearActuacion starts checked, which matches the defaults
        /// that MostrarAsociarFicha assumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlActuaciones = new System.Windows.Forms.Panel();
            this.btnOpcionesAvanzadas = new System.Windows.Forms.Button();
            this.rbFicha = new System.Windows.Forms.RadioButton();
            this.cmbCrearActuacion = new System.Windows.Forms.RadioButton();
            this.cmbAsociarSeleccionada = new System.Windows.Forms.RadioButton();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.pnlActuaciones.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActuaciones
            // 
            this.pnlActuaciones.BackColor = System.Drawing.Color.White;
            this.pnlActuaciones.Controls.Add(this.btnOpcionesAvanzadas);
            this.pnlActuaciones.Controls.Add(this.rbFicha);
            this.pnlActuaciones.Controls.Add(this.cmbCrearActuacion);
            this.pnlActuaciones.Controls.Add(this.cmbAsociarSeleccionada);
            this.pnlActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuaciones.Location = new System.Drawing.Point(10, 5);
            this.pnlActuaciones.Margin = new System.Windows.Forms.Padding(5);
            this.pnlActuaciones.Name = "pnlActuaciones";
            this.pnlActuaciones.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.pnlActuaciones.Size = new System.Drawing.Size(264, 90);
            this.pnlActuaciones.TabIndex = 1;
            // 
            // btnOpcionesAvanzadas
            // 
            this.btnOpcionesAvanzadas.Location = new System.Drawing.Point(126, 7);
            this.btnOpcionesAvanzadas.Name = "btnOpcionesAvanzadas";
            this.btnOpcionesAvanzadas.Size = new System.Drawing.Size(54, 24);
            this.btnOpcionesAvanzadas.TabIndex = 2;
            this.btnOpcionesAvanzadas.Text = "Editar >";
            this.btnOpcionesAvanzadas.UseVisualStyleBackColor = true;
            this.btnOpcionesAvanzadas.Click += new System.EventHandler(this.btnOpcionesAvanzadas_Click);
            // 
            // rbFicha
            // 
            this.rbFicha.AutoSize = true;
            this.rbFicha.Location = new System.Drawing.Point(12, 54);
            this.rbFicha.Name = "rbFicha";
            this.rbFicha.Size = new System.Drawing.Size(51, 17);
            this.rbFicha.TabIndex = 3;
            this.rbFicha.Text = "Ficha";
            this.rbFicha.UseVisualStyleBackColor = true;
            this.rbFicha.Visible = false;
            // 
            // cmbCrearActuacion
            // 
            this.cmbCrearActuacion.AutoSize = true;
            this.cmbCrearActuacion.Checked = true;
            this.cmbCrearActuacion.Location = new System.Drawing.Point(12, 11);
            this.cmbCrearActuacion.Name = "cmbCrearActuacion";
            this.cmbCrearActuacion.Size = new System.Drawing.Size(108, 17);
            this.cmbCrearActuacion.TabIndex = 0;
            this.cmbCrearActuacion.TabStop = true;
            this.cmbCrearActuacion.Text = "Nueva Actuación";
            this.cmbCrearActuacion.UseVisualStyleBackColor = true;
            // 
            // cmbAsociarSeleccionada
            // 
            this.cmbAsociarSeleccionada.AutoSize = true;
            this.cmbAsociarSeleccionada.Location = new System.Drawing.Point(12, 33);
            this.cmbAsociarSeleccionada.Name = "cmbAsociarSeleccionada";
            this.cmbAsociarSeleccionada.Size = new System.Drawing.Size(141, 17);
            this.cmbAsociarSeleccionada.TabIndex = 1;
            this.cmbAsociarSeleccionada.Text = "Actuación Seleccionada";
            this.cmbAsociarSeleccionada.UseVisualStyleBackColor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(149, 3);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(53, 3);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 95);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(284, 50);
            this.pnlBotones.TabIndex = 1;
            // 
            // pnlCentral
            // 
            this.pnlCentral.Controls.Add(this.pnlActuaciones);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Padding = new System.Windows.Forms.Padding(10, 5, 10, 0);
            this.pnlCentral.Size = new System.Drawing.Size(284, 95);
            this.pnlCentral.TabIndex = 0;
            // 
            // frmAsociarActuacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(284, 145);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 39);
            this.Name = "frmAsociarActuacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "¿Quieres asociar el correo?";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmAsociarActuacion_Load);
            this.pnlActuaciones.ResumeLayout(false);
            this.pnlActuaciones.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlCentral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlActuaciones;
        private System.Windows.Forms.Button btnOpcionesAvanzadas;
        /// <summary>
        /// Public so that callers can preset the choice or read it after the dialog closes.
        /// </summary>
        public System.Windows.Forms.RadioButton cmbCrearActuacion;
        public System.Windows.Forms.RadioButton cmbAsociarSeleccionada;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private MNPanel pnlBotones;
        public System.Windows.Forms.RadioButton rbFicha;
        private System.Windows.Forms.Panel pnlCentral;
        #endregion
    }
}
