/*
 * Shows a grid of rates, either for one client (icodcli) or from the predefined list, where the
 * user can add, edit, delete or mark a principal rate, or pick one and return it to the caller.
 * The constructor sets the origin and configuration, then inicializar builds the columns for that
 * origin and conf.bverhonohorausu and binds the table loaded from the services. Each change made
 * through a button or a child maintenance dialog reloads the whole table via cargarTabla. In
 * picker mode, btnAceptar runs seleccionar to fill codigoTarifa and descripcionTarifa and then
 * closes with OK.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo;
using Comun.Clientes;
using Controles.Grid;
using Modelo.Contexto;
using System.Linq;
using Comun.AppContext;

namespace Comun.Clientes.Formularios
{
    public partial class frmGestionTarifasUsuario : Form
    {
        public enum TipoTarifa { sinExp, tipoExp, expedien };
        public enum origen { predefinida, usuario };
        /// <summary>
        /// Only tipoExp is ever tested. It sets the boolean passed to
        /// frmMantenimientoTarifasUsuario from Alta and Modificar, and it stops btnModif_Click from
        /// reading the principal flag.
        /// </summary>
        public TipoTarifa tipotarif = TipoTarifa.sinExp;

        public origen _origenTarifa = origen.usuario;
        public bool _visibilidadBotones = true;
        int icodcli;
        Modelo.Entidades.config conf;
        private Modelo.Contexto.ContextoUsu contexto;
        private int numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// The context is cast on every read, so a context that is not a ContextoCom throws
        /// InvalidCastException at the first service call.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }

        /// <summary>
        /// These are filled only by seleccionar and exposed through codigoTarifa and
        /// descripcionTarifa. They stay 0 and null until a row is accepted.
        /// </summary>
        int codTarifaSelec;
        string tarifaSelecc;
        DataTable tabla;

        public frmGestionTarifasUsuario(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.config configuracion, int icodcli, bool predefinida = false)
        {
            this.contexto = contexto;
            InitializeComponent();
            conf = configuracion;
            this.icodcli = icodcli;
            origenTarifa = predefinida ? origen.predefinida : origen.usuario;
            this.Text = origenTarifa == origen.predefinida ? "Gestión de tarifas" : "Tarifas Usuarios";
            // This must run last because crearRejilla and cargarTabla branch on origenTarifa and
            // conf, both assigned just above.
            inicializar();
        }

        #region Propiedades

        public origen origenTarifa
        {
            get
            {
                return _origenTarifa;
            }
            set
            {
                _origenTarifa = value;
            }
        }
        public int codigoTarifa
        {
            get { return codTarifaSelec; }
        }
        public string descripcionTarifa
        {
            get { return tarifaSelecc; }
        }

        public bool VisibilidadBotones
        {
            get { return _visibilidadBotones; }
            // The value is applied to the buttons only. True shows the maintenance buttons and
            // hides Seleccionar; false is the reverse. btnPrincipal stays hidden whenever the
            // principal column is absent.
            set
            {
                btnAlta.Visible = value;
                btnBaja.Visible = value;
                btnModif.Visible = value;
                btnAceptar.Visible = !value;
                btnPrincipal.Visible = value && !(conf.bverhonohorausu == 0 && origenTarifa == origen.usuario);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// The column names here are the keys later read from the selected row: id, tarifa,
        /// icodcli, principal and the text column. In user mode with bverhonohorausu == 0 there is
        /// no principal column, and the text column is tipoexp instead of sDescripcion.
        /// </summary>
        private void crearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridNumero("id", "id", 10, false));
            if (origenTarifa == origen.usuario)
            {
                columnas.Add(new ColumnaGridMoneda("Tarifa", "tarifa", 100, true));
                columnas.Add(new ColumnaGridNumero("icodcli", "icodcli", 10, false));
                if (conf.bverhonohorausu != 0)
                    columnas.Add(new ColumnaGridTexto("Descripción", "sDescripcion", 320));
                else
                    columnas.Add(new ColumnaGridTexto("Tipo Expediente", "tipoexp", 370));

                // The image map has one entry, so only a principal value of (short)1 shows the
                // check icon.
                if (conf.bverhonohorausu != 0)
                    columnas.Add(new ColumnaGridImagen("Principal", "principal", 55, new Dictionary<object, System.Drawing.Image>() { 
                    { (short)1, Properties.Resources.check2}},
                        null, true));
            }
            else
            {
                columnas.Add(new ColumnaGridNumero("Número Tarifa", "numTarifa", 320, true));
                columnas.Add(new ColumnaGridTexto("Descripción", "sDescripcion", 320));
            }

            gridTarifas.añadirColumnas(columnas);
        }

        /// <summary>
        /// All rows are reloaded from the service and the grid is rebound. Every edit path calls
        /// this afterwards instead of updating rows in place.
        /// </summary>
        private void cargarTabla()
        {
            if (origenTarifa == origen.usuario)
            {
                if (conf.bhonorariotipoexp)
                    tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerTarifaTrabajador(instancia, numEmpresa, icodcli, true);
                else
                    tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerTarifaTrabajador(instancia, numEmpresa, icodcli, false);
            }
            else
            {
                tabla = Modelo.Factorias.Servicios.ServicioOdontogramas.obtenerTarifas(instancia, numEmpresa);
            }

            gridTarifas.DataSource = tabla;
        }

        private void inicializar()
        {
            // The top button bar is arranged before any visibility change. crearRejilla must
            // precede cargarTabla so the columns exist when the table is bound.
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones1.Controls.Cast<Control>().ToArray(), null, false, pnlGrid, pnlBotonSalir);
            // modo honorario general , si es modo general no se visualiza el boton principal
            if (conf.bverhonohorausu == 0 && origenTarifa == origen.usuario)
                btnPrincipal.Visible = false;

            crearRejilla();
            cargarTabla();
        }

        /// <summary>
        /// Obtiene el identificador de la tarifa seleccionado en el grid.
        /// En caso de que no haya ninguna tarifa seleccionada devolvera
        /// -1.
        /// </summary>
        /// <returns> Identificador seleccionado, en caso de error -1.</returns>
        private decimal? getIdSeleccionado()
        {
            int idSeleccionado = -1;

            if (gridTarifas.SelectedRows.Count == 0)
                return idSeleccionado;

            return Convert.ToDecimal(gridTarifas.SelectedRows[0].Cells["tarifa"].Value);
        }

        private void hacerPrincipal()
        {
            // This acts only on exactly one selected row, and only when its principal value is not
            // 1. The client code passed on comes from the row's icodcli cell, which shadows the
            // form field. The grid is then reloaded so the new flag is shown.
            if (gridTarifas.SelectedRows.Count == 1)
            {
                int ppal = Convert.ToInt32(gridTarifas.SelectedRows[0].Cells["principal"].Value);
                if (!(ppal == 1)) // 1 significa que es predefinida
                {
                    // These direct casts unbox, so the cells must hold int values; any other
                    // numeric type throws InvalidCastException.
                    int id = (int)gridTarifas.SelectedRows[0].Cells["id"].Value;
                    int icodcli = (int)gridTarifas.SelectedRows[0].Cells["icodcli"].Value;

                    establecerTarifaPrincipal(id, icodcli);
                    cargarTabla();
                }
            }
        }

        private void establecerTarifaPrincipal(int id, int icodcli)
        {

            Modelo.Factorias.Servicios.ServicioClientes.establecerTarifaPrincipal(instancia, numEmpresa, id, icodcli);
        }

        private void seleccionar()
        {
            if (gridTarifas.SelectedRows.Count == 0)
                return;

            codTarifaSelec = Convert.ToInt32(gridTarifas.SelectedRows[0].Cells["id"].Value);
            // This mirrors the text column chosen in crearRejilla: tipoexp only in user mode with
            // bverhonohorausu == 0, otherwise the description column.
            string columnaDesc = (origenTarifa == origen.usuario && conf.bverhonohorausu == 0) ? "tipoexp" : "sdescripcion";
            tarifaSelecc = Convert.ToString(gridTarifas.SelectedRows[0].Cells[columnaDesc].Value);
        }

        #endregion

        #region Eventos

        private void btnAlta_Click(object sender, EventArgs e)
        {
            // The trailing arguments fill the same slots that btnModif_Click takes from the
            // selected row, here left blank: false, empty text, 0, false and -1. The table reloads
            // only when the dialog returns OK.
            frmMantenimientoTarifasUsuario frmmto = new frmMantenimientoTarifasUsuario(contexto, conf, icodcli,
                TipoTarifa.tipoExp == tipotarif ? true : false, false, "", 0, false, -1);
            if (frmmto.ShowDialog() == DialogResult.OK)
                cargarTabla();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (gridTarifas.SelectedRows.Count == 1)
            {
                // The row is deleted by its id only after a Yes answer, and then the table is
                // reloaded.
                if (MessageBox.Show("¿Esta seguro de que quiere eliminar el elemento seleccionado?", "Aviso.",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    Modelo.Factorias.Servicios.ServicioClientes.eliminarTarifaTrabajador(instancia, numEmpresa, (int)gridTarifas.SelectedRows[0].Cells["id"].Value);
                    cargarTabla();
                }
            }
        }

        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            hacerPrincipal();
        }

        private void btnModif_Click(object sender, EventArgs e)
        {
            if (gridTarifas.SelectedRows.Count == 1)
            {
                // id holds the amount from the tarifa column and codigo holds the row id. Both go
                // to the maintenance dialog in that order.
                decimal id = Convert.ToDecimal(gridTarifas.SelectedRows[0].Cells["tarifa"].Value);
                int codigo = Convert.ToInt32(gridTarifas.SelectedRows[0].Cells["id"].Value);
                bool ppal = false;
                // The principal flag is read only when tipotarif is not tipoExp and the column exists.
                if (!(TipoTarifa.tipoExp == tipotarif) && conf.bverhonohorausu != 0)
                    ppal = Convert.ToInt32(gridTarifas.SelectedRows[0].Cells["principal"].Value) == 1;

                string descripcion;
                // The text column is chosen by bverhonohorausu alone, matching the user-mode
                // layout built in crearRejilla.
                if (conf.bverhonohorausu != 0)
                    descripcion = gridTarifas.SelectedRows[0].Cells["sdescripcion"].Value.ToString();
                else
                    descripcion = gridTarifas.SelectedRows[0].Cells["tipoexp"].Value.ToString();

                frmMantenimientoTarifasUsuario frmmto = new frmMantenimientoTarifasUsuario(contexto, conf, icodcli,
                    TipoTarifa.tipoExp == tipotarif ? true : false, true, descripcion, id, ppal, codigo);
                if (frmmto.ShowDialog() == DialogResult.OK)
                    cargarTabla();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // seleccionar returns without changes when no row is selected. The form still closes
            // with OK, and the caller sees the previous codigoTarifa and descripcionTarifa.
            seleccionar();
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
