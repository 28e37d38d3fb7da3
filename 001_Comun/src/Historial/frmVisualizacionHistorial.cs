/*
 * Lets the operator choose which history tabs are visible and stores that choice as rows per
 * operator and database type. On load the grid lists every value of the chosen grouping (term
 * types or actuation types), ticks those already saved and sets the three checkboxes from saved
 * rows with special names. Accept deletes the operator's rows and rewrites them: checked boxes
 * first, then ticked grid rows, then saved rows of the other grouping. The tabs-by-type flag is
 * saved separately in the display configuration.
 */
using Controles;
using Controles.Grid;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Conversores;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static Modelo.Configuracion.Visualizacion;
using Comun.Gestor.Auxiliar;
using Controles.IxraLix;

namespace Comun.Historial
{
    public partial class frmVisualizacionHistorial : Form
    {
        /// <summary>
        /// Given to the constructor; every row read, deleted or written is filtered by or stamped
        /// with it.
        /// </summary>
        private int _tipobd = 0;
        /// <summary>
        /// Saved descriptions that map to checkboxes rather than grid rows; a new array is built on
        /// each access.
        /// </summary>
        private string[] OpcionesCheck => new string[] { "bvercorreo", "bvertipocorreo", "bverllamadas" };
        private const string COL_SELECCION = "seleccion";
        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;
        private int codOpe => AppContext.AppContext.operador?.CodOpe ?? 0;
        private MNComboBox comboTipo => cbTipo.CampoCombo;
        private ServicioHistorial ServicioHistorial => Modelo.Factorias.Servicios.ServicioHistorial;
        /// <summary>
        /// Grid data source, cleared and refilled by CargarListado; only entries of the grouping on
        /// screen live here.
        /// </summary>
        private SortedBindingList<CampoCombo> _valores = new SortedBindingList<CampoCombo>();
        /// <summary>
        /// Grouping now in the grid; GuardarDatos uses it to tell which saved rows to keep
        /// untouched.
        /// </summary>
        private VisualizacionAgrupadaHisto.TVisualizacionAgrupada _tipoMostrado = VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoActuacion;
        private List<IColumnaGrid> _cols = null;
        /// <summary>
        /// One grid row; tipo records the grouping it belongs to and Seleccion backs the selection
        /// column.
        /// </summary>
        class CampoCombo : AuxGrids.ISeleccionable
        {
            private bool _seleccion;
            public string valor { get; set; }
            public VisualizacionAgrupadaHisto.TVisualizacionAgrupada tipo { get; set; }

            public bool Seleccion { get => _seleccion; set => _seleccion = value; }
            public int index { get; set; } = 0;
        }
        public frmVisualizacionHistorial(int tipobd = 0)
        {
            _tipobd = tipobd;
            InitializeComponent();
        }

        /// <summary>
        /// Columns must exist before CargarListado assigns the DataSource, so CrearRejilla runs
        /// first.
        /// </summary>
        private void frmVisualizacionHistorial_Load(object sender, EventArgs e)
        {
            CrearRejilla();
            CargarDatos();
            if (AppContext.AppContext.BotoneraArriba)
            {
                pnlBotonesArriba.Visible = true;
                // Hands the bottom buttons to the top bar in reverse order.
                AuxMNStyle.CrearBotoneraSuperior(pnlBotonesArriba, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(),null, false, this, new Panel[] { pnlBotones });
            }
            chkPestañasPorTipo.Checked = AppContext.AppContext.configuracion.bverpestportipo;
        }
        private void CrearRejilla()
        {
            _cols = new List<IColumnaGrid>();
            // Selection column bound to Seleccion, with callbacks that do nothing.
            var colorSel = AuxGrids.CrearColumnaSelMultiple<CampoCombo>(gridDatos, COL_SELECCION, b => { }, e => { });
            _cols.Add(new ColumnaGridTexto("Tipo", "valor", 525));
            gridDatos.NombreColumnaPrincipal = "valor";
            gridDatos.añadirColumnas(_cols);
        }
        private void CargarDatos()
        {
            CargarComboTipo();
            CargarListado(VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoActuacion);
        }
        private void CargarComboTipo()
        {
            var op = AppContext.AppContext.configuracion.vertipoplazoseg;
            // With the filter hidden the grid stays on TipoActuacion, loaded by CargarDatos.
            if (op != 1) pnlFiltro.Visible = false;
            else
            {
                ((ComboBox)comboTipo).Items.Clear();
                ((ListControl)comboTipo).DisplayMember = "Description"; ((ListControl)comboTipo).ValueMember = "Value";
                ((ComboBox)comboTipo).DataSource =
                (from VisualizacionAgrupadaHisto.TVisualizacionAgrupada x in Enum.GetValues(typeof(VisualizacionAgrupadaHisto.TVisualizacionAgrupada))
                 where x != VisualizacionAgrupadaHisto.TVisualizacionAgrupada.opcionAdicional
                 select new
                 {
                     // Each listed member needs a DescriptionAttribute; the text shown in the
                     // combo comes from it.
                     Description = ((System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(x.GetType().GetField(x.ToString()), typeof(DescriptionAttribute))).Description,
                     Value = x
                 }).OrderBy(item => item.Value).ToList();

                // Subscribed after DataSource is set, so the initial binding does not reload the
                // grid; each later pick rebuilds it for that grouping.
                comboTipo.SelectedIndexChanged += (s, e) =>
                {
                    VisualizacionAgrupadaHisto.TVisualizacionAgrupada sel = (VisualizacionAgrupadaHisto.TVisualizacionAgrupada)((MNComboBox)s).SelectedValue;


                    CargarListado( sel);
                };

            }
        }
        /// <summary>
        /// Builds entries for both groupings and keeps only those of sel, then applies the
        /// operator's saved rows. For sel = TipoPlazo only the enum descriptions are shown and the
        /// actuation types are dropped.
        /// </summary>
        private void CargarListado(VisualizacionAgrupadaHisto.TVisualizacionAgrupada sel = VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoActuacion)
        {
            _valores.Clear();
            _tipoMostrado = sel;
            List<CampoCombo> lista = null;
            var arrayTiposPlazo = Enum.GetValues(typeof(ServicioHistorial.TipoPlazoAct));
            lista = ((from ServicioHistorial.TipoPlazoAct x in arrayTiposPlazo
                      select new CampoCombo()
                      {
                          tipo = VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoPlazo,
                          Seleccion = false,
                          valor = x.ToDescription(), index = 0
                      })).ToList();
            var lstCadenas = ServicioHistorial.obtenerTiposActuacion(_instancia);
            lista.AddRange((from x in lstCadenas
                            select new CampoCombo()
                            {
                                tipo = VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoActuacion,
                                Seleccion = false,
                                valor = x, index = 0
                            }));
            var listaMostrar = (from x in lista
                                where x.tipo == sel
                                select x).ToList();

            foreach (var item in listaMostrar)
                _valores.Add(item);
            // Saved rows of both groupings come back; those not matching a shown entry fall
            // through to the checkbox names.
            List<pestanasvisibleshistorial> lstPestanasVisiblesOperador = ServicioHistorial.buscarPestanasvisibleshistorialOperador(_instancia, AppContext.AppContext.operador?.CodOpe ?? 0, this._tipobd);

            foreach (var pestana in lstPestanasVisiblesOperador)
            {
                // Match is case-insensitive on the description; with duplicates only the first
                // entry is ticked.
                var campo = _valores.FirstOrDefault(x => x.valor.ToUpper()==pestana.descripcion.ToUpper() );

                if (campo != null) {
                    campo.Seleccion = true;
                    // A null order is taken as 0.
                    campo.index = pestana.iorden ?? 0;
                }
                else if (OpcionesCheck.Contains(pestana.descripcion))
                {
                    switch (pestana.descripcion)
                    {
                        case "bvertipocorreo":
                            chkTipoCorreo.Checked = true;
                            break;

                        case "bvercorreo":
                            chkConCorreo.Checked = true;
                            break;

                        case "bverllamadas":
                            chkTipoLlamada.Checked = true;
                            break;
                    }
                }
            }
            // Needed when chkTipoCorreo stays unchecked, because then CheckedChanged never fires
            // to disable chkConCorreo.
            chkConCorreo.Enabled = chkTipoCorreo.Checked;
            gridDatos.DataSource = _valores;
        }

        /// <summary>
        /// Writes one row for a checked box with an empty campo and advances the shared order
        /// counter, so the next row continues the numbering.
        /// </summary>
        private void RegistrarCheck(CheckBox chck, string valor, ref int index)
        {
            if (chck.Checked)
            {
                var item = new pestanasvisibleshistorial()
                {
                    descripcion = valor,
                    icodope = codOpe,
                    tipobd = this._tipobd,
                    iorden = index,
                    campo = ""
                };
                index++;
                ServicioHistorial.crearPestanasvisibleshistorial(_instancia, item);
            }
        }
        private void GuardarDatos()
        {
            // Only ticked entries of the grouping on screen are saved from the grid.
            var lstSeleccionados = _valores.Where(x => x.Seleccion).ToList();
            // Rows of the grouping not shown in the grid are kept and written again after the visible ones.
            var campoMostrado = _tipoMostrado == VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoPlazo ? "tipo" : "tipoactu";
            // Checkbox rows have an empty campo, so they are left out here and come back only
            // through RegistrarCheck.
            var lstOtrosTipos = ServicioHistorial.buscarPestanasvisibleshistorialOperador(_instancia, codOpe, _tipobd)
                .Where(x => !string.IsNullOrEmpty(x.campo) && x.campo != campoMostrado).ToList();
            // The read above must come before this delete, or the other grouping's rows would be
            // lost.
            ServicioHistorial.eliminarPestanasvisibleshistorialDeOperador(_instancia, codOpe, _tipobd); 
            // Orders start at 1. Example: chkTipoCorreo and chkTipoLlamada checked plus two ticked
            // grid rows give orders 1 and 2 to the boxes and 3 and 4 to the grid rows.
            var orden = 1;      
            RegistrarCheck(chkTipoCorreo, "bvertipocorreo", ref orden);
            RegistrarCheck(chkConCorreo, "bvercorreo", ref orden);
            RegistrarCheck(chkTipoLlamada, "bverllamadas", ref orden);
            foreach (var item in lstSeleccionados)
            {
                var pestana = new pestanasvisibleshistorial()
                {
                    descripcion = item.valor,
                    icodope = codOpe,                    
                    tipobd = _tipobd,
                    iorden = orden,                    
                    campo = item.tipo == VisualizacionAgrupadaHisto.TVisualizacionAgrupada.TipoPlazo? "tipo" : "tipoactu"                   
                };
                ServicioHistorial.crearPestanasvisibleshistorial(_instancia, pestana);
                orden++;
            }
            // Read for this operator and database type, they are written back as they were; the
            // insert gives each the next order number.
            foreach (var otra in lstOtrosTipos)
                ServicioHistorial.crearPestanasvisibleshistorial(_instancia, otra);

            // Updates the in-memory setting and then persists it for the current instance and
            // company.
            AppContext.AppContext.configuracion.setValorConfigVisualizacion("bverpestportipo", chkPestañasPorTipo.Checked);
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, chkPestañasPorTipo.Checked, "bverpestportipo");
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Data is written before the dialog closes with OK; an exception here leaves the form
            // open.
            GuardarDatos();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Nothing is written; saved rows remain as they were.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void chkTipoCorreo_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling chkConCorreo does not change its Checked value, and RegistrarCheck reads
            // only Checked.
            chkConCorreo.Enabled = ( (CheckBox)sender).Checked;
        }
    }
}
