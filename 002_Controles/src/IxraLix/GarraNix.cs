using Controles.Grid;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Rejilla con el estilo IxraLix y la columna de selección múltiple de los datos ("mnsel" o
    /// "selec").
    /// </summary>
    public class GarraNix : ExtendedDataGridView
    {
        public enum ETipoGrid
        {
            Clasico,
            DataGridView,
            grande,
            /// <summary>
            /// Estilo definido por la propia rejilla (diseñador); no se aplica SetIxraLix.
            /// </summary>
            Definida
        }

        public enum ETipoSeleccion
        {
            Simple,
            Multiple,
            MultipleImagenes,
            Mail,
            Checks = Multiple,
            Columna = Multiple,
            Extendida = Multiple,
            L_Normal = Simple,
            Completa = Simple,
            OnlyOne = Simple,
            Solo1 = Simple,
            Unica = Simple,
            SeleccionMultiple_Imagenes = MultipleImagenes,
            MultipleFilas = Multiple,
            Multi = Multiple,
            MultiDoc = Multiple,
            FilasCompletas = Simple
        }

        public enum ePersonalizacionColumnas
        {
            Ninguna,
            Todas,
            Activa,
            NoPersonalizables,
            SoloColumnasActuales,
            ninguna = Ninguna,
            No = Ninguna,
            NoPermitidas = Ninguna,
            NoPermitir = Ninguna,
            NoPersonalizable = Ninguna,
            TODAS = Todas,
            ALL = Todas,
            Todo = Todas,
            TodasLasColumnas = Todas,
            Completa = Todas,
            Si = Todas,
            Permitida = Todas,
            Permitir = Todas,
            Personalizable = Todas,
            Personalizables = Todas,
            Defecto = Todas,
            basico = Todas,
            Guardar = Todas,
            MenuPersonalizables = Todas,
            PUEDE_REORDENAR_Y_AGRUPAR_Y_OCULTAR_COLUMNAS = Todas,
            con_restablecer_icono_ampliar_tamaño_filtrar = Todas,
            COLUMNAS_ORDEN_AMPLIACION = Todas,
            SoloColumnas = SoloColumnasActuales,
            añadidasPorPrograma = SoloColumnasActuales,
            MantenerOrdenYAnchos = Activa,
            OrdenYAnchuraPorTipoUsuario = Activa,
            OrdenYMostrar = Activa,
            TamaniosYOrden = Activa,
            Redimensionable = Activa,
            EnPosicion = Activa,
            Fecha = Activa,
            Ocultar = Activa,
            SoloMostrarOcultar = Activa,
            SoloUsuarioActivo = Activa,
            persoSoloEmpresa = Activa,
            soloPrimero = Activa
        }

        /// <summary>
        /// Formateadores de celdas que añade un MNDataView, para quitarlos juntos.
        /// </summary>
        private readonly List<DataGridViewCellFormattingEventHandler> formateadoresDataView = new List<DataGridViewCellFormattingEventHandler>();

        public static Color colorSeleccionado = Color.FromArgb(179, 215, 243);

        /// <summary>
        /// Tamaño de letra de las rejillas según la configuración; null deja el de cada rejilla.
        /// </summary>
        public static int? FontSize { get; set; }

        /// <summary>
        /// Columnas que se añadieron a la rejilla con añadirColumnas.
        /// </summary>
        public List<IColumnaGrid> Columnas { get; set; }

        /// <summary>
        /// Clave con la que se guarda la disposición de las columnas de la rejilla.
        /// </summary>
        public string ClaveRegistro { get; set; }

        public ePersonalizacionColumnas ColumnasPersonalizables { get; set; }

        private ETipoGrid tipoGrid = ETipoGrid.Clasico;

        /// <summary>
        /// Estilo de la rejilla; al asignarlo se aplica con SetIxraLix.
        /// </summary>
        public ETipoGrid TipoGrid
        {
            get { return tipoGrid; }
            set
            {
                tipoGrid = value;
                if (value != ETipoGrid.Definida)
                    SetIxraLix(value);
            }
        }

        public string NombreColumnaPrincipal { get; set; }

        public string TextoSinResultados { get; set; }

        /// <summary>
        /// Las columnas ocupan todo el ancho de la rejilla.
        /// </summary>
        public bool AutoAdjustColumnsWidthToGridWidth
        {
            get { return AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; }
            set
            {
                // A hidden frozen column takes no part in filling; Mono refuses Fill while one inherits it.
                if (value)
                    foreach (DataGridViewColumn columna in Columns)
                        if (columna.Frozen && !columna.Visible && columna.AutoSizeMode == DataGridViewAutoSizeColumnMode.NotSet)
                            columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        /// <summary>
        /// Añade a la rejilla las columnas indicadas, tras las que ya tenga (del diseñador o creadas antes).
        /// </summary>
        public void añadirColumnas(List<IColumnaGrid> columnas)
        {
            AutoGenerateColumns = false;
            Columnas = columnas;
            if (columnas == null) return;
            foreach (IColumnaGrid columna in columnas)
                columna.crearColumna(this);
        }

        private ETipoSeleccion tipoSeleccion = ETipoSeleccion.Simple;

        /// <summary>
        /// Selección simple o múltiple de filas.
        /// </summary>
        public ETipoSeleccion TipoSeleccion
        {
            get { return tipoSeleccion; }
            set
            {
                tipoSeleccion = value;
                MultiSelect = value != ETipoSeleccion.Simple;
            }
        }

        /// <summary>
        /// Valor del campo en la fila indicada (-1: la fila actual) o el valor por defecto de T si no hay
        /// fila, campo o valor; con lanzarExcepcion, la falta de fila o campo lanza la excepción.
        /// </summary>
        public T getCellValue<T>(string campo, int rowIndex = -1, bool lanzarExcepcion = false)
        {
            DataGridViewRow fila = rowIndex >= 0 && rowIndex < Rows.Count ? Rows[rowIndex] : (rowIndex < 0 ? CurrentRow ?? (SelectedRows.Count > 0 ? SelectedRows[0] : null) : null);
            object valor = null;
            if (fila?.DataBoundItem is DataRowView vista && vista.Row.Table.Columns.Contains(campo))
                valor = vista.Row[campo];
            else if (fila != null && Columns.Contains(campo))
                valor = fila.Cells[campo].Value;
            else if (lanzarExcepcion)
                throw new System.ArgumentException(fila == null ? "No hay fila en la rejilla" : "La rejilla no tiene el campo " + campo);

            if (valor == null || valor == System.DBNull.Value)
                return default(T);
            System.Type tipo = System.Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(tipo.IsEnum ? System.Enum.ToObject(tipo, valor) : System.Convert.ChangeType(valor, tipo));
        }

        /// <summary>
        /// Fila de datos de la fila indicada de la rejilla; null si no la hay, salvo con lanzarExcepcion.
        /// </summary>
        public DataRowView GetFila(int indice, bool lanzarExcepcion = false)
        {
            if (indice < 0 || indice >= Rows.Count)
            {
                if (lanzarExcepcion)
                    throw new System.ArgumentOutOfRangeException(nameof(indice));
                return null;
            }
            return Rows[indice].DataBoundItem as DataRowView;
        }

        /// <summary>
        /// Coloca las columnas en el orden guardado bajo ClaveRegistro (nombres separados por ';').
        /// </summary>
        public void ReordenarColumnasRegistro()
        {
            if (string.IsNullOrEmpty(ClaveRegistro))
                return;

            string orden = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, "OrdenColumnas");
            if (string.IsNullOrEmpty(orden))
                return;

            int indice = 0;
            foreach (string nombre in orden.Split(';'))
            {
                DataGridViewColumn columna = Columns[nombre];
                if (columna != null)
                    columna.DisplayIndex = indice++;
            }
        }

        /// <summary>
        /// Ordena las filas por la columna guardada bajo ClaveRegistro ("columna;ASC" o "columna;DESC").
        /// </summary>
        public void OrdenarFilasRegistro()
        {
            if (string.IsNullOrEmpty(ClaveRegistro))
                return;

            string orden = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, "OrdenFilas");
            if (string.IsNullOrEmpty(orden))
                return;

            string[] partes = orden.Split(';');
            DataGridViewColumn columna = Columns[partes[0]];
            if (columna != null && columna.SortMode != DataGridViewColumnSortMode.NotSortable && DataSource != null)
                Sort(columna, partes.Length > 1 && partes[1] == "DESC" ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Orden de filas guardado bajo ClaveRegistro (campo de la columna y sentido), null si no hay.
        /// </summary>
        public System.Tuple<string, System.ComponentModel.ListSortDirection> obtenerOrdenRegistro()
        {
            if (string.IsNullOrEmpty(ClaveRegistro))
                return null;

            string orden = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, "OrdenFilas");
            if (string.IsNullOrEmpty(orden))
                return null;

            string[] partes = orden.Split(';');
            DataGridViewColumn columna = Columns[partes[0]];
            string campo = columna != null && !string.IsNullOrEmpty(columna.DataPropertyName) ? columna.DataPropertyName : partes[0];
            return new System.Tuple<string, System.ComponentModel.ListSortDirection>(campo, partes.Length > 1 && partes[1] == "DESC" ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Nombre del valor del registro bajo ClaveRegistro que guarda el orden de filas.
        /// </summary>
        public const string CLAVE_ORDEN_FILA = "OrdenFilas";

        /// <summary>
        /// Guarda bajo ClaveRegistro el orden de filas por la columna indicada, cuando la ordenación se hace fuera de la rejilla.
        /// </summary>
        public void guardarOrdenFilasPorColRegistro(DataGridViewColumn columna, SortOrder orden)
        {
            if (string.IsNullOrEmpty(ClaveRegistro) || columna == null)
                return;
            Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, CLAVE_ORDEN_FILA, columna.Name + ";" + (orden == SortOrder.Descending ? "DESC" : "ASC"));
        }

        /// <summary>
        /// Se lanza cuando una columna se muestra u oculta.
        /// </summary>
        public event System.EventHandler OnChangeVisibilidadColumnas;

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);
            if (e.StateChanged == DataGridViewElementStates.Visible && OnChangeVisibilidadColumnas != null)
                OnChangeVisibilidadColumnas(this, System.EventArgs.Empty);
        }

        protected override void OnSorted(System.EventArgs e)
        {
            base.OnSorted(e);
            if (!string.IsNullOrEmpty(ClaveRegistro) && SortedColumn != null)
                Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, "OrdenFilas", SortedColumn.Name + ";" + (SortOrder == SortOrder.Descending ? "DESC" : "ASC"));
        }

        /// <summary>
        /// Índice de la columna del campo indicado, -1 si la rejilla no lo tiene.
        /// </summary>
        public int GetColumnIndex(string campo)
        {
            foreach (DataGridViewColumn columna in Columns)
                if (columna.DataPropertyName == campo || columna.Name == campo) return columna.Index;
            return -1;
        }

        /// <summary>
        /// Índice de la fila seleccionada, -1 si no hay ninguna.
        /// </summary>
        public int GetFilaSeleccionada()
        {
            if (SelectedRows.Count > 0) return SelectedRows[0].Index;
            return CurrentRow != null ? CurrentRow.Index : -1;
        }

        /// <summary>
        /// Cabeceras sin bordes ni estilo visual del sistema, como el resto de la rejilla IxraLix.
        /// </summary>
        public static void setHeaderBorderStyle(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        }

        /// <summary>
        /// Estilo IxraLix de la rejilla; el tipo grande usa filas más altas.
        /// </summary>
        public void SetMNStyle(ETipoGrid tipo)
        {
            setHeaderBorderStyle(this);
            if (tipo == ETipoGrid.grande)
                RowTemplate.Height = 26;
        }

        public void asignarDataViewFormatter(DataGridViewCellFormattingEventHandler formateador)
        {
            formateadoresDataView.Add(formateador);
            CellFormatting += formateador;
        }

        public void clearDataViewFormatters()
        {
            foreach (DataGridViewCellFormattingEventHandler formateador in formateadoresDataView)
                CellFormatting -= formateador;
            formateadoresDataView.Clear();
        }

        /// <summary>
        /// Añade a la tabla la columna booleana de selección ("selec" si así se indica, si no
        /// "mnsel") cuando es selección múltiple y la tabla aún no la tiene. Las filas que ya
        /// existen toman el valor por defecto.
        /// </summary>
        public static void AñadirColumnaSeleccionMultipleDataTable(DataTable tabla, bool esSeleccionMultiple = true, bool esColumnaSelec = false, bool valorDefecto = false)
        {
            if (tabla == null || !esSeleccionMultiple) return;
            string columna = esColumnaSelec ? "selec" : "mnsel";
            if (!tabla.Columns.Contains(columna))
                tabla.Columns.Add(new DataColumn(columna, typeof(bool)) { DefaultValue = valorDefecto });
        }
    }
}
