/*
 * Shows an expediente's properties and their seizure data in a grid, with an execution summary
 * panel docked above it. CargarDatos(contexto, inumexp, iyear) must be called first: it stores the
 * context and expediente keys, builds the grid columns, loads the summary panel and then fills the
 * grid from the overridden parameterless CargarDatos, which queries ServicioBienesInmuebles.
 * Adding and modifying open frmEditarBienInmueble as a dialog and, on OK, reload the grid and
 * reselect the affected row. Deleting calls the service directly and reloads. A right-click menu
 * routes to the same base-class actions.
 */
using Modelo.Contexto;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas.Bienes;


namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaEmbargos : MNElementList
    {
        /// <summary>
        /// Expediente number and year; both stay 0 until CargarDatos stores them, and the query and
        /// the edit dialogs read them.
        /// </summary>
        private int _inumexp;
        private int _iyear;
        private bool _soloLectura;

        [DefaultValue(false)]
        public bool SoloLectura
        {
            get { return _soloLectura; }
            // Passes the flag on to the summary panel before storing it, so the summary's
            // editability follows this panel's setting.
            set
            {
                pnlResumenEjecucion.SoloLectura = value;
                _soloLectura = value;
            }
        }

        #region Constructor
        public pnlPestañaEmbargos()
        {
            InitializeComponent();
            MostrarFiltros = EMostrarFiltros.Nunca;

            ConfigurarMenuContextual();
            // Must match the "id" column added in CrearRejilla, which GetIdSeleccionado and
            // SetFilaSeleccionada also look up by name.
            PK_UNO = "id";
            pnlTopExtra.Visible = true;
            pnlTopExtra.SendToBack();
        }

        /// <summary>
        /// Returns -1 when no row is selected, because -1 is the default passed to getElementoGrid.
        /// </summary>
        private int GetIdSeleccionado()
        {
            return getElementoGrid<int>("id", -1);
        }

        #endregion

        #region Función públicas
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            // All context fields are assigned before CrearRejilla and CargarTabla, because the
            // parameterless CargarDatos override reads _instancia, _numEmpresa, _inumexp and
            // _iyear.
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _inumexp = inumexp;
            _iyear = iyear;
            _configuracion = contexto.configuracion;
            _operador = contexto.operador;

            CrearRejilla();
            pnlResumenEjecucion.CargarDatos(contexto, inumexp, iyear);
            CargarTabla();
        }

        public void GuardarDatos()
        {

            pnlResumenEjecucion.GuardarDatos();
            
        }
        #endregion
        #region Función privadas

        private void CrearRejilla()
        {
            const string nombrerejilla = @"Comun\Expedientes\EditarEmbargos\grid";
            List<IColumnaGrid> configuracion = new List<IColumnaGrid>();
            // The id column has an empty header; it supplies the key used to read and restore the
            // selected row.
            configuracion.Add(new ColumnaGridNumero("", "id", 50, false));
            configuracion.Add(new ColumnaGridTexto("Tipo de Bien", "tipo", 75));
            configuracion.Add(new ColumnaGridTexto("Descripción", "descripcion", 250));
            configuracion.Add(new ColumnaGridTexto("Dirección", "direccion", 75));
            configuracion.Add(new ColumnaGridFecha("Fecha Subasta", "fechasubasta", 50, true));
            configuracion.Add(new ColumnaGridTexto("Entidad", "entidad", 75));
            configuracion.Add(new ColumnaGridTexto("Valor Subasta", "valorSubasta", 75));
            configuracion.Add(new ColumnaGridTexto("Valor Pericial", "valorPericial", 75));
            configuracion.Add(new ColumnaGridTexto("Resultado Subasta", "resultado", 75));
            configuracion.Add(new ColumnaGridTexto("Num. Finca", "numFinca", 75));
            configuracion.Add(new ColumnaGridTexto("Registro", "registro", 75));
            configuracion.Add(new ColumnaGridTexto("Num. Registro", "numRegistro", 75));
            configuracion.Add(new ColumnaGridTexto("Propietario", "nombre", 50));
            configuracion.Add(new ColumnaGridPorcentaje("% Propiedad", "porcentaje", 50, true));
            configuracion.Add(new ColumnaGridTexto("Carga", "carga", 50));
            configuracion.Add(new ColumnaGridTexto("Acreedor", "acreedor", 50));
            configuracion.Add(new ColumnaGridMoneda("Importe", "importe", 50, true));
            // A value of true maps to the Realizada image, and any other value falls back to
            // NoRealizada.
            configuracion.Add(new ColumnaGridImagen("Embargado", "embargado", 35,
                new Dictionary<object, Image>() { { true, Properties.Resources.Realizada } },
                Properties.Resources.NoRealizada, true));

            configuracion.Add(new ColumnaGridFecha("Fecha Embargo", "fecha", 50, true));
            configuracion.Add(new ColumnaGridTexto("Letra Anotación", "letra", 50));
            configuracion.Add(new ColumnaGridTexto("Fecha Anotación", "Fecha Anotacion", 50));

            CrearRejilla(configuracion, nombrerejilla, "descripcion", false, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            // Supplies the rows for the grid, filtered by instance, company, expediente number and
            // year.
            return ServicioBienesInmuebles.ObtenerBienesExpediente(_instancia, _numEmpresa, _inumexp, _iyear);
        }

        /// <summary>
        /// Reloads through the base class, then moves the selection to the given id. With no id,
        /// the base class decides the selection.
        /// </summary>
        private void CargarTabla(bool forzarRecarga = true, int? idBienSeleccionado = null)
        {
            base.CargarTabla(forzarRecarga);
            //Modificamos la fila seleccionada, si esto es nulo no entra.
            if (idBienSeleccionado.HasValue)
                SetFilaSeleccionada("id", idBienSeleccionado.Value);
        }
        #endregion

        #region Acciones Barra Botones

        protected override void Altas()
        {
            frmEditarBienInmueble form = new frmEditarBienInmueble(bco, _inumexp, _iyear, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                int? idBien = form.IdBienSeleccionado;
                // A null id from the dialog is turned into -1 before the reload.
                int idBienInt = idBien.HasValue ? idBien.Value : -1;
                CargarTabla(true, idBienInt);
            }
        }

        protected override void EliminarElemento()
        {
            int idBien = GetIdSeleccionado();
            // Deletes by the selected id and then reloads without restoring any selection.
            ServicioBienesInmuebles.EliminarBienesinmuebles(_instancia, _numEmpresa, idBien);
            CargarTabla();
        }

        protected override void ModificarElemento()
        {

            int idBien = GetIdSeleccionado();

            // Unlike Altas, which passes null, this passes the selected id, so the dialog works on
            // that existing property. After OK the same id is reselected.
            frmEditarBienInmueble form = new frmEditarBienInmueble(bco, _inumexp, _iyear, idBien);
            if (form.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true, idBien);
            }
        }
        #endregion
        #region Menu Contextual

        private void ConfigurarMenuContextual()
        {
            // Called only from the constructor, so each handler is attached once.
            mnuAlta.Click += (s, e) => Altas();
            mnuBaja.Click += (s, e) => Bajas();
            mnuModificar.Click += (s, e) => Modificar();
        }
        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            // The enabled state is recalculated on every right-click, so Baja and Modificar are
            // available only while a row is selected. The menu opens at the cursor's screen
            // position.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                bool b = GetFilaSeleccionada() != null;
                mnuBaja.Enabled = b;
                mnuModificar.Enabled = b;

                menuContextual.Show(Cursor.Position);
            }
        }
        #endregion

    }
}
