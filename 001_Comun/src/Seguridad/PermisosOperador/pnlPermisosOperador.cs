/*
 * Lists permissions. As master it sends the chosen OperadorPermiso object to listeners. As slave
 * it shows one operator's permission values with an activado flag that a double-click toggles.
 * Each load builds a fresh table and a dictionary that maps a running index to the permission
 * object, and stores that index in the hidden id column so a grid row can be traced back to its
 * object after sorting or filtering. As slave it expects the master's selection to convert to an
 * int operator code, which is what pnlOperadoresEmpresa sends.
 */
using Comun.Auxiliar;
using Comun.Properties;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Servicios.ServicioOperador;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Seguridad.PermisosOperador
{
    public partial class pnlPermisosOperador : IpnlMasterSlave
    {
        #region CONSTANTES
        const string F_MODULO = "Módulo";
        const string F_PERMISO = "Permiso";
        const string MODULO = "modulo";
        const string PERMISO = "permiso";
        const string ACTIVADO = "activado";
        /// <summary>
        /// Column that holds the dictionary key of each row.
        /// </summary>
        const string CLAVEDIC = "id";
        #endregion

        #region VARIABLES
        /// <summary>
        /// Each key is the position of the permission in the list from the last load; the
        /// dictionary is refilled on every load.
        /// </summary>
        private Dictionary<int, OperadorPermiso> dicPermisos;

        private DataTable tabla;
        /// <summary>
        /// Operator code from the last slave load, used by DobleClick for toggling and reading
        /// values.
        /// </summary>
        private int CodOpeSeleccionado;
        #endregion

        #region INICIALIZACION
        public pnlPermisosOperador()
        {
            InitializeComponent();            
        }

        #region ConfigurarRejilla
        protected override List<IColumnaGrid> ObtenerColumnasRejilla()
        {
            List<IColumnaGrid> cols = new List<IColumnaGrid>();
            cols.Add(new ColumnaGridTexto(F_MODULO, MODULO, 50));
            cols.Add(new ColumnaGridTexto(F_PERMISO, PERMISO, 150));
            cols.Add(new ColumnaGridTexto("", CLAVEDIC, 0, false));
            cols.Add(new ColumnaGridImagen("", ACTIVADO, 35,
                new Dictionary<object, Image> { { (short)1, Resources.Realizada } }, Resources.NoRealizada));
            return cols;
        }

        protected override string ObtenerColumnaPrincipal()
        {
            return PERMISO;
        }
        #endregion

        #region ConfigurarFiltros
        protected override List<FiltroDataTable> ObtenerListaFiltros()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable(F_MODULO, MODULO));
            filtros.Add(new FiltroDataTable(F_PERMISO, PERMISO));
            return filtros;
        }

        protected override List<FiltroConsulta> ObtenerFiltrosConsulta()
        {
            List<FiltroConsulta> filtrosConsulta = new List<FiltroConsulta>();
            filtrosConsulta.Add(new FiltroConsulta("Todos", ""));
            filtrosConsulta.Add(new FiltroConsulta("Activados", $"{ACTIVADO} = 1"));
            filtrosConsulta.Add(new FiltroConsulta("Desactivados", $"{ACTIVADO} <> 1"));
            return filtrosConsulta;
        }
        #endregion

        /// <summary>
        /// Columns added without a type are strings; the flag is typed short to match the image key
        /// (short)1.
        /// </summary>
        private DataTable CrearDataTable()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add(MODULO);
            tabla.Columns.Add(PERMISO);
            tabla.Columns.Add(CLAVEDIC);
            tabla.Columns.Add(ACTIVADO, typeof(short));
            return tabla;
        }

        protected override void ConfigurarMaestroEsclavo()
        {
            DataGridViewColumn col = ObtenerColumnaRejilla(ACTIVADO);
            if (col != null) col.Visible = !EsMaestro;
        }
        #endregion

        #region GESTION CARGA DATOS
        protected override DataTable ObtenerDatosMaestro()
        {
            List<OperadorPermiso> permisos = OperadorPermiso.ObtenerListaPermisosOperador(contexto, false);
            return ObtenerDataTablePermisos(permisos);
        }

        protected override DataTable ObtenerDatosEsclavo(object seleccionMaestro)
        {
            // Accepts the boxed int operator code that pnlOperadoresEmpresa sends as its master
            // selection.
            CodOpeSeleccionado = Convert.ToInt32(seleccionMaestro);
            List<OperadorPermiso> permisos = OperadorPermiso.ObtenerValoresPermisoOperador(contexto, CodOpeSeleccionado);
            return ObtenerDataTablePermisos(permisos);
        }

        private DataTable ObtenerDataTablePermisos(List<OperadorPermiso> permisos)
        {
            // The dictionary is created once and cleared on each load, so keys from an earlier
            // load never remain.
            dicPermisos = dicPermisos ?? new Dictionary<int, OperadorPermiso>();
            dicPermisos.Clear();
            tabla = CrearDataTable();

            if (permisos != null)
            {
                int i = 0;
                foreach (OperadorPermiso permiso in permisos)
                {
                    // Labels are refreshed from the application's label set before Etiqueta is
                    // copied into the row.
                    permiso.ActualizarEtiquetas(AppContext.AppContext.EtiquetasIni);

                    DataRow r = tabla.NewRow();
                    r[MODULO] = permiso.Modulo;
                    r[PERMISO] = permiso.Etiqueta;
                    // For example, the third permission in the list gets id 2 and becomes
                    // dicPermisos[2]; the sort below changes the view order but not the ids.
                    r[CLAVEDIC] = i;
                    r[ACTIVADO] = permiso.Activado ? (short)1 : (short)0;

                    tabla.Rows.Add(r);

                    dicPermisos.Add(i, permiso);
                    i++;
                }

                // The sort applies only to the default view; a null list gives an empty, unsorted
                // table.
                tabla.DefaultView.Sort = $"{MODULO} asc";
            }

            return tabla;
        }
        #endregion

        #region MÉTODOS
        protected override bool GestionarCambioSeleccion()
        {
            // A master panel always notifies listeners; a slave panel never does.
            return EsMaestro;
        }

        protected override object ObtenerSeleccionMaestro()
        {
            int clave = getElementoGrid<int>(CLAVEDIC);
            // Returns null when the current row's id isn't in the dictionary, and listeners then
            // receive null.
            return dicPermisos.ContainsKey(clave) ? dicPermisos[clave] : null;
        }

        protected override void DobleClick()
        {
            // The master lists permissions without per-operator values, so it has nothing to
            // toggle.
            if (EsMaestro) return;

            int clave = getElementoGrid<int>(CLAVEDIC);

            if (dicPermisos.ContainsKey(clave))
            {
                OperadorPermiso permiso = dicPermisos[clave];
                // Toggles the permission for the operator of the last slave load, then reads the
                // stored value back and shows it as 1 or 0.
                permiso.ActivarDesactivarPermiso(contexto, CodOpeSeleccionado);

                object valor = permiso.ObtenerValorActualPermiso(contexto, CodOpeSeleccionado);
                setElementoGrid<short>(ACTIVADO, Convert.ToBoolean(valor) ? (short)1 : (short)0);
            }
            else MessageBoxHelper.ShowWarning("No se ha encontrado el permiso seleccionado");
        }
        #endregion
    }
}
