/*
 * Shows the available schedule slots for each user and records the user's picks. MostrarHorarios
 * stores the service context, clears earlier state, builds one pnlHorarioUsuario per entry of the
 * given schedules and subscribes to each panel's FechasSeleccionadas event. When a cell is
 * toggled, the handler adds or removes an entry in Seleccionadas. If the slot offers several
 * rooms, it first asks which one. It then refreshes the header summary from that dictionary.
 * MostrarHorarios must run first, because it supplies the schedules and the duration that the
 * panels and the summary use.
 */
using Modelo.Entidades;
using static Modelo.Servicios.ServicioExpedientes.RecomendadorHorario;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Historial.HorarioClases
{
    public class pnlHorariosDisponibles : UserControl
    {
        string instancia;
        int numEmpresa;
        ETipoServicio TipoServicio;
        HorariosDisponibles horarios;
        TimeSpan DuracionServicio;

        private Panel pnlContenido;
        private Panel pnlCabecera;
        private Label lblNoHayDatos;
        private pnlResumenHorario pnlResumenHorario;
        private Panel pnlLineaSeparadora;

        /// <summary>
        /// Selections per user, keyed by the date of the first slot of the selected cell.
        /// </summary>
        public Dictionary<subusu, Dictionary<DateTime, Seleccion>> Seleccionadas = new Dictionary<subusu, Dictionary<DateTime, Seleccion>>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fechas holds every slot date of the cell. Aula is the chosen room, or empty when the
        /// slot lists no rooms.
        /// </summary>
        public class Seleccion
        {
            public List<DateTime> Fechas { get; set; }
            public string Aula { get; set; }
        }

        public pnlHorariosDisponibles()
        {
            InitializeComponent();
        }

        void Reiniciar()
        {
            Seleccionadas.Clear();
            pnlContenido.Controls.Clear();
        }

        void DibujarHorarios()
        {
            foreach (KeyValuePair<subusu, Horario> kvp in horarios.Horarios)
            {
                pnlHorarioUsuario pnl = new pnlHorarioUsuario(kvp.Key, kvp.Value, DuracionServicio);
                pnl.FechasSeleccionadas += pnlHorarioUsuario_FechasSeleccionadas;
                pnl.Dock = DockStyle.Top;
                pnlContenido.Controls.Add(pnl);
                // With DockStyle.Top, bringing each new panel to the front makes it dock after the
                // earlier ones, so users appear top to bottom in dictionary order.
                pnl.BringToFront();
            }
        }

        public void MostrarHorarios(string instancia, int numEmpresa, ETipoServicio TipoServicio, HorariosDisponibles horarios, TimeSpan DuracionServicio)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.TipoServicio = TipoServicio;
            this.horarios = horarios;
            this.DuracionServicio = DuracionServicio;

            lblNoHayDatos.Visible = false;
            pnlCabecera.Visible = true;

            // Clearing before drawing keeps selections from a previous schedule set out of the new
            // summary.
            Reiniciar();
            DibujarHorarios();
            ActualizarTextoSeleccionadas();
        }

        void ActualizarTextoSeleccionadas()
        {
            // The summary text is rebuilt from the service type, the duration and all current
            // selections, not just the last change.
            pnlResumenHorario.ActualizarTexto(TipoServicio, DuracionServicio, Seleccionadas);
        }

        private void pnlHorarioUsuario_FechasSeleccionadas(subusu usuario, pnlCeldaHorario celda)
        {
            List<Hueco> fechas = celda.Fechas;
            // A cell with no slots has no date to key on, so it is ignored.
            if (fechas.Count == 0)
                return;

            DateTime key = fechas[0].Fecha;

            if (!Seleccionadas.ContainsKey(usuario))
                Seleccionadas.Add(usuario, new Dictionary<DateTime, Seleccion>());

            if (celda.Activado)
            {
                string aula = string.Empty;
                // A single room is taken directly. Several rooms open a picker, and cancelling it
                // switches the cell back off without recording anything.
                if (fechas[0].Aulas.Count == 1)
                    aula = fechas[0].Aulas[0];
                else if (fechas[0].Aulas.Count > 1)
                {
                    Comun.Seleccion.frmSeleccionarValorEnCombo frm = new Comun.Seleccion.frmSeleccionarValorEnCombo("Seleccionar Aula", "Aula", fechas[0].Aulas, ComboBoxStyle.DropDownList);
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        celda.Activado = false;
                        return;
                    }
                    else
                        aula = frm.Seleccionado;
                }

                // Dictionary.Add throws if the same start date is already stored for this user.
                Seleccionadas[usuario].Add(key, new Seleccion { Fechas = fechas.Select(x => x.Fecha).ToList(), Aula = aula });
            }
            else
            {
                if (Seleccionadas[usuario].ContainsKey(key))
                    Seleccionadas[usuario].Remove(key);
                // Once a user's last selection is removed, that user is dropped, so the summary no
                // longer lists them.
                if (Seleccionadas[usuario].Count == 0)
                    Seleccionadas.Remove(usuario);
            }

            ActualizarTextoSeleccionadas();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.lblNoHayDatos = new System.Windows.Forms.Label();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.pnlLineaSeparadora = new System.Windows.Forms.Panel();
            this.pnlResumenHorario = new pnlResumenHorario();
            this.pnlContenido.SuspendLayout();
            this.pnlCabecera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoScroll = true;
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.lblNoHayDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 39);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(730, 111);
            this.pnlContenido.TabIndex = 4;
            // 
            // lblNoHayDatos
            // 
            this.lblNoHayDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoHayDatos.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.lblNoHayDatos.ForeColor = System.Drawing.Color.Gray;
            this.lblNoHayDatos.Location = new System.Drawing.Point(0, 0);
            this.lblNoHayDatos.Name = "lblNoHayDatos";
            this.lblNoHayDatos.Size = new System.Drawing.Size(730, 111);
            this.lblNoHayDatos.TabIndex = 8;
            this.lblNoHayDatos.Text = "No hay datos";
            this.lblNoHayDatos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.AutoSize = true;
            this.pnlCabecera.BackColor = System.Drawing.Color.White;
            this.pnlCabecera.Controls.Add(this.pnlLineaSeparadora);
            this.pnlCabecera.Controls.Add(this.pnlResumenHorario);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(730, 39);
            this.pnlCabecera.TabIndex = 7;
            this.pnlCabecera.Visible = false;
            // 
            // pnlLineaSeparadora
            // 
            this.pnlLineaSeparadora.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlLineaSeparadora.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLineaSeparadora.Location = new System.Drawing.Point(0, 37);
            this.pnlLineaSeparadora.Name = "pnlLineaSeparadora";
            this.pnlLineaSeparadora.Size = new System.Drawing.Size(730, 2);
            this.pnlLineaSeparadora.TabIndex = 4;
            // 
            // pnlResumenHorario
            // 
            this.pnlResumenHorario.AutoSize = true;
            this.pnlResumenHorario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResumenHorario.Location = new System.Drawing.Point(0, 0);
            this.pnlResumenHorario.Name = "pnlResumenHorario";
            this.pnlResumenHorario.Size = new System.Drawing.Size(730, 39);
            this.pnlResumenHorario.TabIndex = 0;
            // 
            // pnlHorariosDisponibles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlHorariosDisponibles";
            this.Size = new System.Drawing.Size(730, 150);
            this.pnlContenido.ResumeLayout(false);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
