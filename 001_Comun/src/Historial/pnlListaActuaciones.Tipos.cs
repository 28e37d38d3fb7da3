using System.Windows.Forms;

using Controles;
using Controles.IxraLix;

namespace Comun.Historial
{
    #region Clase pnlListaActuaciones

    public partial class pnlListaActuaciones : MNUserControl
    {
        private static int C_TAMAÑO_NOTAS_MAX = 300;
        private static string HISTORIAL = "Historial";
        private static string HISTORIAL_TAREAS = "Historial Tareas";
        /// <summary>
        /// Tab position that goes with HISTORIAL_TAREAS; keep the two in step if the tab order
        /// changes.
        /// </summary>
        private static int POS_TAB_HISTORIAL_TAREAS = 1;
        private static string PIA = "Plan Individual";
        private static string HISTORIAL_RESTO = "Resto";
        private static string HISTORIAL_ODONTOGRAMA = "Tratamiento";
        private static string HISTORIAL_EXPEDIENTES_CLIENTE = "Historial Expedientes";
        private static string COLUMNA_CARA_ODONTOGRAMA = "cara";
        private static string COLUMNA_PIEZA_ODONTOGRAMA = "dientes";

        #region Tipos

        /// <summary>
        /// Handlers receive the grid's selected rows whenever the selection changes.
        /// </summary>
        public delegate void SelectionChangedHandler(DataGridViewSelectedRowCollection seleccion);

        /// <summary>
        /// The first two values set how many notes can be selected; the last three change what the
        /// panel shows. Numbers are explicit, so keep them unchanged wherever they are stored or
        /// compared as integers.
        /// </summary>
        public enum TipoVistaHistorial
        {
            SeleccionSimple = 0,        // En el panel, sólo se pueden seleccionar una nota del histórico usado
            SeleccionMultiple = 1,      // En el panel, se pueden seleccionar varias notas del histórico usado
            Notas = 2,                  // El panel muestra el histórico activo pero en forma de notas
            ListaNotas = 3,             // El panel muestra un listado de todas las actuaciones pero en forma de notas
            Informe = 4,                // El panel muestra un listado para imprimir se activa el "ArrangedView"
        }

        public enum EModoVista
        {
            Grid = 0,
            Notas = 1,
        }

        public enum EMostrarFiltros
        {
            Siempre = 0,
            Nunca = 1,
            BotonFiltrar = 2,
        }

        public enum EPosicionNotas
        {
            Ocultar = 0,
            Abajo = 1,
            Derecha = 2,
        }

        public enum Actuaciones
        {
            actu = 0,
            actuTRTiempo = 1,
            actuTRGasto = 2,
            actuSesionFormativa = 3,
        }
        #endregion
    }
    #endregion Clase pnlListaActuaciones
}
