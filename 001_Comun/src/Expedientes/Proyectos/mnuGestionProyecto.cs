/*
 * Provides a menu bar for a project view where the user picks which sections to show (Gantt
 * diagram, phase list or both), the time scale (day or month) and how phases are grouped (by state
 * or by user). The host first passes stored string codes to the cargarConf methods to check the
 * starting items, then subscribes to the public events. Clicking an unchecked option clears its
 * siblings, checks itself and raises the matching event so the host can redraw. Other items ask
 * for user or state selection, refresh the view, or hand off to EnviarDatos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun.Expedientes.Proyectos
{
    /// <summary>
    /// A user control holding one MenuStrip; the Checked flags of its menu items are the only
    /// selection state it keeps.
    /// </summary>
    public class mnuGestionProyecto : UserControl
    {
        /// <summary>
        /// Codes for cargarConfOpcionSecciones; the same values are reused for scale and grouping,
        /// so a code only has meaning together with the method it is passed to.
        /// </summary>
        public const string VER_GRAFICO = "1";
        public const string VER_LISTA = "2";
        public const string VER_GRAFICO_Y_LISTA = "3";

        public const string ESCALA_DIA = "1";
        public const string ESCALA_MES = "2";
        public const string AGRUPACION_ESTADOS = "1";
        public const string AGRUPACION_USUARIOS = "2";

        #region COMPONENTES DE DISEÑO

        private System.ComponentModel.IContainer components = null;

        #endregion Components

        public mnuGestionProyecto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the item that matches a stored section code and leaves the other items as they
        /// are. Any code other than "1" or "2", such as null or "9", checks the Gantt-and-list
        /// item.
        /// </summary>
        public void cargarConfOpcionSecciones(string opcion)
        {
            switch (opcion)
            {
                case VER_GRAFICO:
                    this.gráficoDeFasesToolStripMenuItem1.Checked = true;
                    break;

                case VER_LISTA:
                    this.listaDeFasesToolStripMenuItem1.Checked = true;
                    break;

                case VER_GRAFICO_Y_LISTA:
                    this.gráficoYListaDeFasesToolStripMenuItem1.Checked=true;
                    break;
                default:
                    this.gráficoYListaDeFasesToolStripMenuItem1.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Unrecognised codes fall back to the day scale; for example "3" checks Día.
        /// </summary>
        public void cargarConfOpcionEscala(string opcion)
        {
            switch (opcion)
            {
                case ESCALA_DIA:
                    escalaDeDíaToolStripMenuItem.Checked = true;
                    break;

                case ESCALA_MES:
                    mesToolStripMenuItem.Checked = true;
                    break;

                default:
                    escalaDeDíaToolStripMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The fallback here is grouping by users, not the first constant: null or "5" checks Por
        /// usuarios.
        /// </summary>
        public void cargarConfOpcionAgrupacion(string opcion)
        {
            switch (opcion)
            {
                case AGRUPACION_ESTADOS:
                    this.porEstadoToolStripMenuItem.Checked = true;
                    break;

                case AGRUPACION_USUARIOS:
                    this.porUsuarioToolStripMenuItem.Checked = true;
                    break;

                default:
                    this.porUsuarioToolStripMenuItem.Checked = true;
                    break;

            }
        }

        #region Eventos

        /// <summary>
        /// Each event is raised only when a choice actually changes. The sender is this control and
        /// the args are always EventArgs.Empty, so a handler learns the new choice only from which
        /// event fired.
        /// </summary>
        public event EventHandler EventoSeleccionarUsuariosClick;
        public event EventHandler EventoSeleccionVerGraficoDeFases;
        public event EventHandler EventoSeleccionVerListaDeFases;
        public event EventHandler EventoSeleccionVerGraficoYListaDeFases;

        public event EventHandler EventoSeleccionEscalaDia;
        public event EventHandler EventoSeleccionEscalaMes;

        public event EventHandler EventoSeleccionAgrupacionPorEstados;
        public event EventHandler EventoSeleccionAgrupacionPorUsuario;

        public event EventHandler EventoSeleccionEstados;

        public event EventHandler EventoRefrescarVista;

        #endregion

        #region Acciones
        private void mnuGestionProyecto1_Paint(object sender, PaintEventArgs e)
        {
            // The brush spans only the clip rectangle, so on a partial repaint the full
            // grey-to-darker gradient is drawn inside the invalidated area alone.
            var linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ClipRectangle, Color.FromArgb(232, 232, 232), Color.FromArgb(192, 194, 196), System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(linearGradientBrush, e.ClipRectangle);
        }
        /// <summary>
        /// Acts only when the item is not already checked, so clicking the current choice changes
        /// nothing and raises no event. The event is invoked directly, so the host must subscribe
        /// before the user can click.
        /// </summary>
        private void gráficoDeFasesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.gráficoDeFasesToolStripMenuItem1.Checked)
            {
                // The three section items act as a radio group: the siblings are cleared before
                // the event fires, so the menu already shows the new choice while handlers run.
                this.listaDeFasesToolStripMenuItem1.Checked = false;
                this.gráficoDeFasesToolStripMenuItem1.Checked = true;
                this.gráficoYListaDeFasesToolStripMenuItem1.Checked = false;

                //evento
                this.EventoSeleccionVerGraficoDeFases(this, EventArgs.Empty);
            }

        }

        private void listaDeFasesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.listaDeFasesToolStripMenuItem1.Checked)
            {
                this.gráficoDeFasesToolStripMenuItem1.Checked = false;
                this.listaDeFasesToolStripMenuItem1.Checked = true;
                this.gráficoYListaDeFasesToolStripMenuItem1.Checked = false;

                //evento
                this.EventoSeleccionVerListaDeFases(this, EventArgs.Empty);
            }
        }

        private void gráficoYListaDeFasesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.gráficoYListaDeFasesToolStripMenuItem1.Checked)
            {
                this.gráficoDeFasesToolStripMenuItem1.Checked = false;
                this.listaDeFasesToolStripMenuItem1.Checked = false;
                this.gráficoYListaDeFasesToolStripMenuItem1.Checked = true;

                //evento
                this.EventoSeleccionVerGraficoYListaDeFases(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Day and month form a two-item group with the same guard-and-clear pattern as the section
        /// items.
        /// </summary>
        private void escalaDeDíaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.escalaDeDíaToolStripMenuItem.Checked)
            {
                this.escalaDeDíaToolStripMenuItem.Checked = true;
                this.mesToolStripMenuItem.Checked = false;

                //evento
                this.EventoSeleccionEscalaDia(this, EventArgs.Empty);
            }
        }

        private void mesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.mesToolStripMenuItem.Checked)
            {
                this.mesToolStripMenuItem.Checked = true;
                this.escalaDeDíaToolStripMenuItem.Checked = false;

                //evento
                this.EventoSeleccionEscalaMes(this, EventArgs.Empty);
            }
        }
    
        /// <summary>
        /// The two selection items below the separator belong to the same submenu but are not part
        /// of this group.
        /// </summary>
        private void porEstadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.porEstadoToolStripMenuItem.Checked)
            {
                this.porEstadoToolStripMenuItem.Checked = true;
                this.porUsuarioToolStripMenuItem.Checked = false;

                // evento
                this.EventoSeleccionAgrupacionPorEstados(this, EventArgs.Empty);
            }
        }

        private void porUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.porUsuarioToolStripMenuItem.Checked)
            {
                this.porUsuarioToolStripMenuItem.Checked = true;
                this.porEstadoToolStripMenuItem.Checked = false;

                //evento
                this.EventoSeleccionAgrupacionPorUsuario(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires on every click, whichever grouping is currently checked.
        /// </summary>
        private void seleccionarUsuariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EventoSeleccionarUsuariosClick(this, EventArgs.Empty);
        }

        private void seleccionarEstadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EventoSeleccionEstados(this, EventArgs.Empty);
        }

        /// <summary>
        /// Delegates straight to EnviarDatos and raises no event, so the host is not notified.
        /// </summary>
        private void mnuEnviarSugerencia_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirSugerencias();
        }

        private void mnuVerNovedades_Click(object sender, EventArgs e)
        {
            EnviarDatos.abrirNovedadesVersion();
        }

        private void refrescarVistaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EventoRefrescarVista(this, EventArgs.Empty);
        }

        #endregion

        #region Disposer
        /// <summary>
        /// The components container is released only when disposing from code and it exists. The
        /// base call then disposes child controls, including the menu strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Disposer

        #region Component Designer generated code

        private MenuStrip menuStrip1;
        private ToolStripMenuItem vistaToolStripMenuItem;
        private ToolStripMenuItem seccionesToolStripMenuItem;
        private ToolStripMenuItem gráficoDeFasesToolStripMenuItem1;
        private ToolStripMenuItem listaDeFasesToolStripMenuItem1;
        private ToolStripMenuItem gráficoYListaDeFasesToolStripMenuItem1;
        private ToolStripMenuItem escalasDeTiempoToolStripMenuItem;
        private ToolStripMenuItem escalaDeDíaToolStripMenuItem;
        private ToolStripMenuItem mesToolStripMenuItem;
        private ToolStripMenuItem mnuVerNovedades;
        private ToolStripMenuItem mnuEnviarSugerencia;
        private ToolStripMenuItem agruparToolStripMenuItem;
        private ToolStripMenuItem porEstadoToolStripMenuItem;
        private ToolStripMenuItem porUsuarioToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem seleccionarUsuariosToolStripMenuItem;
        private ToolStripMenuItem seleccionarEstadosToolStripMenuItem;
        private ToolStripMenuItem refrescarVistaToolStripMenuItem;

        /// <summary>
        /// Configuración holds Vista (three section items plus Refrescar Vista), Escala de tiempo
        /// (Día, Mes) and Agrupación de fases (users, states, a separator, then the two selection
        /// items). Ver Novedades and Enviar Sugerencia sit right-aligned with fixed sizes and
        /// colours. The gradient painter is attached to the strip's Paint event, not the control's.
        /// </summary>
        void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.vistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seccionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gráficoDeFasesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.listaDeFasesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gráficoYListaDeFasesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.escalasDeTiempoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.escalaDeDíaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agruparToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porUsuarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porEstadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.seleccionarUsuariosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seleccionarEstadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerNovedades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarSugerencia = new System.Windows.Forms.ToolStripMenuItem();
            this.refrescarVistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vistaToolStripMenuItem,
            this.mnuVerNovedades,
            this.mnuEnviarSugerencia});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(689, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.mnuGestionProyecto1_Paint);
            // 
            // vistaToolStripMenuItem
            // 
            this.vistaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seccionesToolStripMenuItem,
            this.escalasDeTiempoToolStripMenuItem,
            this.agruparToolStripMenuItem});
            this.vistaToolStripMenuItem.Name = "vistaToolStripMenuItem";
            this.vistaToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.vistaToolStripMenuItem.Text = "Configuración";
            // 
            // seccionesToolStripMenuItem
            // 
            this.seccionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gráficoDeFasesToolStripMenuItem1,
            this.listaDeFasesToolStripMenuItem1,
            this.gráficoYListaDeFasesToolStripMenuItem1,
            this.refrescarVistaToolStripMenuItem});
            this.seccionesToolStripMenuItem.Name = "seccionesToolStripMenuItem";
            this.seccionesToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.seccionesToolStripMenuItem.Text = "Vista";
            // 
            // gráficoDeFasesToolStripMenuItem1
            // 
            this.gráficoDeFasesToolStripMenuItem1.Name = "gráficoDeFasesToolStripMenuItem1";
            this.gráficoDeFasesToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.gráficoDeFasesToolStripMenuItem1.Text = "Diagrama de Gantt";
            this.gráficoDeFasesToolStripMenuItem1.Click += new System.EventHandler(this.gráficoDeFasesToolStripMenuItem1_Click);
            // 
            // listaDeFasesToolStripMenuItem1
            // 
            this.listaDeFasesToolStripMenuItem1.Name = "listaDeFasesToolStripMenuItem1";
            this.listaDeFasesToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.listaDeFasesToolStripMenuItem1.Text = "Lista de fases";
            this.listaDeFasesToolStripMenuItem1.Click += new System.EventHandler(this.listaDeFasesToolStripMenuItem1_Click);
            // 
            // gráficoYListaDeFasesToolStripMenuItem1
            // 
            this.gráficoYListaDeFasesToolStripMenuItem1.Name = "gráficoYListaDeFasesToolStripMenuItem1";
            this.gráficoYListaDeFasesToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.gráficoYListaDeFasesToolStripMenuItem1.Text = "Diagrama de Gantt y lista de fases";
            this.gráficoYListaDeFasesToolStripMenuItem1.Click += new System.EventHandler(this.gráficoYListaDeFasesToolStripMenuItem1_Click);
            // 
            // escalasDeTiempoToolStripMenuItem
            // 
            this.escalasDeTiempoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.escalaDeDíaToolStripMenuItem,
            this.mesToolStripMenuItem});
            this.escalasDeTiempoToolStripMenuItem.Name = "escalasDeTiempoToolStripMenuItem";
            this.escalasDeTiempoToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.escalasDeTiempoToolStripMenuItem.Text = "Escala de tiempo";
            // 
            // escalaDeDíaToolStripMenuItem
            // 
            this.escalaDeDíaToolStripMenuItem.Name = "escalaDeDíaToolStripMenuItem";
            this.escalaDeDíaToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.escalaDeDíaToolStripMenuItem.Text = "Día";
            this.escalaDeDíaToolStripMenuItem.Click += new System.EventHandler(this.escalaDeDíaToolStripMenuItem_Click);
            // 
            // mesToolStripMenuItem
            // 
            this.mesToolStripMenuItem.Name = "mesToolStripMenuItem";
            this.mesToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.mesToolStripMenuItem.Text = "Mes";
            this.mesToolStripMenuItem.Click += new System.EventHandler(this.mesToolStripMenuItem_Click);
            // 
            // agruparToolStripMenuItem
            // 
            this.agruparToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.porUsuarioToolStripMenuItem,
            this.porEstadoToolStripMenuItem,
            this.toolStripSeparator1,
            this.seleccionarUsuariosToolStripMenuItem,
            this.seleccionarEstadosToolStripMenuItem});
            this.agruparToolStripMenuItem.Name = "agruparToolStripMenuItem";
            this.agruparToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.agruparToolStripMenuItem.Text = "Agrupación de fases";
            // 
            // porUsuarioToolStripMenuItem
            // 
            this.porUsuarioToolStripMenuItem.Name = "porUsuarioToolStripMenuItem";
            this.porUsuarioToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.porUsuarioToolStripMenuItem.Text = "Por usuarios";
            this.porUsuarioToolStripMenuItem.Click += new System.EventHandler(this.porUsuarioToolStripMenuItem_Click);
            // 
            // porEstadoToolStripMenuItem
            // 
            this.porEstadoToolStripMenuItem.Name = "porEstadoToolStripMenuItem";
            this.porEstadoToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.porEstadoToolStripMenuItem.Text = "Por estados";
            this.porEstadoToolStripMenuItem.Click += new System.EventHandler(this.porEstadoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // seleccionarUsuariosToolStripMenuItem
            // 
            this.seleccionarUsuariosToolStripMenuItem.Name = "seleccionarUsuariosToolStripMenuItem";
            this.seleccionarUsuariosToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.seleccionarUsuariosToolStripMenuItem.Text = "Seleccionar usuarios";
            this.seleccionarUsuariosToolStripMenuItem.Click += new System.EventHandler(this.seleccionarUsuariosToolStripMenuItem_Click);
            // 
            // seleccionarEstadosToolStripMenuItem
            // 
            this.seleccionarEstadosToolStripMenuItem.Name = "seleccionarEstadosToolStripMenuItem";
            this.seleccionarEstadosToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.seleccionarEstadosToolStripMenuItem.Text = "Seleccionar estados";
            this.seleccionarEstadosToolStripMenuItem.Click += new System.EventHandler(this.seleccionarEstadosToolStripMenuItem_Click);
            // 
            // mnuVerNovedades
            // 
            this.mnuVerNovedades.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuVerNovedades.AutoSize = false;
            this.mnuVerNovedades.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.mnuVerNovedades.Name = "mnuVerNovedades";
            this.mnuVerNovedades.Size = new System.Drawing.Size(94, 20);
            this.mnuVerNovedades.Text = "Ver Novedades";
            this.mnuVerNovedades.Click += new System.EventHandler(this.mnuVerNovedades_Click);
            // 
            // mnuEnviarSugerencia
            // 
            this.mnuEnviarSugerencia.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuEnviarSugerencia.AutoSize = false;
            this.mnuEnviarSugerencia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(134)))), ((int)(((byte)(0)))));
            this.mnuEnviarSugerencia.Name = "mnuEnviarSugerencia";
            this.mnuEnviarSugerencia.Size = new System.Drawing.Size(112, 20);
            this.mnuEnviarSugerencia.Text = "Enviar Sugerencia";
            this.mnuEnviarSugerencia.Click += new System.EventHandler(this.mnuEnviarSugerencia_Click);
            // 
            // refrescarVistaToolStripMenuItem
            // 
            this.refrescarVistaToolStripMenuItem.Name = "refrescarVistaToolStripMenuItem";
            this.refrescarVistaToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.refrescarVistaToolStripMenuItem.Text = "Refrescar Vista";
            this.refrescarVistaToolStripMenuItem.Click += new System.EventHandler(this.refrescarVistaToolStripMenuItem_Click);
            // 
            // mnuGestionProyecto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStrip1);
            this.Name = "mnuGestionProyecto";
            this.Size = new System.Drawing.Size(689, 23);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
