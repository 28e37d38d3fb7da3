/*
 * Grid with every user and their fee estimate for one case, edited in place and saved on Aceptar.
 * CargarDatos builds a DataTable with one row per user, taking values from that user's existing
 * summary; a user without one gets id -1 and the default hourly price and cost. btnAceptar_Click
 * then walks the table, creates or updates summaries, and stores the total hours in seconds as
 * itiempopresupuesto. Cancelar closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Previsión de honorarios del expediente por usuario (tabla de resúmenes de honorarios):
    /// horas estimadas, precio y coste por hora. Al aceptar guarda las filas con horas y deja en
    /// el expediente el tiempo presupuestado (suma de horas, en segundos).
    /// </summary>
    public class frmIntroDatosHonorarios : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int inumexp;
        private readonly int iyear;
        private readonly decimal costeHoraDefecto;
        private readonly decimal precioHoraDefecto;
        /// <summary>
        /// Decides which hourly column is visible; both rates are still loaded and saved.
        /// </summary>
        private readonly bool esCoste;
        private DataTable datos;

        private DataGridView grid;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmIntroDatosHonorarios(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear,
            decimal costeHoraDefecto, decimal precioHoraDefecto, bool esCoste)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.costeHoraDefecto = costeHoraDefecto;
            this.precioHoraDefecto = precioHoraDefecto;
            this.esCoste = esCoste;
            InitializeComponent();
            CargarDatos();
        }

        private void CargarDatos()
        {
            datos = new DataTable();
            datos.Columns.Add("id", typeof(int));
            datos.Columns.Add("codsubusu", typeof(int));
            datos.Columns.Add("nomUsuario", typeof(string));
            datos.Columns.Add("horasEstimadas", typeof(decimal));
            datos.Columns.Add("honorarioHora", typeof(decimal));
            datos.Columns.Add("costeHora", typeof(decimal));
            datos.Columns.Add("porcenEstimado", typeof(decimal));

            List<expResumenHono> resumenes = ServicioExpedientes.obtenerResumenesHonorariosExpediente(instancia, numEmpresa, inumexp, iyear);
            foreach (subusu usuario in ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa))
            {
                // Summaries whose user is not in the user list get no row, so they are neither
                // shown nor changed.
                expResumenHono resumen = resumenes.FirstOrDefault(r => r.codsubusu == usuario.icodsubusu);
                // id -1 marks a user who has no stored summary yet.
                datos.Rows.Add(resumen?.id ?? -1, usuario.icodsubusu, usuario.nombre,
                    resumen?.horasEstimadas ?? 0m,
                    resumen?.honorarioHora ?? precioHoraDefecto,
                    resumen?.costeHora ?? costeHoraDefecto,
                    resumen?.porcenEstimado ?? 0m);
            }
            grid.DataSource = datos;

            // These column names must match the names given to the DataTable columns above.
            grid.Columns["id"].Visible = false;
            grid.Columns["codsubusu"].Visible = false;
            grid.Columns["nomUsuario"].HeaderText = "Usuario";
            grid.Columns["nomUsuario"].ReadOnly = true;
            grid.Columns["horasEstimadas"].HeaderText = "Horas Estimadas";
            grid.Columns["honorarioHora"].HeaderText = "Honorarios/Hora";
            grid.Columns["costeHora"].HeaderText = "Coste/Hora";
            grid.Columns["porcenEstimado"].HeaderText = "% Estimado";
            grid.Columns["honorarioHora"].Visible = !esCoste;
            grid.Columns["costeHora"].Visible = esCoste;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited so that its value reaches the DataTable before
            // the rows are read.
            grid.EndEdit();
            decimal totalHoras = 0;
            foreach (DataRow fila in datos.Rows)
            {
                int id = Convert.ToInt32(fila["id"]);
                // A cleared cell (DBNull) counts as 0 here and in the rate columns below.
                decimal horas = Convert.ToDecimal(fila["horasEstimadas"] == DBNull.Value ? 0m : fila["horasEstimadas"]);
                totalHoras += horas;
                // New rows with zero hours are skipped. Existing summaries are still updated when
                // set to 0 and are never deleted here.
                if (id == -1 && horas == 0) continue;

                // An existing summary is fetched again by id, so any fields not edited in the grid
                // keep their stored values.
                expResumenHono resumen = id == -1
                    ? new expResumenHono() { inumexp = inumexp, iyear = iyear, codsubusu = Convert.ToInt32(fila["codsubusu"]) }
                    : ServicioExpedientes.buscarResumenHonorariosExpediente(instancia, numEmpresa, id);
                resumen.horasEstimadas = horas;
                resumen.honorarioHora = Convert.ToDecimal(fila["honorarioHora"] == DBNull.Value ? 0m : fila["honorarioHora"]);
                resumen.costeHora = Convert.ToDecimal(fila["costeHora"] == DBNull.Value ? 0m : fila["costeHora"]);
                resumen.porcenEstimado = Convert.ToDecimal(fila["porcenEstimado"] == DBNull.Value ? 0m : fila["porcenEstimado"]);

                if (id == -1) ServicioExpedientes.crearResumenHonorariosExpediente(instancia, numEmpresa, resumen);
                else ServicioExpedientes.actualizarResumenHonorariosExpediente(instancia, numEmpresa, resumen);
            }
            // Hours become whole seconds: 1.5 + 2.25 = 3.75 h gives 13500.
            ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itiempopresupuesto", (int)Math.Round(totalHoras * 3600));

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Height = 40;
            this.pnlBotones.Name = "pnlBotones";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(392, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(473, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmIntroDatosHonorarios
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(560, 360);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlBotones);
            this.MinimizeBox = false;
            this.Name = "frmIntroDatosHonorarios";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Previsión de honorarios por usuario";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
