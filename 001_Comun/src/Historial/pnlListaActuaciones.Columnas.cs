/*
 * Defines the grid columns for the history list of actions and fills in the start time of each
 * appointment state. ObtenerColumnasAgenda builds the column list from configuration flags and
 * calls AddColumnasEstado to register the state columns in _columnasEstados. It then hands the
 * list to ConfigDefectoRejilla for ordering, and in the availability view it moves a fixed subset
 * to the front and hides the rest. CargarDatosHoraInicioEstado adds DateTime columns to the loaded
 * DataTable and fills them from the state history, rebuilding tablasHistorial along the way.
 * Custom-field columns format their cells through ObtenerPersoValor, which loads values from
 * _datos the first time it is used and keeps them per origin and per empresaBD; EliminarCacheFicha
 * clears cached record data.
 */
using Comun.AppContext;
using Comun.Historial.Auxiliar;
using Controles.Grid;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioEstadosCita;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : Controles.IxraLix.MNUserControl
    {
        #region Métodos privados
        /// <summary>
        /// Añade las columnas relacionadas con los estados a la tabla
        /// </summary>
        private void AddColumnasEstado(List<IColumnaGrid> columnas)
        {
            // The list is rebuilt on every call, so it holds only the fields registered in this
            // pass, and the state id field is always its first entry.
            _columnasEstados = new List<string>();

            //Añadimos siempre la referencia al id de estado
            if (!_columnasEstados.Contains(COLUMNA_ID_ESTADO_CITA))
                _columnasEstados.Add(COLUMNA_ID_ESTADO_CITA);

            // Client states (segcli) and case states (segexp) each add their own columns, and both
            // sets are added when both flags are on.
            if (configuracion.bVerCampoEstadoCita)
                AddColumnasEstado(columnas, TipoTablaEstados.segcli);

            if (configuracion.bVerCampoEstadoCita_Expediente)
                AddColumnasEstado(columnas, TipoTablaEstados.segexp);

            // The overall time column is added once per list; if the list already has that field,
            // it is neither added again nor registered in _columnasEstados.
            if (!columnas.Exists(c => c.Campo == COLUMNA_TIEMPO_ESTADOS_CITA))
            {
                columnas.Add(new ColumnaGridTiempo($"Tiempo Estados", COLUMNA_TIEMPO_ESTADOS_CITA));
                _columnasEstados.Add(COLUMNA_TIEMPO_ESTADOS_CITA);
            }
        }

        /// <summary>
        /// Only state rows with activo = 1 and mideTiempo = 1 produce columns, and each one
        /// produces two: elapsed time, then start hour. For example, state id 7 gives the fields
        /// COLUMNA_TIEMPO_ESTADO + "7" and COLUMNA_HORA_ESTADO + "7", with headers "Tiempo" and
        /// "Hora Inicio" followed by the state description.
        /// </summary>
        private void AddColumnasEstado(List<IColumnaGrid> columnas, TipoTablaEstados tipoTabla)
        {
            foreach (var row in EstadosCita[tipoTabla].AsEnumerable()
                .Where(r => Convert.ToInt16(r["activo"]) == 1 && Convert.ToInt16(r["mideTiempo"]) == 1))
            {
                var nombreColumnaHoraEstado = $"{COLUMNA_HORA_ESTADO}{row["id"]}";
                var nombreColumnaTiempoEstado = $"{COLUMNA_TIEMPO_ESTADO}{row["id"]}";
                //Creamos la columna del estado
                columnas.Add(new ColumnaGridTiempo($"Tiempo {row["descripcion"]}", nombreColumnaTiempoEstado));
                _columnasEstados.Add(nombreColumnaTiempoEstado);
                //Y la de la hora de comienzo
                columnas.Add(new ColumnaGridHora($"Hora Inicio {row["descripcion"]}", nombreColumnaHoraEstado));
                _columnasEstados.Add(nombreColumnaHoraEstado);
            }
        }

        /// <summary>
        /// Adds a start-hour column for each state and writes, for every row, the time the row
        /// entered that state, using the history loaded by CargarDatosHistorialEstado. When state
        /// columns are hidden, it gives every row id an empty history and writes nothing. Only
        /// columns newly added to the table are filled, so a second call on a table that already
        /// has them returns before loading any history.
        /// </summary>
        private void CargarDatosHoraInicioEstado(DataTable datos)
        {
            // Each row's "id" must convert to int; these ids become the keys of tablasHistorial.
            var selhistorico = (from DataRow x in datos.Rows select Convert.ToInt32(x["id"])).ToArray() ?? new int[0];
            // The history map is replaced when it does not exist yet or when the table has no
            // rows; otherwise entries from earlier loads are kept and overwritten per id.
            if (tablasHistorial == null || selhistorico.Count() == 0)
                tablasHistorial = new Dictionary<int, DataRow[]>();

            if (!ColumnasEstadoCitaVisibles)
            {
                foreach (var item in selhistorico)
                    tablasHistorial[item] = new DataRow[0];
                return;
            }
            var dicHoraInicioEstados = new Dictionary<short, string>();
            if (configuracion.bVerCampoEstadoCita)
                AddCamposHoraInicioEstado(datos, dicHoraInicioEstados, TipoTablaEstados.segcli);

            if (configuracion.bVerCampoEstadoCita_Expediente)
                AddCamposHoraInicioEstado(datos, dicHoraInicioEstados, TipoTablaEstados.segexp);

            //Si no hay columnas, no nos molestamos ni siquiera en cargar ningún historial, que sería inútil.
            if (dicHoraInicioEstados.Count <= 0)
                return;

            if (selhistorico.Count() > 0)
                CargarDatosHistorialEstado(datos);

            //Rellenamos los campos de la tabla.
            foreach (DataRow row in datos.Rows)
            {
                foreach (var estado in dicHoraInicioEstados.Keys)
                {
                    var id = Convert.ToInt32(row["id"]);
                    // The direct cast unboxes "origen", so the column must hold the enum itself or
                    // a boxed value of its underlying type; any other numeric type throws
                    // InvalidCastException.
                    var origen = (TipoTablaEstados)row["origen"];
                    var fechaInicio = ObtenerHoraInicioEstado(estado, id, origen);
                    // Rows with no history entry for a state keep DBNull in that column.
                    if (fechaInicio != null) row[dicHoraInicioEstados[estado]] = fechaInicio.Value;
                }
            }
        }

        /// <summary>
        /// Unlike AddColumnasEstado, this looks at every state row, whatever its activo or
        /// mideTiempo flags. It maps a state id to its column name only when the column is added
        /// now, because the search that loads the table does not bring these columns.
        /// </summary>
        private void AddCamposHoraInicioEstado(DataTable datos, Dictionary<short, string> dicHoraInicioEstados, TipoTablaEstados tipoTabla)
        {
            //Por cada estado en la tabla de estados.
            foreach (DataRow row in EstadosCita[tipoTabla].Rows)
            {
                var campoHoraEstado = $"{COLUMNA_HORA_ESTADO}{row["id"]}";
                //Comprobamos que la columna no exista ya. Tenemos que añadirla porque esta tabla no la carga la búsqueda.
                if (!datos.Columns.Contains(campoHoraEstado))
                {
                    dicHoraInicioEstados[Convert.ToInt16(row["id"])] = campoHoraEstado;
                    datos.Columns.Add(new DataColumn(campoHoraEstado, typeof(DateTime)));
                }
            }
        }
        
        /// <summary>
        /// Builds the full column list for the grid. The leading hidden fields (id, origen, the
        /// action id, codigo, iyear, linea) carry row identity: the state image reads "origen" and
        /// ObtenerPersoValor reads "id" and "origen".
        /// </summary>
        private List<IColumnaGrid> ObtenerColumnasAgenda()
        {
            var etiqRecurso = EtiquetasIni.GetInstance(instancia, false).cliUsuario;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("", "id", 50, false));

            columnas.Add(new ColumnaGridTexto("", "origen", 50, false));

            columnas.Add(new ColumnaGridTexto("", COLUMNA_IDACT, 50, false));

            columnas.Add(new ColumnaGridTexto("", "codigo", 50, false));

            columnas.Add(new ColumnaGridTexto("", "iyear", 50, false));

            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            
            columnas.Add(new ColumnaGridTexto("Número Cliente", "codigoficha", 60, false));

            columnas.Add(new ColumnaGridFecha("Fecha Creación", "fcreacionact", 100, false));

            // The state column appears when client states are shown, or when cases are shown
            // together with case states. Inside AddColumnasEstado, case state columns depend only
            // on bVerCampoEstadoCita_Expediente.
            if (configuracion.bVerCampoEstadoCita || (configuracion.VerExpedientes && configuracion.bVerCampoEstadoCita_Expediente))
            {
                ((DataGridView)getCurrentGrid()).ShowCellToolTips = true;

                // Finds the cell's state id in the state table chosen by the row's origen and
                // draws a circle in that state's colour, converted from a Delphi integer colour
                // and scaled to 15x15. An empty cell or an unknown id gives no image.
                columnas.Add(new ColumnaGridImagen("Estado", COLUMNA_ID_ESTADO_CITA, 50, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
                {
                    Image imagenPorEstado = null;
                    if (valorCelda != DBNull.Value && valorCelda != null && !string.IsNullOrEmpty(valorCelda.ToString()))
                    {
                        TipoTablaEstados origen = (TipoTablaEstados)fila["origen"];
                        var estado = EstadosCita[origen].AsEnumerable().FirstOrDefault(r => Convert.ToInt32(r["id"]) == Convert.ToInt32(valorCelda));
                        if (estado != null)
                        {
                            imagenPorEstado = new Bitmap(Imagenes.CrearImagenCirculo(Colores.DelphiIntColorToColor(Convert.ToInt32(estado["color"])), true), new Size(15, 15));
                        }
                    }
                    return imagenPorEstado;
                }));

                AddColumnasEstado(columnas);
            }

            // Only an "alertas" value of (short)1 shows the priority icon; a boxed int 1 would not
            // match the short key.
            columnas.Add(new ColumnaGridImagen("Prd.", "alertas", 35, new Dictionary<object, Image> { { (short)1, Properties.Resources.prioridad } }));

            var columna = new ColumnaGridFecha("Fecha Actuación", COLUMNA_DFECHAACT);
            columnas.Add(columna);

            columnas.Add(new ColumnaGridHora("Hora Inicio", COLUMNA_HORA_INICIO_TRATAMIENTO));

            columnas.Add(new ColumnaGridHora("Hora Fin", "horafinact"));

            columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 80, false));

            columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 250));

            if (configuracion.bPermitirAgruparPorAula)
                columnas.Add(new ColumnaGridTexto(EtiquetasIni.EtiqAula(false), "aula", 100));

            if (configuracion.bvericocobroage)
            {
                // With devolverValorGrid true the formatter returns the image to draw; with false
                // it returns text ("Si"/"No"). A value of 1 means paid, and any other value, null
                // or empty means "No" as text and no image.
                columnas.Add(new ColumnaGridImagen("Cobrado", "marcacobrado", 55, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
                {
                    if (valorCelda != DBNull.Value && !string.IsNullOrEmpty($"{valorCelda}"))
                    {
                        return Convert.ToInt16(valorCelda) == 1
                            ? !devolverValorGrid ? "Si" : (object)Properties.Resources.cobrado
                            : !devolverValorGrid
                                ? "No"
                                : null;
                    }

                    return devolverValorGrid ? null : "No";
                }));
            }

            if (configuracion.verdescrip2 == 1)
                columnas.Add(new ColumnaGridTexto("Descripción2", "sdescripcion2", 250, false));

            columnas.Add(new ColumnaGridTexto(etiqRecurso, "usuario", 125));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 125));
            columnas.Add(new ColumnaGridTexto("Número Exp", "numero", 125));
            columnas.Add(new ColumnaGridTexto("Teléfono", "stelefonocli", 100));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 100, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 100, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcli", 100));
            columnas.Add(new ColumnaGridTexto("Aseguradora", "snombremutua", 125, false));

            if (configuracion.vertipoactuseg == 1)
                columnas.Add(new ColumnaGridTexto("Tipo Actuación", "tipo", 80, false));

            if (configuracion.VerExpedientes)
            {
                // In case mode "iyear" is added a second time, here as a visible column, after the
                // hidden one added at the top.
                columnas.Add(new ColumnaGridTexto("Año", "iyear", 50));
                columnas.Add(new ColumnaGridTexto("Descripción Exp", "descripcion", 125));
                columnas.Add(new ColumnaGridTexto("Referencia Propia", "srefabogado", 125, false));
                columnas.Add(new ColumnaGridTexto("Tipo de Expediente", "tipoexp", 100, false));

                if (configuracion.bVerJuzgadoSeg)
                    columnas.Add(new ColumnaGridTexto("Juzgado", "c_juzgadodesc", 130, false));

                if (Comun.AppContext.AppContext.configuracion.bverficjuzga == 1)
                {
                    columnas.Add(new ColumnaGridTexto("Tipo de Asunto", "tipoasunto", 100, false));
                    columnas.Add(new ColumnaGridTexto("Tipo de Procedimiento", "procedimiento", 100, false));
                    columnas.Add(new ColumnaGridTexto("Num. Autos", "snumasunto", 80, false));
                }
                if (Comun.AppContext.AppContext.configuracion.bverficcont == 1)
                    columnas.Add(new ColumnaGridTexto("Contrario", "snombreclicon", 100, false));

                if (Comun.AppContext.AppContext.configuracion.bverficabog == 1)
                    columnas.Add(new ColumnaGridTexto("Abogado Principal", "snombreabo", 100, false));

                if (configuracion.vertipoplazoseg == 1)
                    columnas.Add(new ColumnaGridTexto("Tipo Plazo", "tipoplazo", 80, false));
            }

            //Añadimos las columnas de nota y color de nota
            ManejarColumnasNotas(gridActuaciones, false);

            columnas.Add(datosAsociados.CrearColumnaAdjuntos());
            columnas.Add(datosAsociados.ObtenerColumnaImgMail());

            if (((ContextoCom)contexto).confGeneral.bverrecordatorios == 1)
            {
                columnas.Add(new ColumnaGridImagen("SMS", "ImgSMS", 35, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
                {
                    // The SMS icon is shown only for rows whose "tipo" text is exactly "Sms
                    // Automático"; every other row gives "No" or no image.
                    if (fila != null && Convert.ToString(fila["tipo"]) == "Sms Automático")
                        return !devolverValorGrid ? "Si" : (object)Properties.Resources.sms2;

                    return devolverValorGrid ? null : "No";
                }));
            }

            if (configuracion.verrefseg == 1) columnas.Add(new ColumnaGridTexto("Ref", "referencia", 20, false));

            if (esFaseVisible()) columnas.Add(new ColumnaGridTexto("Fase", "fase", 120, false));

            if (configuracion.verfechaaltaact == 1)
                columnas.Add(new ColumnaGridFecha(EtiquetasIni.EtiqFechaAltaActuacion, "dfechanotificacion", false));

            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion", false));

            if (configuracion.bVerDocSeparadaHistorial)
            {
                columnas.Add(datosAsociados.CrearColumnaDocumentos());
            }
            //Portal web.
            if (Comun.AppContext.AppContext.EtiquetasIni.plan_web == "1" && operador.publicacionWeb == 1)
                columnas.Add(new ColumnaGridImagen("Acc. Cli", "publicar", 50, crearDic2Img((short)1, Properties.Resources.web, Properties.Resources.web_verde), null));

            columnas.Add(new ColumnaGridFecha("Fecha Aviso", "dfechaavi", false));

            columnas.Add(new ColumnaGridHora("Hora Aviso", "thoraavi", false));

            columnas.Add(new ColumnaGridMoneda("Precio", "precio", 80, false));

            if (configuracion.bVerHistorialCancelacion)
            {
                columnas.Add(new ColumnaGridCheckBox("Cancelada", "cancelada", 60, false));

                columnas.Add(new ColumnaGridTexto("Tipo Cancelación", "motivocancelacion", 100, false));
            }

            columnas.Add(new ColumnaGridTexto("", "estratamiento", 50, false));

            // Ordering is applied here according to tipoCliente, so the columns added after this
            // line (ratings, signature, creator, related client) always come after the ordered
            // ones.
            columnas = ConfigDefectoRejilla.ObtenerColumnasrejillaHistorialOrdenadasPorColectivo(columnas, tipoCliente, false);

            if (configuracion.bVerModuloValoracionesServicio)
            {
                columnas.Add(new ColumnaGridNumero("Valoración", "puntuacion", 70, false));
                columnas.Add(new ColumnaGridTexto("Opinión", "comentario", 200, false));
            }
            if (configuracion.bVerDalsaZa)
            {
                columnas.Add(new ColumnaGridTexto("Firmado/Aceptado", "estadoFirma", 70, false));
            }

            columnas.Add(new ColumnaGridTexto("Creado Por", "usuariocrea", 125, false));

            if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.LorvorioPlus)
                columnas.Add(new ColumnaGridTexto("Cliente Relacionado", "clirelacionado", 125, false));

            // The availability view builds a new list: first the identity fields, then whichever
            // of the chosen visible fields exist, an optional diagnosis column, the state column
            // and the "Disponibilidad" column. After that, every other column is appended in its
            // original order and hidden.
            if (_vistaDisponibilidad)
            {
                var columnasDispo = new List<IColumnaGrid>();
                //Añadimos las columnas que nos interesen.
                columnasDispo.Add(columnas.Find(x => x.Campo == "id"));
                columnasDispo.Add(columnas.Find(x => x.Campo == "origen"));
                columnasDispo.Add(columnas.Find(x => x.Campo == COLUMNA_IDACT));
                columnasDispo.Add(columnas.Find(x => x.Campo == "codigo"));
                columnasDispo.Add(columnas.Find(x => x.Campo == "iyear"));
                columnasDispo.Add(columnas.Find(x => x.Campo == "linea"));
                var columnaColores = columnas.Find(x => x.Campo == "usuario");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == COLUMNA_DFECHAACT);
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == COLUMNA_HORA_INICIO_TRATAMIENTO);
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == "numero");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == "snombrecli");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == COLUMNA_DESCRIPCION);
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == "snombremutua");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == "stelefonocli");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnaColores = columnas.Find(x => x.Campo == "smovilcli");
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                if (mostrarFiltroDiagnostico)
                    columnasDispo.Add(new ColumnaGridTexto("Diagnóstico", "diagnostico", 100, false));

                columnaColores = columnas.Find(x => x.Campo == COLUMNA_ID_ESTADO_CITA);
                if (columnaColores != null) columnasDispo.Add(columnaColores);
                columnasDispo.Add(new ColumnaGridTexto("Disponibilidad", COLUMNA_DISPONIBLE, 70, true));
                //Hacemos esto para reordenar las columnas.
                foreach (var col in columnas)
                {
                    // Columns are matched by field name, so a second column with a field that is
                    // already in the list, such as the visible "iyear" in case mode, is left out
                    // instead of being hidden.
                    if (columnasDispo.Find(x => x.Campo == col.Campo) == null)
                    {
                        col.Visible = false;
                        columnasDispo.Add(col);
                    }
                }
                columnas = columnasDispo;
            }
            return columnas;
        }

        /// <summary>
        /// Appends custom-field columns: client fields (PersoCamposManager(1)) when EsCliente is
        /// true, and procedure fields (PersoCamposManager(2)) when cases are shown. Each one is
        /// forced visible and formatted through ObtenerPersoValor. The persoCamposManager field
        /// ends up holding the last manager created.
        /// </summary>
        private void CargarColumnasPersonalizadasAgenda(List<IColumnaGrid> columnas)
        {
            List<IColumnaGrid> columnasFinales = new List<IColumnaGrid>();
            //Función que formatea las columnas perso.
            Func<DataRowView, object, bool, bool, object> func = (fila, valorCelda, devolverValorGrid, filaSeleccionada) => ObtenerPersoValor(fila, Convert.ToInt32(valorCelda));
            //Añadimos las columnas de los clientes.
            if (EsCliente)
            {
                persoCamposManager = new PersoCamposManager(1);
                persoCamposManager.AgregarColumnas(columnasFinales, 50);
                columnasFinales.ForEach(c => { 
                    c.Visible = true; 
                    c.funcionFormatting = func; 
                });
                columnas.AddRange(columnasFinales);
            }
            //Añadimos las columnas de los procedimientos.
            if (configuracion.VerExpedientes)
            {
                persoCamposManager = new PersoCamposManager(2);
                // A new list is needed here, otherwise the client columns already appended would
                // be added a second time.
                columnasFinales = new List<IColumnaGrid>();
                persoCamposManager.AgregarColumnas(columnasFinales, 50);
                columnasFinales.ForEach(c =>
                {
                    c.Visible = true;
                    c.funcionFormatting = func;
                });
                columnas.AddRange(columnasFinales);
            }
        }

        /// <summary>
        /// Returns the custom field value for the record that this row points to. Rows with id -1
        /// give an empty string. The values for each origin are loaded in full on first use and
        /// reused on later calls. The result is the valor of the first entry whose field id and
        /// code match, or null when there is none.
        /// </summary>
        private string ObtenerPersoValor(DataRowView fila, int idPersoCampo)
        {
            //Empleamos el origen y la empresa para determinar el origen de los datos.
            var empresa = Convert.ToInt32(fila["empresaBD"]);
            var id = Convert.ToInt32(fila["id"]);
            var origen = Convert.ToInt32(fila["origen"]);
            if (id == -1)
                return string.Empty;
            // Any origin other than segexp is looked up in the segcli cache.
            if (origen == (int)TipoTablaEstados.segexp && persoValoresSegexp == null)
                persoValoresSegexp = CargarPersoValores(origen);
            if (origen == (int)TipoTablaEstados.segcli && persoValoresSegcli == null)
                persoValoresSegcli = CargarPersoValores(origen);

            return origen == (int)TipoTablaEstados.segexp
                ? persoValoresSegexp[empresa].FirstOrDefault(p => p.idCampo == idPersoCampo && p.codigo == id)?.valor
                : persoValoresSegcli[empresa].FirstOrDefault(p => p.idCampo == idPersoCampo && p.codigo == id)?.valor;
        }

        /// <summary>
        /// Groups the rows of _datos with the given origin by empresaBD and calls the service once
        /// per company with that company's row ids. For example, rows with empresaBD 3 and ids 10
        /// and 11, plus one with empresaBD 5 and id 12, give two calls, (3, [10, 11]) and (5,
        /// [12]), and a dictionary with keys 3 and 5 only.
        /// </summary>
        private Dictionary<int, List<persoValores>> CargarPersoValores(int origen)
        {
            Dictionary<int, List<persoValores>> empVals = new Dictionary<int, List<persoValores>>();
            long[] valores = null;

            //Agrupamos en varios datatables por empresa BD
            var grp = _datos.AsEnumerable()
                .Where(r => Convert.ToInt32(r["origen"]) == origen)
                .GroupBy(r => Convert.ToInt32(r["empresaBD"]));
            foreach (var datatable in grp)
            {
                valores = datatable.Select(r => Convert.ToInt64(r["id"])).ToArray();
                empVals[datatable.Key] = ServicioPerso.ObtenerPersoValores(instancia, datatable.Key, valores);
            }

            return empVals;
        }

        /// <summary>
        /// Builds a one-entry map that gives a value its normal image and its selected-row image,
        /// as ColumnaGridImagen expects for the web column.
        /// </summary>
        private Dictionary<object, ObjetoCon2Imagenes> crearDic2Img(object objeto, Image normal, Image seleccionada)
        {
            return new Dictionary<object, ObjetoCon2Imagenes> {
                { objeto, new ObjetoCon2Imagenes(normal, seleccionada) }
            };
        }


        /// <summary>
        /// Drops the cached client, case, court, opportunity and lookup data so the next access
        /// reloads it, then refreshes the notes cache.
        /// </summary>
        private void EliminarCacheFicha()
        {
            _cliente = null;
            _expediente = null;
            _dtJuzgadosExpediente = null;
            _oportunidad = null;
            _cacheClientes = null;
            _cacheExpedientes = null;

            RenovarCacheNotas();
        }

        #endregion
    }
}
