/*
 * Lists the operators of the current company. As master it sends out the selected operator code.
 * As slave of a selected permission it adds an activado flag column showing which operators hold
 * that permission, and a double-click toggles it. The first master load also adds blocked
 * operators to CodOpeExclusiones when the general configuration enables blocking. The table in
 * tabla is reused by slave loads, which add the flag column and fill it row by row. In selection
 * mode the flag column is left out and double-click toggling and selection notifications are off,
 * so the panel only exposes the chosen codes and names.
 */
using Comun.Auxiliar;
using Comun.Properties;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Factorias;
using Modelo.Servicios.ServicioOperador;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seguridad.PermisosOperador
{
    public partial class pnlOperadoresEmpresa : IpnlMasterSlave
    {
        #region CONSTANTES
        const string F_OPERADOR = "Operador";
        const string F_TRABAJADOR = "Trabajador";
        const string F_DEPARTAMENTO = "Departamento";
        /// <summary>
        /// Operator code column, read by the master selection, CopiarPermisos, CodOpeSeleccionados
        /// and DobleClick.
        /// </summary>
        const string CODOPE = "CodOpe";
        const string OPERADOR = "operador";
        const string SNOMBRECLI = "snombrecli";
        const string DEPARTAMENTO = "departamento";
        /// <summary>
        /// Added to the table only by slave loads, and to the grid only outside selection mode. It
        /// holds 1 or 0 as short to match the image key (short)1.
        /// </summary>
        const string ACTIVADO = "activado";
        #endregion

        #region VARIABLES
        /// <summary>
        /// Shared by master and slave loads; a slave load builds it through ObtenerDatosMaestro
        /// only if it is still null.
        /// </summary>
        private DataTable tabla;
        /// <summary>
        /// Set by each slave load. It is null when the master's selection is not an
        /// OperadorPermiso, and then DobleClick does nothing.
        /// </summary>
        private OperadorPermiso permisoSeleccionado;

        /// <summary>
        /// Makes sure the blocked operators are appended to CodOpeExclusiones on the first master
        /// load only; later loads reuse the list that has already grown.
        /// </summary>
        private bool cargaDeshabilitados = false;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Must be set before Inicializar, because the flag column and the selection-type
        /// subscription are decided then.
        /// </summary>
        [DefaultValue(false)]
        public bool ModoSeleccion
        {
            get
            {
                return MostrarTipoSeleccion;
            }
            set
            {
                MostrarTipoSeleccion = value;
            }
        }

        /// <summary>
        /// May be null; the first master load creates it if needed before adding the blocked
        /// operators.
        /// </summary>
        public List<int> CodOpeExclusiones { get; set; }

        public List<int> CodOpeSeleccion { get; set; }

        /// <summary>
        /// Read anew from the CodOpe cell of each selected row every time it is accessed.
        /// </summary>
        public List<int> CodOpeSeleccionados => getValoresSeleccionados<int>(CODOPE);

        public List<string> NombresSeleccionados => getValoresSeleccionados<string>(OPERADOR);
        #endregion

        #region INICIALIZACION
        public pnlOperadoresEmpresa()
        {
            InitializeComponent();            
        }

        public void CopiarPermisos()
        {
            int codOpe = getElementoGrid<int>(CODOPE);
            // Codes below 1 end the method without opening the dialog.
            if (codOpe < 1) return;

            string operador = getElementoGrid<string>(OPERADOR);
            string departamento = getElementoGrid<string>(DEPARTAMENTO);

            // The using block disposes the dialog after the modal ShowDialog returns.
            using (frmCopiarPermisosOpe frm = new frmCopiarPermisosOpe(contexto, codOpe, operador, departamento))
            {
                frm.ShowDialog();
            }
        }

        #region ConfigurarRejilla
        protected override List<IColumnaGrid> ObtenerColumnasRejilla()
        {
            // With numEmpresa 3 this gives the headers "Trabajador (Empresa 3)" and "Departamento
            // (Empresa 3)".
            string complementoCabeceraEmpresa = $"(Empresa {contexto.numEmpresa})";

            List<IColumnaGrid> cols = new List<IColumnaGrid>();
            cols.Add(new ColumnaGridTexto(F_OPERADOR, OPERADOR, 100));
            cols.Add(new ColumnaGridTexto("", CODOPE, 10, false));
            cols.Add(new ColumnaGridTexto($"{F_TRABAJADOR} {complementoCabeceraEmpresa}", SNOMBRECLI, 100));
            cols.Add(new ColumnaGridTexto($"{F_DEPARTAMENTO} {complementoCabeceraEmpresa}", DEPARTAMENTO, 100));

            // Checked only when the base class builds the grid, so changing ModoSeleccion later
            // neither adds nor removes this column.
            if (!ModoSeleccion)
            {
                // The key is a boxed short, and a boxed int 1 would not equal it, so the flag
                // values written elsewhere are short as well.
                cols.Add(new ColumnaGridImagen("", ACTIVADO, 35,
                new Dictionary<object, Image> { { (short)1, Resources.Realizada } }, Resources.NoRealizada));
            }

            return cols;
        }

        protected override string ObtenerColumnaPrincipal()
        {
            return OPERADOR;
        }
        #endregion

        #region ConfigurarFiltros
        protected override List<FiltroDataTable> ObtenerListaFiltros()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable(F_OPERADOR, OPERADOR));
            filtros.Add(new FiltroDataTable(F_DEPARTAMENTO, DEPARTAMENTO));
            return filtros;
        }

        protected override List<FiltroConsulta> ObtenerFiltrosConsulta()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// In selection mode the column was never added, so col is null and nothing changes.
        /// </summary>
        protected override void ConfigurarMaestroEsclavo()
        {
            DataGridViewColumn col = ObtenerColumnaRejilla(ACTIVADO);
            if (col != null) col.Visible = !EsMaestro;
        }
        #endregion

        #region GESTION CARGA DATOS
        protected override DataTable ObtenerDatosMaestro()
        {
            if (!cargaDeshabilitados)
            {
                cargaDeshabilitados = true;

                //Si en la configuración general está activado el bloqueo de acceso a operadores concretos, hay que
                //descargar dichos operadores.
                if (contexto.confGeneral.bbloquearAcceso)
                {
                    // Only runs when the configuration flag is on; the returned codes are merged
                    // into any exclusions the caller supplied.
                    List<int> codOpesExcluidos = Servicios.ServicioOperador.ObtenerOperadoresAccesoBloqueado(contexto);
                    CodOpeExclusiones = CodOpeExclusiones ?? new List<int>();
                    CodOpeExclusiones.AddRange(codOpesExcluidos);
                }
            }

            // Rebuilds the table with the current exclusion and selection lists every time a
            // master load runs.
            tabla = Servicios.ServicioOperador.ObtenerOperadoresEnEmpresa(contexto, true, CodOpeExclusiones, CodOpeSeleccion);
            return tabla;
        }

        protected override DataTable ObtenerDatosEsclavo(object seleccionMaestro)
        {
            // The as cast yields null for any selection that isn't an OperadorPermiso.
            permisoSeleccionado = seleccionMaestro as OperadorPermiso;
            // If no master load has happened yet, this triggers one, including the one-time
            // exclusion step.
            tabla = tabla ?? ObtenerDatosMaestro();

            //Añadimos la columna que actuará como flag del permiso:
            if (!tabla.Columns.Contains(ACTIVADO)) tabla.Columns.Add(ACTIVADO, typeof(short));

            // The column is added once; each slave load rewrites the flag of every row for the
            // newly selected permission.
            ObtenerValoresPermisoOperadores();
            return tabla;
        }

        private void ObtenerValoresPermisoOperadores()
        {
            // If the permission is active for codes [4, 7], the row with CodOpe 7 gets 1 and the
            // row with CodOpe 5 gets 0.
            List<int> codOpesActivados = permisoSeleccionado.ObtenerOperadoresConPermisoActivado(contexto);
            foreach (DataRow r in tabla.Rows)
            {
                int codOpe = Convert.ToInt32(r[CODOPE]);
                r[ACTIVADO] = codOpesActivados.Contains(codOpe) ? (short)1 : (short)0;
            }
        }
        #endregion

        #region MÉTODOS
        protected override bool GestionarCambioSeleccion()
        {
            // Only a master panel outside selection mode notifies listeners.
            return (EsMaestro && !ModoSeleccion);    
        }

        /// <summary>
        /// The selection is the current row's operator code as a boxed int, which
        /// pnlPermisosOperador converts with Convert.ToInt32.
        /// </summary>
        protected override object ObtenerSeleccionMaestro() => getElementoGrid<int>(CODOPE);

        protected override void DobleClick()
        {
            // Toggling happens only in a slave panel, outside selection mode, once a permission
            // has been selected.
            if (EsMaestro || ModoSeleccion || permisoSeleccionado == null) return;

            int codOpe = getElementoGrid<int>(CODOPE);
            permisoSeleccionado.ActivarDesactivarPermiso(contexto, codOpe);

            // The stored value is read back instead of just inverting the cell, so the grid shows
            // what was actually saved; Convert.ToBoolean maps it to 1 or 0.
            object valor = permisoSeleccionado.ObtenerValorActualPermiso(contexto, codOpe);
            setElementoGrid<short>(ACTIVADO, Convert.ToBoolean(valor) ? (short)1 : (short)0);
        }
        #endregion
    }
}
