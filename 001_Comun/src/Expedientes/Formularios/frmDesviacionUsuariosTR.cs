/*
 * Builds a per-user table of real hours, with estimates, deviations and costs depending on the
 * mode, for either a case or a client. With iyear set (case constructor) it reads completed
 * actions from segexp; otherwise (client constructor) it reads segcli between desde and hasta.
 * ModoVista must be set before the form is shown, because OnLoad calls CargarDatos once and the
 * columns depend on the mode at that moment. CargarDatos joins seconds per user with names, hourly
 * rates and estimates, then binds the grid and writes the totals line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tiempo real (actuaciones realizadas) por usuario de un expediente, o de un cliente entre
    /// dos fechas. Las vistas de desviación lo comparan con las horas estimadas de cada usuario;
    /// las de coste lo valoran con el coste por hora dado o, si es 0, con el de cada usuario.
    /// </summary>
    public class frmDesviacionUsuariosTR : LorreVik
    {
        /// <summary>
        /// Desviacion adds estimated hours and deviation. TiemposUsuarios and
        /// CosteTiempoRealUsuarios add cost. DesviacionCosteTiempoUsuarios adds all of these plus
        /// cost deviation.
        /// </summary>
        public enum TipoVista { Desviacion, TiemposUsuarios, CosteTiempoRealUsuarios, DesviacionCosteTiempoUsuarios }

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int codigo;
        private readonly int? iyear;
        private readonly decimal costeHora;
        /// <summary>
        /// Expected time in seconds. Only the case constructor sets it, so in client mode it stays
        /// 0 and the totals line leaves it out.
        /// </summary>
        private readonly int tiempoPrevisto;
        private readonly DateTime? desde;
        private readonly DateTime? hasta;

        private DataGridView grid;
        private Label lblTotales;

        private TipoVista _modoVista = TipoVista.Desviacion;
        public TipoVista ModoVista
        {
            get { return _modoVista; }
            set { _modoVista = value; }
        }

        public frmDesviacionUsuariosTR(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, decimal costeHora, int tiempoPrevisto)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = inumexp;
            this.iyear = iyear;
            this.costeHora = costeHora;
            this.tiempoPrevisto = tiempoPrevisto;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves iyear null, which selects the client query and an empty estimate dictionary.
        /// </summary>
        public frmDesviacionUsuariosTR(string instancia, int numEmpresa, config configuracion, int icodcli, decimal costeHora, DateTime desde, DateTime hasta)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = icodcli;
            this.costeHora = costeHora;
            this.desde = desde;
            this.hasta = hasta;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CargarDatos();
        }

        /// <summary>
        /// Adds up tiempo per subusu over completed actions and skips rows where either value is
        /// null; for example, rows of 1800 and 3600 for user 4 give {4: 5400}. CargarDatos treats
        /// the totals as seconds.
        /// </summary>
        private Dictionary<int, int> ObtenerSegundosPorUsuario()
        {
            List<Parametro> parametros = new List<Parametro>();
            string sql;
            if (iyear.HasValue)
            {
                sql = "SELECT subusu, tiempo FROM segexp WHERE inumexp = @codigo AND iyear = @iyear AND acturealizada = 1";
                parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear.Value));
            }
            else
            {
                sql = "SELECT subusu, tiempo FROM segcli WHERE icodcli = @codigo AND acturealizada = 1 AND dfechaact >= @desde AND dfechaact <= @hasta";
                parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
                // Both dates are inclusive bounds; this branch runs only for the client
                // constructor, which always sets desde and hasta.
                parametros.Add(new Parametro(DbType.DateTime, "desde", desde.Value));
                parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta.Value));
            }

            Dictionary<int, int> tiempos = new Dictionary<int, int>();
            foreach (DataRow fila in ServicioConsultas.Obtener(instancia, numEmpresa, sql, parametros).Rows)
            {
                if (fila["subusu"] == DBNull.Value || fila["tiempo"] == DBNull.Value) continue;
                int subusu = Convert.ToInt32(fila["subusu"]);
                tiempos[subusu] = (tiempos.ContainsKey(subusu) ? tiempos[subusu] : 0) + Convert.ToInt32(fila["tiempo"]);
            }
            return tiempos;
        }

        private void CargarDatos()
        {
            Dictionary<int, int> tiempos = ObtenerSegundosPorUsuario();
            List<subusu> usuarios = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
            Dictionary<int, string> nombres = usuarios.GroupBy(u => u.icodsubusu).ToDictionary(g => g.Key, g => g.First().nombre);
            // A non-zero costeHora overrides every user's own rate; with 0, each user's costehora
            // is used and a null rate counts as 0. If a user code repeats, the first entry wins.
            Dictionary<int, decimal> costes = usuarios.GroupBy(u => u.icodsubusu).ToDictionary(g => g.Key, g => costeHora != 0 ? costeHora : (g.First().costehora ?? 0m));
            bool esCoste = _modoVista == TipoVista.CosteTiempoRealUsuarios || _modoVista == TipoVista.DesviacionCosteTiempoUsuarios;
            bool esDesviacion = _modoVista == TipoVista.Desviacion || _modoVista == TipoVista.DesviacionCosteTiempoUsuarios;
            // Estimates come from the fee summaries only for a case, and several summaries for the
            // same user are added together.
            Dictionary<int, decimal> estimadas = iyear.HasValue
                ? ServicioExpedientes.obtenerResumenesHonorariosExpediente(instancia, numEmpresa, codigo, iyear.Value)
                    .GroupBy(r => r.codsubusu).ToDictionary(g => g.Key, g => g.Sum(r => r.horasEstimadas))
                : new Dictionary<int, decimal>();

            DataTable datos = new DataTable();
            datos.Columns.Add("Usuario", typeof(string));
            datos.Columns.Add("Horas Reales", typeof(decimal));
            if (esDesviacion)
            {
                datos.Columns.Add("Horas Estimadas", typeof(decimal));
                datos.Columns.Add("Desviación", typeof(decimal));
            }
            if (esCoste || _modoVista == TipoVista.TiemposUsuarios)
                datos.Columns.Add("Coste", typeof(decimal));
            if (esCoste && esDesviacion)
                datos.Columns.Add("Desviación Coste", typeof(decimal));

            decimal totalReal = 0, totalCoste = 0;
            // Covers users with real time or with an estimate, so a user with only an estimate
            // shows 0 real hours.
            foreach (int subusu in tiempos.Keys.Union(estimadas.Keys).Distinct())
            {
                // Seconds become hours rounded to two decimals: 5400 s gives 1.50 and 100 s gives
                // 0.03.
                decimal horas = Decimal.Round((tiempos.ContainsKey(subusu) ? tiempos[subusu] : 0) / 3600m, 2);
                decimal estimada = estimadas.ContainsKey(subusu) ? estimadas[subusu] : 0m;
                // Users missing from the user list fall back to costeHora, and their row shows the
                // numeric code instead of a name.
                decimal coste = costes.ContainsKey(subusu) ? costes[subusu] : costeHora;
                totalReal += horas;
                // The total adds the unrounded product while each row's Coste is rounded, so the
                // sum of the column can differ from the total by a few cents.
                totalCoste += horas * coste;

                DataRow fila = datos.NewRow();
                fila["Usuario"] = nombres.ContainsKey(subusu) ? nombres[subusu] : subusu.ToString();
                fila["Horas Reales"] = horas;
                if (esDesviacion)
                {
                    fila["Horas Estimadas"] = estimada;
                    // Real hours minus estimated: 1.50 real against 2 estimated gives -0.50.
                    fila["Desviación"] = horas - estimada;
                }
                if (esCoste || _modoVista == TipoVista.TiemposUsuarios)
                    fila["Coste"] = Decimal.Round(horas * coste, 2);
                if (esCoste && esDesviacion)
                    fila["Desviación Coste"] = Decimal.Round((horas - estimada) * coste, 2);
                datos.Rows.Add(fila);
            }
            grid.DataSource = datos;

            // The cost part appears in the same modes that add the Coste column. The expected time
            // appears only in deviation modes when it is above zero, shown in hours, so 7200 s
            // shows 2 h.
            lblTotales.Text = string.Format("Total horas: {0:0.##}", totalReal)
                + (esCoste || _modoVista == TipoVista.TiemposUsuarios ? string.Format("   Coste: {0:0.00}", totalCoste) : "")
                + (esDesviacion && tiempoPrevisto > 0 ? string.Format("   Tiempo previsto: {0:0.##} h", tiempoPrevisto / 3600m) : "");
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.lblTotales = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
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
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.TabIndex = 0;
            // 
            // lblTotales
            // 
            this.lblTotales.Dock = DockStyle.Bottom;
            this.lblTotales.Height = 28;
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmDesviacionUsuariosTR
            // 
            this.ClientSize = new Size(520, 340);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lblTotales);
            this.MinimizeBox = false;
            this.Name = "frmDesviacionUsuariosTR";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tiempos por usuario";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
