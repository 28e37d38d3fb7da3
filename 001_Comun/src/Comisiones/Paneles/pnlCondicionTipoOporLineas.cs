using Comun.Auxiliar;
using Controles.Grid;
using Modelo;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Comisiones.Paneles
{
    public partial class pnlCondicionTipoOporLineas : MNElementList
    {
        private const string campoClave = "id";
        private const string MASK = "N2";

        private ContextoUsu contexto;
        int idCondicion;
        //Indica si ya se ha iniciado
        private bool iniciado = false;


        
        //Constructor
        public pnlCondicionTipoOporLineas()
        {
            InitializeComponent();

            //Inicializar parámetros base
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            MostrarBotonesAsociar = false;
            _ignorarValidacionPKs = true;
        }

        public void CargarDatos(ContextoUsu contexto, int idCondicion)
        {
            this.contexto = contexto;
            this.idCondicion = idCondicion;

            CrearRejilla();
            CargarTabla(true);

            iniciado = true;
        }

        /// <summary>
        /// Crea las columnas de la rejilla que va a mostrar al usuario
        /// </summary>
        private void CrearRejilla()
        {
            if (iniciado) return;

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", campoClave, 10, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Desde", "desde", 100, true, false, MASK));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Hasta", "hasta", 100, true, false, MASK));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("% Comisión", "valor", 100, true, false, MASK));


            //Crear columnas de parámetros
            CrearRejilla(columnas, @"Comun\Oportunidades\CondicionLineas", "valor", false, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            return Factorias.Servicios.ServicioComisiones.ObtenerDatosLineasCondicionComisionOportunidad(contexto, idCondicion);
        }

        //Carga los datos que se le indica en la tabla de rejilla de resultados
        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // Read before the reload, because rebinding replaces the rows and the current
            // selection.
            int idAnterior = IdSeleccionado();
            try
            {
                // While this flag is set, the edit handlers ignore events raised by the rebinding.
                // The finally block clears it even if loading throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            //Mantener selección anterior, si es posible
            if (mantenerSeleccion && idAnterior != -1) SetFilaSeleccionada(campoClave, idAnterior);
        }

        /// <summary>
        /// Devuelve el ID de la fila seleccionada en la rejilla
        /// </summary>
        /// <returns></returns>
        private int IdSeleccionado()
        {
            return getElementoGrid<int>(campoClave, -1);
        }

        protected override void Altas()
        {
            Factorias.Servicios.ServicioComisiones.CrearLineaCondicionComisionOportunidad(contexto, idCondicion);
            //Recargar la tabla
            CargarTabla(true, true);
        }
        protected override void EliminarElemento()
        {
            int id = IdSeleccionado();
            // -1 means no row is selected; ids below 1 are never sent to the service.
            if (id < 1) return;

            Factorias.Servicios.ServicioComisiones.BorrarLineaCondicionComisionOportunidad(contexto, id);
        }

        protected override void ModificarElemento()
        {
        }

        #region Eventos de la rejilla de datos

        /// <summary>
        /// Actualiza la condicion de la fila que se ha seleccionado
        /// </summary>
        void ActualizarCondicionLinea(int numFila, int columna)
        {
            //Comprobar que existe la línea seleccionada
            DataRowView drvLinea = GetFilaSeleccionada();
            if (drvLinea == null) return;

            //Compruebo que el valor recibido sea el mismo que el de la línea seleccionada
            int idCondicionLinea = getElementoGrid<int>(campoClave, numFila);
            // Skips indexes past the table's rows and rows without a valid id.
            if (numFila >= drvLinea.DataView.Table.Rows.Count || idCondicionLinea < 1) return;
            //Modifico
            string nombreColumna = GetNombreColumna(columna);
            string nuevoValor = getElementoGrid<string>(nombreColumna, numFila);
            decimal valorNuevo = Convert.ToDecimal(nuevoValor);

            Modelo.Entidades.Generic.UsuX.comisionCondicionesLineas condicionLinea =
                Factorias.Servicios.ServicioComisiones.BuscarLineaCondicionComisionOportunidad(contexto, idCondicionLinea);
            if (condicionLinea == null) return;

            switch (nombreColumna)
            {
                case "desde":
                    // Unchanged values return early, so nothing is saved.
                    if (condicionLinea.desde == valorNuevo) return;
                    //Compruebo el lado opuesto
                    condicionLinea.desde = valorNuevo;
                    // Keeps desde <= hasta. For example, 100–500 with desde set to 800 becomes
                    // 800–800.
                    if (condicionLinea.hasta < valorNuevo) condicionLinea.hasta = valorNuevo;
                    break;
                case "hasta":
                    if (condicionLinea.hasta == valorNuevo) return;
                    //Compruebo el lado opuesto
                    condicionLinea.hasta = valorNuevo;
                    // Same rule from the other side. For example, 100–500 with hasta set to 50
                    // becomes 50–50.
                    if (condicionLinea.desde > valorNuevo) condicionLinea.desde = valorNuevo;
                    break;
                case "valor":
                    if (condicionLinea.valor == valorNuevo) return;
                    //No hay lado opuesto en el que cambiar
                    condicionLinea.valor = valorNuevo;
                    break;
                default:
                    // Other columns, such as the id, are never saved from here.
                    return;
            }

            // The whole line is saved, including any bound that was pulled along with the edit.
            Factorias.Servicios.ServicioComisiones.ModificarLineaCondicionComisionOportunidad(contexto, condicionLinea);
        }
        protected override void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Si no hemos iniciado no hacemos nada
            if (!iniciado || GridRefreshing) return;

            //Acciones para garantizar la edición en la rejilla en una sola pulsación
            Controles.IxraLix.GarraNix grid = (Controles.IxraLix.GarraNix)sender;

            //En las casilas de edición de texto vamos a sustituir el evento de validar de tal forma que se validen solo caracteres numéricos y decimales
            e.Control.KeyPress -= Grid_KeyPress_Decimal;

            TextBox oTextBox = e.Control as TextBox;
            if (oTextBox != null)
            {
                //Faltaba un remove antes de añadir el evento porque fallaba la segunda vez que se crea el control (no se que era, pero al reabrir la ventana de ajustes, fallaba).
                //Al añadir el remove ya no pasa y ejecuta correctamente el evento n veces
                oTextBox.KeyPress -= Grid_KeyPress_Decimal;
                oTextBox.KeyPress += Grid_KeyPress_Decimal;
            }
        }
        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores edit ends before setup and those caused by the panel's own reload.
            if (!iniciado || GridRefreshing) return;

            //Hacemos que la actualización de la línea se realice al final para optimizar la respuesta
            this.BeginInvoke(new MethodInvoker(() =>
            {
                ActualizarCondicionLinea(e.RowIndex, e.ColumnIndex);
                // The reload shows any desde/hasta adjusted by ActualizarCondicionLinea.
                CargarTabla(true, true);
            }));
        }

        #endregion
    }
}
