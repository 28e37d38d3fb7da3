/*
 * Shows a modal picker over the records of one TipoPersoX type and hands the chosen row back to
 * the caller through public properties and DialogResult.OK. The constructor stores the context and
 * mode, then inicializar sets the title and buttons, builds the grid columns, loads the DataTable
 * and wires the filter panel. After that, each filter change becomes a RowFilter on the table's
 * DefaultView. The all flag picks between two layouts: a fixed set of columns for records linked
 * to an expediente, or columns built from the table's own field list and labels. Callers read
 * codSeleccionado, persona and, outside all mode, inumexpSeleccionado and iyearSeleccionado after
 * ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Servicios.ServicioComun;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarPersoX : MNMainForm
    {
        /// <summary>
        /// Supplies company, operator and configuration; the instancia property casts it to
        /// ContextoCom, so that cast throws InvalidCastException for any other concrete
        /// ContextoUsu.
        /// </summary>
        ContextoUsu contexto;
        /// <summary>
        /// Replaced on every cargarTabla call; aplicarFiltro filters whichever table is current.
        /// </summary>
        DataTable tabla;
        /// <summary>
        /// Filled only in all mode, with the lower-cased field names of the type's table.
        /// </summary>
        List<string> camposPerso;
        /// <summary>
        /// Maps field name to display label, filled only in all mode; inicializarPanelFiltros
        /// indexes the "perso1" and "perso2" keys directly.
        /// </summary>
        Dictionary<string, string> etiquetas;

        public TipoPersoX _tipo;

        /// <summary>
        /// Default -1; read only by cargarTabla when loading Perso1 records for one expediente.
        /// </summary>
        int inumexp;
        int iyear;
        bool all;

        private string instancia
        {
            get { return ((ContextoCom)contexto).instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador operador
        {
            get { return contexto.operador; }
        }

        private config configuracion
        {
            get { return contexto.configuracion; }
        }


        /// <summary>
        /// Written by seleccionar just before closing with OK; the expediente number and year are
        /// left untouched in all mode.
        /// </summary>
        public int codSeleccionado { get; set; }
        public int inumexpSeleccionado{ get; set; }
        public int iyearSeleccionado { get; set; }
        public string persona { get; set; }
        /// <summary>
        /// Pushed into the search box on Shown, so it must be set after construction and before
        /// ShowDialog.
        /// </summary>
        public string txtIniTecleado { get; set; }

        /// <summary>
        /// Keeps CrearRejilla from adding the columns twice.
        /// </summary>
        bool rejillaInicializada = false;

        /// <param name="all">true si se quieren que se vean todos los ficheros no sólo los relacionados con el expediente</param>
        public frmSeleccionarPersoX(ContextoUsu contexto, TipoPersoX tipo, int inumexp = -1, int iyear = -1, bool all = false)
        {
            // Must run before inicializar, which reads and changes the designer controls.
            InitializeComponent();
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.all = all;
            this._tipo = tipo;
            inicializar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        private void gridPersoX_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header does not select.
            if (e.RowIndex >= 0) seleccionar();
        }

        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs e)
        {
            this.aplicarFiltro(e.NuevoFiltro);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmSeleccionarPersoX_Shown(object sender, EventArgs e)
        {
            // Shown fires after the constructor has finished, so a value assigned between
            // construction and ShowDialog still reaches the search box.
            pnlFiltro.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }

        #region Métodos

        private void btnAlta_Click(object sender, EventArgs e)
        {
            Alta();
        }

        private void frmSeleccionarPersoX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancelar_Click(sender, e);
            }
        }

        private void inicializar()
        {
            this.Text = GetNombreVentana();

            // Order matters: the columns exist before the table is bound, and in all mode the
            // filter panel reads etiquetas, which CrearRejilla fills.
            ConfigurarBotones();
            CrearRejilla();
            cargarTabla();
            inicializarPanelFiltros();
        }

        /// <summary>
        /// Obtiene el nombre de la ventana en función del tipo.
        /// </summary>
        private string GetNombreVentana()
        {
            switch (_tipo)
            {
                case TipoPersoX.Perso1:
                    return "Seleccionar Bienes Inmuebles";

                case TipoPersoX.Perso2:
                    return "Seleccionar Notario";

                case TipoPersoX.Perso5:
                    return "Seleccionar Inmobiliaria";
                
                default:
                    return "Seleccionar Fichero";
            }
        }

        /// <summary>
        /// Se configura la visibilidad y posición de los botones en función del operador
        /// y del tipo de fichero.
        /// Si no hay operador o se trata de bienes inmuebles no se mostrará el botón de alta.
        /// </summary>
        private void ConfigurarBotones()
        {
            // With no operator or for Perso1, Seleccionar moves to Alta's slot (10,3) and Alta is
            // hidden, so no new record can be created.
            if(operador == null || this._tipo == TipoPersoX.Perso1)
            {
                //Posicionar los botones.
                btnSeleccionar.Location = btnAlta.Location;
                btnAlta.Visible = false;
            }
        }

        /// <summary>
        /// Se crea la rejilla con las columnas necesarias.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada) return;

            // Per-type grid key, e.g. Perso2 gives "Comun\EditarPerso2\gridSelPerso2".
            gridPersoX.ClaveRegistro = String.Format(@"Comun\Editar{0}\gridSel{1}", this._tipo, this._tipo);
            List<IColumnaGrid> cols = new List<IColumnaGrid>();

            if (!all)
            {
                // The unlabelled columns carry the keys that seleccionar reads back by name, such
                // as codigo and inumexprel.
                cols.Add(new ColumnaGridTexto("", "codigo", 50, false));
                cols.Add(new ColumnaGridTexto("Descripción", "descripcion", 100));
                cols.Add(new ColumnaGridTexto("Numero Exp.", "expediente", 50));
                cols.Add(new ColumnaGridTexto("Año", "year", 40));
                cols.Add(new ColumnaGridTexto("Tomo", "tomo", 40));
                cols.Add(new ColumnaGridTexto("Libro", "libro", 40));
                cols.Add(new ColumnaGridTexto("Folio", "folio", 40));
                cols.Add(new ColumnaGridTexto("Finca", "finca", 40));
                cols.Add(new ColumnaGridTexto("Referencia Cliente", "refCliente", 40));
                cols.Add(new ColumnaGridTexto("Tercero Principal", "tercero", 100));
                cols.Add(new ColumnaGridTexto("Tipo Exp.", "tipoexpediente", 80));

                cols.Add(new ColumnaGridTexto("", "inumexprel", 30, false));
                cols.Add(new ColumnaGridTexto("", "inumexp", 30, false));
                cols.Add(new ColumnaGridTexto("", "iyear", 30, false));
                cols.Add(new ColumnaGridTexto("", "linea", 50, false));
            }
            else
            {
                cols.Add(new ColumnaGridTexto("", "codigo", 50, false));

                // Obtener listado de campos de la tabla y comprobar si se incorporan al grid para pintarlos
                camposPerso = ServicioBaseDatos.obtenerListaCamposTablaEmpresa(instancia, numEmpresa, "Perso" + ((int)_tipo).ToString());
                // Lower-casing lets the later lookups use keys such as "codigo", "perso1" and
                // "perso2".
                for (int n = 0; n < camposPerso.Count; n++)
                    camposPerso[n] = camposPerso[n].ToLower();
                etiquetas = Comun.AppContext.AppContext.EtiquetasIni.obtenerValores("FormPer" + ((int)_tipo).ToString(), camposPerso.ToArray());
                // codigo is skipped here because it was already added as the first column.
                foreach (string campo in etiquetas.Keys)
                    if (campo != "codigo")
                        cols.Add(new ColumnaGridTexto(etiquetas[campo], campo, 80));
            }

            gridPersoX.añadirColumnas(cols);
            gridPersoX.NombreColumnaPrincipal = "perso1";
            gridPersoX.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }

        private void inicializarPanelFiltros()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            if (!all)
            {
                filtros.Add(new FiltroDataTable("Código", "codigo", ServicioComun.TipoFiltroRapido.Numero));
                filtros.Add(new FiltroDataTable("Ref. Cliente", "refCliente"));
                filtros.Add(new FiltroDataTable("Nº Expediente", "expediente", ServicioComun.TipoFiltroRapido.Numero));
                filtros.Add(new FiltroDataTable("Tercero Principal", "tercero"));
                filtros.Add(new FiltroDataTable("Tipo Expediente", "tipoexpediente", ServicioComun.TipoFiltroRapido.Numero));
            }
            else
            {
                // Throws KeyNotFoundException if the label source lacks either key.
                filtros.Add(new FiltroDataTable(etiquetas["perso1"], "perso1"));
                filtros.Add(new FiltroDataTable(etiquetas["perso2"], "perso2"));
            }

            pnlFiltro.FiltrosBuscar = filtros;
            pnlFiltro.FiltrosConsultaEtiqueta = "En";
            // inicializar runs once from the constructor, so the handler is subscribed only once.
            pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_EventoFiltroCambiado);
        }

        private int getIdSeleccionado()
        {
            if (gridPersoX.SelectedRows.Count == 1)
                return (int)((System.Data.DataRowView)gridPersoX.SelectedRows[0].DataBoundItem).Row["Codigo"];
            else
                return 0;
        }

        private void Alta()
        {
            ServicioFicheros.TipoFichero tipo;
            // Only Perso2 opens an editor; on OK the table is reloaded so the new record appears,
            // it is selected by its icodigo, and focus moves to Seleccionar so Enter picks it.
            switch (_tipo)
            {
                case TipoPersoX.Perso1:
                    // Bienes inmuebles
                    break;
                case TipoPersoX.Perso2:
                    tipo = ServicioFicheros.TipoFichero.Notarías;
                    using (Juridico.frmEditarJuridico form = new Juridico.frmEditarJuridico(contexto, tipo, null))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            cargarTabla();
                            gridPersoX.SeleccionarFila("codigo", form.icodigo);
                            btnSeleccionar.Select();
                        }
                    }
                    break;
            }
            // The Alta button's designer DialogResult is Cancel, so clicking it would close this
            // dialog. Resetting to None keeps it open for every type, whether or not a record was
            // created.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Método que recoge los datos necesarios según lo seleccionado en la tabla
        /// y lo devuelve como resultado de la ventana. 
        /// </summary>
        private void seleccionar()
        {
            // MultiSelect is off, so this is false only when no row is selected.
            if (gridPersoX.SelectedRows.Count == 1)
            {
                this.DialogResult = DialogResult.OK;
                if (!all)
                {
                    // The year comes from the visible "year" column, not the hidden "iyear" one.
                    inumexpSeleccionado = Convert.ToInt32(gridPersoX.SelectedRows[0].Cells["inumexprel"].Value);
                    iyearSeleccionado = Convert.ToInt32(gridPersoX.SelectedRows[0].Cells["year"].Value);
                }
                codSeleccionado = Convert.ToInt32(gridPersoX.SelectedRows[0].Cells["codigo"].Value);
                persona = (string)gridPersoX.SelectedRows[0].Cells["perso1"].Value;
                this.Close();
            }
            else
            {
                // Seleccionar's designer DialogResult is Cancel, so without this the click would
                // close the dialog as cancelled.
                this.DialogResult = DialogResult.None;
                MessageBox.Show("Seleccione una ficha.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Asignar al DataView la cadena para realizar el filtro en el mismo.
        /// </summary>
        private void aplicarFiltro(string filtro)
        {
            // The string comes from pnlFiltro in DataView RowFilter syntax; an empty filter shows
            // every row.
            this.tabla.DefaultView.RowFilter = filtro;
        }

        /// <summary>
        /// Cargar los datos en tabla necesarios para la rejilla.
        /// </summary>
        public void cargarTabla()
        {
            // Only Perso1 outside all mode loads the records tied to inumexp and iyear; every
            // other case loads the whole list for the type.
            if (!all && _tipo == TipoPersoX.Perso1)
                this.tabla = ServicioFicherosPersonales.infoFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, inumexp, iyear);
            else
                this.tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, (int)_tipo);
            // Rebinding after each load lets Alta show records created since the form opened.
            gridPersoX.DataSource = this.tabla;
        }

        #endregion

    }
}
