/*
 * A Windows Forms dialog that shows operators and permissions as two linked panels in a splitter.
 * The left panel is the master, and each change in its selection reloads the other panel. On load
 * it may first create the operator and its permission record, then initializes both panels with
 * the user context, wires them and loads the master data. The two header images swap which panel
 * is master by moving both controls between the splitter halves and rewiring the selection event.
 * When an operator code is known, the selection is fixed to that operator and the view switcher
 * and copy button are hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Comun.Properties;

namespace Comun.Seguridad.PermisosOperador
{
    public class frmPermisosOperador : Controles.IxraLix.LorreVik
    {

        // Parámetros generales
        Modelo.Contexto.ContextoUsu contexto;
        
        /// <summary>
        /// The panel currently acting as master, and the panel that reloads from its selection.
        /// SetMaestroEsclavo assigns both and IntercambiarPanelMaestro exchanges them.
        /// </summary>
        IpnlMasterSlave pnlMaestro;
        IpnlMasterSlave pnlEsclavo;

        /// <summary>
        /// Código del operador para el que se van a mostrar los permisos
        /// </summary>
        int? CodOpe;
        /// <summary>
        /// Only read when no CodOpe is given. If true, ComprobarIntegridadOperador looks up the
        /// operator by nomOperador and creates it when not found.
        /// </summary>
        bool altaOperador = false;
        string nomOperador;
        /// <summary>
        /// Only used to build a new permission record. A null codsubusu becomes -1 there.
        /// </summary>
        int? icodcli;
        int? codsubusu;

        private Panel pnlCentral;
        private Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCerrar;
        private Controles.IxraLix.DaltaVia_WinForms btnCopiar;
        private Panel pnlVistas;
        private Panel pnlCambioVista;
        private Controles.IxraLix.MNSplitContainer splitPaneles;
        private pnlOperadoresEmpresa pnlOperadores;
        private pnlPermisosOperador pnlPermisos;
        private Panel pnlOpciones;
        private PictureBox imgPermiso;
        private PictureBox imgOperador;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores its arguments. All data access waits for the Load event.
        /// </summary>
        public frmPermisosOperador(Modelo.Contexto.ContextoUsu contexto, int? CodOpe = null, bool altaOperador = false, string nombre = null, int? icodcli = null, int? codsubusu = null)
        {
            InitializeComponent();

            this.Icon = Resources.Permisos;

            this.contexto = contexto;

            this.CodOpe = CodOpe;

            this.altaOperador = altaOperador;
            this.nomOperador = nombre;
            this.icodcli = icodcli;
            this.codsubusu = codsubusu;

        }


        private void Inicializar()
        {
            // The integrity step runs first because it can set CodOpe. After an operator is
            // created, the single-operator branch below then applies to it.
            if (!CodOpe.HasValue)
                ComprobarIntegridadOperador();

            // Delegamos en las pantallas
            pnlOperadores.Inicializar(contexto);

            // Si es para un sólo operador
            if (CodOpe.HasValue)
            {
                // The selection is fixed before SetMaestroEsclavo makes the operators panel load
                // its data.
                pnlOperadores.CodOpeSeleccion = new List<int>() { CodOpe.Value };

                pnlOpciones.Visible = btnCopiar.Visible = false;
            }

            pnlPermisos.Inicializar(contexto);

            // At startup the operators panel is master and the permissions panel is slave.
            SetMaestroEsclavo(pnlOperadores, pnlPermisos);

        }
        private void ComprobarIntegridadOperador()
        {
            if (CodOpe != null)
                return;

            if (altaOperador)
            {
                var operador = Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(contexto.instancia, nomOperador, false);
                if (operador == null)
                {
                    operador = new Modelo.Entidades.Operador();
                    Modelo.Factorias.Servicios.ServicioOperador.asignarCamposDefectoNuevoOperador(operador,
                        Modelo.Configuracion.ObtenerConfiguracion.versionPrograma);

                    // The name is cut to 20 characters, so a 25-character name keeps its first 20.
                    operador.Operador1 = Modelo.Conversores.Cadenas.truncar(nomOperador, 20);
                    // With no icodcli the worker code is stored as -1.
                    operador.codtrabajador = icodcli ?? -1;
                    // The code returned on creation is stored on the entity so that the permission
                    // lookup below uses it.
                    operador.CodOpe = Modelo.Factorias.Servicios.ServicioOperador.crearOperador(contexto.instancia, operador);
                }

                CodOpe = operador.CodOpe;

                var permisos = Modelo.Factorias.Servicios.ServicioOperador.obtenerPermisosOperador(contexto.instancia, operador.CodOpe, contexto.numEmpresa);

                // A record is created only when none exists for this operator and company and a
                // client code was given. An existing record is left unchanged.
                if (permisos == null && icodcli != null)
                {
                    permisos = new Modelo.Entidades.trabajadorOperador();

                    permisos.icodope = operador.CodOpe;
                    permisos.iempresa = contexto.numEmpresa;
                    permisos.icodcli = icodcli.Value;
                    // Each sub-user field takes codsubusu only when the operator's matching field
                    // is above -1. For example, SubUsuAgenda 0 with codsubusu 5 gives 5,
                    // SubUsuAgenda -1 gives -1, and a null codsubusu gives -1.
                    permisos.subusuagenda = operador.SubUsuAgenda > -1 ? codsubusu ?? -1 : -1;
                    permisos.subususeg = operador.subususeg > -1 ? codsubusu ?? -1 : -1;
                    permisos.subusuario = operador.SubUsuario > -1 ? codsubusu ?? -1 : -1;
                    permisos.subusuhoja = operador.subusuhoja > -1 ? codsubusu ?? -1 : -1;
                    permisos.subusualertas = operador.subusualertas > -1 ? codsubusu ?? -1 : -1;
                    Modelo.Factorias.Servicios.ServicioOperador.crearPermisosOperador(contexto.instancia, permisos);
                }
            }

        }


        /// <summary>
        /// Establecer el panel que encabeza el asistente, el que contiene la vista padre
        /// y el que contiene la vista esclava
        /// </summary>

        private void SetMaestroEsclavo(IpnlMasterSlave nuevoMaestro, IpnlMasterSlave nuevoEsclavo)
        {
            // Establecer
            pnlMaestro = nuevoMaestro;
            pnlEsclavo = nuevoEsclavo;

            // Configure first as slave

            pnlEsclavo.SetMaestro(false);
            // The handler is removed from the slave so that, after a swap, the former master no
            // longer drives reloads.
            pnlEsclavo.CambioSeleccionEnMaestro -= SeleccionCambiada;

            // Configure second as master

            pnlMaestro.SetMaestro(true);
            // The handler is removed before it is added so that repeated calls keep a single
            // subscription and the slave reloads once per change.
            pnlMaestro.CambioSeleccionEnMaestro -= SeleccionCambiada;
            pnlMaestro.CambioSeleccionEnMaestro += SeleccionCambiada;
            pnlMaestro.CargarDatosMaestro();
        }
        /// <summary>
        /// Intercambia el panel maestro por el panel esclavo
        /// </summary>
        private void IntercambiarPanelMaestro(IpnlMasterSlave nuevoMaestro)
        {
            // Comprobar
            if (pnlMaestro == nuevoMaestro)
                return;

            // Efectuar cambio
            this.SuspendLayout();

            // Intercambio de paneles contenido
            splitPaneles.Panel1.Controls.Remove((Control)pnlMaestro);
            // Both controls leave the splitter before the roles change so they can be re-added to
            // the opposite halves.
            splitPaneles.Panel2.Controls.Remove((Control)pnlEsclavo);

            // Escambiar maestro y esclavo
            SetMaestroEsclavo(pnlEsclavo, pnlMaestro);

            // Mostrar botones
            btnCopiar.Visible = pnlMaestro == pnlOperadores;

            // Insertar de nuevo
            splitPaneles.Panel1.Controls.Add((Control)pnlMaestro);
            // The new master goes into Panel1 and the former master into Panel2. ResumeLayout then
            // applies one layout pass for the whole swap.
            splitPaneles.Panel2.Controls.Add((Control)pnlEsclavo);

            this.ResumeLayout();
        }

        private void CargarDatosMaestro()
        {
            pnlMaestro.CargarDatosMaestro();
        }


        /// <summary>
        /// The master's selection object is passed to the slave unchanged.
        /// </summary>
        private void SeleccionCambiada(object seleccionMaestro)
        {
            pnlEsclavo.CargarDatosDeSeleccionMaestro(seleccionMaestro);
        }
        #region Eventos Windows

        private void frmPermisosOperador_Load(object sender, EventArgs e)
        {
            Inicializar();

            CargarDatosMaestro();

            // When the application places buttons at the top, the close and copy buttons and the
            // view switcher are moved into a top bar built from the listed panels.
            if (Comun.AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnCerrar, btnCopiar }, pnlOpciones, true, null, new Panel[] { pnlBotones, pnlCambioVista });

        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            // Closes the dialog with DialogResult.Cancel.
            Cerrar(DialogResult.Cancel);
        }
        private void imgOperador_Click(object sender, EventArgs e)
        {
            IntercambiarPanelMaestro(pnlOperadores);
        }

        private void imgPermiso_Click(object sender, EventArgs e)
        {
            IntercambiarPanelMaestro(pnlPermisos);
        }

        #endregion

        #region Eventos de datos

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            // Copying always goes through the operators panel, whichever panel is master.
            pnlOperadores.CopiarPermisos();
        }
        #endregion

        #region Código generado por el diseñador de Windows Forms
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.pnlVistas = new System.Windows.Forms.Panel();
            this.splitPaneles = new Controles.IxraLix.MNSplitContainer();
            this.pnlOperadores = new Comun.Seguridad.PermisosOperador.pnlOperadoresEmpresa();
            this.pnlPermisos = new Comun.Seguridad.PermisosOperador.pnlPermisosOperador();
            this.pnlCambioVista = new System.Windows.Forms.Panel();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.imgPermiso = new System.Windows.Forms.PictureBox();
            this.imgOperador = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCopiar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCerrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCentral.SuspendLayout();
            this.pnlVistas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPaneles)).BeginInit();
            this.splitPaneles.Panel1.SuspendLayout();
            this.splitPaneles.Panel2.SuspendLayout();
            this.splitPaneles.SuspendLayout();
            this.pnlCambioVista.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPermiso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOperador)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.pnlVistas);
            this.pnlCentral.Controls.Add(this.pnlCambioVista);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(870, 511);
            this.pnlCentral.TabIndex = 1;
            // 
            // pnlVistas
            // 
            this.pnlVistas.BackColor = System.Drawing.Color.White;
            this.pnlVistas.Controls.Add(this.splitPaneles);
            this.pnlVistas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistas.Location = new System.Drawing.Point(0, 36);
            this.pnlVistas.Name = "pnlVistas";
            this.pnlVistas.Size = new System.Drawing.Size(870, 475);
            this.pnlVistas.TabIndex = 1;
            // 
            // splitPaneles
            // 
            this.splitPaneles.ClaveRegistro = null;
            this.splitPaneles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPaneles.Location = new System.Drawing.Point(0, 0);
            this.splitPaneles.Name = "splitPaneles";
            // 
            // splitPaneles.Panel1
            // 
            this.splitPaneles.Panel1.Controls.Add(this.pnlOperadores);
            this.splitPaneles.Panel1.Padding = new System.Windows.Forms.Padding(10);
            this.splitPaneles.Panel1MinSize = 200;
            // 
            // splitPaneles.Panel2
            // 
            this.splitPaneles.Panel2.Controls.Add(this.pnlPermisos);
            this.splitPaneles.Panel2.Padding = new System.Windows.Forms.Padding(10);
            this.splitPaneles.Panel2MinSize = 200;
            this.splitPaneles.Size = new System.Drawing.Size(870, 475);
            this.splitPaneles.SplitterDistance = 380;
            this.splitPaneles.TabIndex = 0;
            // 
            // pnlOperadores
            // 
            this.pnlOperadores.BackColor = System.Drawing.Color.White;
            this.pnlOperadores.CodOpeExclusiones = null;
            this.pnlOperadores.CodOpeSeleccion = null;
            this.pnlOperadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperadores.Location = new System.Drawing.Point(10, 10);
            this.pnlOperadores.Name = "pnlOperadores";
            this.pnlOperadores.Size = new System.Drawing.Size(360, 455);
            this.pnlOperadores.TabIndex = 0;
            // 
            // pnlPermisos
            // 
            this.pnlPermisos.BackColor = System.Drawing.Color.White;
            this.pnlPermisos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermisos.Location = new System.Drawing.Point(10, 10);
            this.pnlPermisos.Name = "pnlPermisos";
            this.pnlPermisos.Size = new System.Drawing.Size(466, 455);
            this.pnlPermisos.TabIndex = 0;
            // 
            // pnlCambioVista
            // 
            this.pnlCambioVista.Controls.Add(this.pnlOpciones);
            this.pnlCambioVista.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCambioVista.Location = new System.Drawing.Point(0, 0);
            this.pnlCambioVista.Name = "pnlCambioVista";
            this.pnlCambioVista.Size = new System.Drawing.Size(870, 36);
            this.pnlCambioVista.TabIndex = 0;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOpciones.Controls.Add(this.imgPermiso);
            this.pnlOpciones.Controls.Add(this.imgOperador);
            this.pnlOpciones.Location = new System.Drawing.Point(781, 3);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(82, 30);
            this.pnlOpciones.TabIndex = 4;
            // 
            // imgPermiso
            // 
            this.imgPermiso.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgPermiso.Image = global::Comun.Properties.Resources.vista_notas;
            this.imgPermiso.Location = new System.Drawing.Point(50, 3);
            this.imgPermiso.Name = "imgPermiso";
            this.imgPermiso.Size = new System.Drawing.Size(24, 24);
            this.imgPermiso.TabIndex = 1;
            this.imgPermiso.TabStop = false;
            this.imgPermiso.Click += new System.EventHandler(this.imgPermiso_Click);
            // 
            // imgOperador
            // 
            this.imgOperador.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgOperador.Image = global::Comun.Properties.Resources.vista_rejilla;
            this.imgOperador.Location = new System.Drawing.Point(22, 3);
            this.imgOperador.Name = "imgOperador";
            this.imgOperador.Size = new System.Drawing.Size(24, 24);
            this.imgOperador.TabIndex = 0;
            this.imgOperador.TabStop = false;
            this.imgOperador.Click += new System.EventHandler(this.imgOperador_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCopiar);
            this.pnlBotones.Controls.Add(this.btnCerrar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 511);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(870, 50);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCopiar
            // 
            this.btnCopiar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCopiar.FlatAppearance.BorderSize = 0;
            this.btnCopiar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCopiar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCopiar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopiar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiar.ForeColor = System.Drawing.Color.White;
            this.btnCopiar.Location = new System.Drawing.Point(770, 5);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(90, 40);
            this.btnCopiar.TabIndex = 1;
            this.btnCopiar.Text = "Copiar &Permisos";
            this.btnCopiar.UseVisualStyleBackColor = false;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCerrar.FlatAppearance.BorderSize = 0;
            this.btnCerrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCerrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(390, 5);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(90, 40);
            this.btnCerrar.TabIndex = 0;
            this.btnCerrar.Text = "&Aceptar";
            this.btnCerrar.UseVisualStyleBackColor = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // frmPermisosOperador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 561);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmPermisosOperador";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestión de Permisos";
            this.Load += new System.EventHandler(this.frmPermisosOperador_Load);
            this.pnlCentral.ResumeLayout(false);
            this.pnlVistas.ResumeLayout(false);
            this.splitPaneles.Panel1.ResumeLayout(false);
            this.splitPaneles.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPaneles)).EndInit();
            this.splitPaneles.ResumeLayout(false);
            this.pnlCambioVista.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPermiso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOperador)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
