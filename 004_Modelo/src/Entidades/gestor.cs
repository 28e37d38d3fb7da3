/*
 * Holds the configuration and state objects for a configurable data browser: groups with their
 * columns and filter lists, filters and their saved values, per-user filter settings, and saved
 * queries. grupogestor.FromDataRow builds a group from a database row, but it leaves all its child
 * lists unset. The consulta class carries a query's date range, ordering and layout, keeps
 * *Anterior fields whose non-null values mark pending changes, formats dashboard indicator texts,
 * and can be copied through Clonar. gestorcolumna parses its image map lazily and evaluates simple
 * "x.operator.operand" rule strings against cell values.
 */
using System;
using System.Collections.Generic;
using Modelo.Conversores;
using Modelo.Entidades;
using System.Data;
using Modelo.Gestor;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades {
    /// <summary>
    /// A group's settings come from its own row, while Columnas, Botones, Fechas, Filtros,
    /// Detalles, Resumenes, Opciones and BaseDatos must be filled separately, because they stay
    /// null after FromDataRow.
    /// </summary>
    public class grupogestor {
        public int idgrupo { get; set; }
        public int idtipogestor { get; set; }
        public string nombre { get; set; }
        public string consultasql { get; set; }
        public string consulta2sql { get; set; }
        public int tipoConsulta { get; set; }
        public string resumenExp { get; set; }
        public string resumenFichero { get; set; }
        public string resumenTodo { get; set; }
        public string controleditar { get; set; }
        public string controlresumen { get; set; }
        public string llaveExp { get; set; }
        public string llaveFichero { get; set; }
        public string detalleExp { get; set; }
        public string detalleFichero { get; set; }
        public string campoVisualizacion { get; set; }
        public string campoOrdenacion { get; set; }
        public int orden { get; set; }
        public string columnasDashboardPorDefecto { get; set; }
        public string indicadoresDashboardPorDefecto { get; set; }
        public bool visible { get; set; }
        public List<gestorcolumna> Columnas { get; set; }
        public List<filtro> Botones { get; set; }
        public List<filtro> Fechas { get; set; }
        public List<filtro> Filtros { get; set; }
        public List<gestordetalle> Detalles { get; set; }
        public List<gestorresumen> Resumenes { get; set; }
        public List<gestoropcion> Opciones { get; set; }
        public List<gestorbasedatos> BaseDatos { get; set; }


        /// <summary>
        /// idgrupo, idtipogestor, nombre, tipoConsulta and visible use direct casts, so the column
        /// must exist and hold a non-null value of exactly that type, or the cast throws. The other
        /// columns go through getNullableString or getNullableInt, and a missing orden becomes 0.
        /// </summary>
        public static grupogestor FromDataRow(DataRow fila) {
            return new grupogestor {
                idgrupo = (int)fila["idgrupo"],
                idtipogestor = (int)fila["idtipogestor"],
                nombre = (string)fila["nombre"],
                consultasql = FactoriaConexionSqlServer.getNullableString(fila["consultasql"]),
                consulta2sql = FactoriaConexionSqlServer.getNullableString(fila["consulta2sql"]),
                resumenExp = FactoriaConexionSqlServer.getNullableString(fila["resumenExp"]),
                resumenFichero = FactoriaConexionSqlServer.getNullableString(fila["resumenFichero"]),
                resumenTodo = FactoriaConexionSqlServer.getNullableString(fila["resumenTodo"]),
                controleditar = FactoriaConexionSqlServer.getNullableString(fila["controleditar"]),
                controlresumen = FactoriaConexionSqlServer.getNullableString(fila["controlresumen"]),
                llaveExp = FactoriaConexionSqlServer.getNullableString(fila["llaveExp"]),
                llaveFichero = FactoriaConexionSqlServer.getNullableString(fila["llaveFichero"]),
                detalleExp = FactoriaConexionSqlServer.getNullableString(fila["detalleExp"]),
                detalleFichero = FactoriaConexionSqlServer.getNullableString(fila["detalleFichero"]),
                tipoConsulta = (int)fila["tipoConsulta"],
                campoVisualizacion = FactoriaConexionSqlServer.getNullableString(fila["campoVisualizacion"]),
                campoOrdenacion = FactoriaConexionSqlServer.getNullableString(fila["campoOrdenacion"]),
                orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]) ?? 0,
                columnasDashboardPorDefecto = FactoriaConexionSqlServer.getNullableString(fila["columnasDashboardPorDefecto"]),
                indicadoresDashboardPorDefecto = FactoriaConexionSqlServer.getNullableString(fila["indicadoresDashboardPorDefecto"]),
                visible = (bool)fila["visible"],
            };
        }
    }
    public class filtromultiple {
        public int idfiltro { get; set; }
        public string columnas { get; set; }
        public string campoId { get; set; }
        public string consultaSql { get; set; }
        public string nombreBusqueda { get; set; }
        public string campoBusqueda { get; set; }
        public int? usarTablaComun { get; set; }
        public int? usarCodigo { get; set; }
        public int? incluirFiltro { get; set; }
        public string consultaTablaAparte { get; set; }
        /// <summary>
        /// Unlike the other members, this is a public field rather than a property. Code that only
        /// looks at properties through reflection or data binding will not see it.
        /// </summary>
        public List<DatosColumna> ListaColumnas;
    }
    public class filtrosalvado {
        public int idconsulta { get; set; }
        public string guidConsulta { get; set; }
        public string nombrefiltro { get; set; }
        public string datos { get; set; }
        /// <summary>
        /// The current and previous values are kept side by side, like incluirVacios and
        /// incluirVaciosAnterior below, so a caller can compare or restore them. The class itself
        /// never compares them.
        /// </summary>
        public string datosAnteriores { get; set; }
        public bool modificado { get; set; }
        public int incluirVacios { get; set; }
        public int incluirVaciosAnterior { get; set; }
        public bool? negacion { get; set; }

        public int idgrupo { get; set; }
    }
    public class filtro {
        public int idfiltro { get; set; }
        public int idtipogestor { get; set; }
        public string nombre { get; set; }
        public string imagen { get; set; }
        public string texto { get; set; }
        public string descripcion { get; set; }
        public string winform { get; set; }
        public string consultaSql { get; set; }
        public int tipoFiltro { get; set; }
        public int subTipo { get; set; }
        public string campo { get; set; }
        public bool visible { get; set; }
        public int? orden { get; set; }
        public string grupo { get; set; }
        public string campoVisualizacion { get; set; }
        public int? usarEtiquetasIni { get; set; }
        public NivelFiltro nivelFiltro { get; set; }
        public int incluirVacios { get; set; }
        public bool modificado { get; set; }
        public bool? negacion { get; set; }

        public string otroscampos { get; set; }

        public filtromultiple SeleccionMultiple { get; set; }


        /// <summary>
        /// Maps the stored tipoFiltro code to TipoFiltro: 0 gives Boton, 1 gives Tab and 2 gives
        /// Fecha. Any other value, such as 7 or -1, also gives Boton, so an unknown code never
        /// throws.
        /// </summary>
        public TipoFiltro Tipo {
            get {
                switch (this.tipoFiltro) {
                    case 0:
                        return TipoFiltro.Boton;
                    case 1:
                        return TipoFiltro.Tab;
                    case 2:
                        return TipoFiltro.Fecha;

                    default:
                        return TipoFiltro.Boton;
                }
            }
        }
        /// <summary>
        /// A plain cast with no range check, so a subTipo with no matching TipoBoton member comes
        /// back as an undefined enum value and does not throw.
        /// </summary>
        public TipoBoton SubTipoBoton {
            get {
                return (TipoBoton)subTipo;
            }
        }

        public bool activado { get; set; }
        public string valorDefecto { get; set; }

    }
    public class filtroconfig {
        public int idfiltro { get; set; }
        public int Codusu { get; set; }
        public int verfiltro { get; set; }
        public int orden { get; set; }
    }
    public class consulta {
        public int idconsulta { get; set; }

        public string guidConsulta { get; set; }
        public string nombre { get; set; }
        public int? Codusu { get; set; }
        public DateTime fechaconsulta { get; set; }

        private List<filtrosalvado> filtros;

        public enum ETipoConsulta {
            Normal = 0,
            Favorito = 1,
            Pestaña_Todos = 2,
            Pestaña_TR = 3,
            Pestaña_Opor = 4,
            Pestaña_Recobros = 5,
            Pestaña_Implantologia = 6,
            Pestaña_Cirugia = 7,
            Pestañas_Dinamicas_Tipo_Compras = 8,
            CuadroMandos = 1000,
            Sugerencia = 1001,
            AgrupadasHistorial = 1002,
            CreadaPorConfig = 1003
        }
        /// <summary>
        /// Reads the raw tipoconsulta int as ETipoConsulta. Values outside the enum, such as 9,
        /// pass through as undefined members.
        /// </summary>
        public ETipoConsulta TipoConsulta {
            get {
                return (ETipoConsulta)tipoconsulta;
            }
        }
        public int tipoconsulta { get; set; }
        public int orden { get; set; }
        public bool cambio { get; set; }
        public int idtipogestor { get; set; }

        public int operacion {
            get { return _operacion; }
            set { }
        }
        int _operacion = 0;
        public string campoOrdenacion { get; set; }
        public string basedatos { get; set; }
        public int? idcarpeta { get; set; }
        public string campoFecha { get; set; }
        public DateTime? desde { get; set; }
        public DateTime? hasta { get; set; }

        public int? periodo { get; set; }

        /// <summary>
        /// The members have no explicit values, so each one is numbered by position (Hoy 0, Ayer 1,
        /// Mañana 2, Personalizado 3, and so on). Because periodo stores that number, inserting or
        /// reordering members changes the meaning of periods that are already stored.
        /// </summary>
        public enum TipoPeriodo {
            Hoy,
            Ayer,
            Mañana,

            Personalizado,

            [System.ComponentModel.Description("Esta semana")]
            EstaSemana,
            [System.ComponentModel.Description("Últimos 7 días")]
            Ultimos7Dias,
            [System.ComponentModel.Description("Próximos 7 días")]
            Proximos7Dias,
            [System.ComponentModel.Description("Este mes")]
            EsteMes,
            [System.ComponentModel.Description("Últimos 30 días")]
            Ultimos30Dias,
            [System.ComponentModel.Description("Próximos 30 días")]
            Proximos30Dias,
            [System.ComponentModel.Description("Este año")]
            EsteAño,
            [System.ComponentModel.Description("Semana laboral")]
            SemanaLaboral,
            [System.ComponentModel.Description("Últimos 15 días")]
            Ultimos15Dias,
            [System.ComponentModel.Description("Próximos 15 días")]
            Proximos15Dias,

            [System.ComponentModel.Description("Mes anterior")]
            MesAnterior,
            [System.ComponentModel.Description("Próximo mes")]
            ProximoMes,

            [System.ComponentModel.Description("Semana siguiente")]
            SEMANA_ANHO_SIGUIENTE,
            [System.ComponentModel.Description("Mes siguiente")]
            MES_SIGUIENTE,
            [System.ComponentModel.Description("Trimestre siguiente")]
            TRIMESTRE_ANHO_SIGUIENTE,
            [System.ComponentModel.Description("Semestre siguiente")]
            SEMESTRE_ANHO_SIGUIENTE,
            [System.ComponentModel.Description("Año siguiente")]
            ANHO_SIGUIENTE,

            [System.ComponentModel.Description("Fin de semana")]
            Fin_semana,
            [System.ComponentModel.Description("Últimos 6 meses")]
            Últimos_6_meses,
            [System.ComponentModel.Description("Próximos 6 meses")]
            Próximos_6_meses,
            [System.ComponentModel.Description("Próximos 365 días")]
            SEG365DIAS,
            [System.ComponentModel.Description("Año anterior")]
            ANUALPASADO

        }

        /// <summary>
        /// This is the order in which the 16 periods are listed. Members left out, such as the
        /// "siguiente" periods or Fin_semana, are not part of it. Only the reference is read-only,
        /// so code that adds to or removes from the list changes it for every consulta.
        /// </summary>
        public static readonly List<TipoPeriodo> ListaPeriodoOrdenada = new List<TipoPeriodo>{TipoPeriodo.Hoy,
                                                                                            TipoPeriodo.Ayer,
                                                                                            TipoPeriodo.Mañana,
                                                                                            TipoPeriodo.SemanaLaboral,
                                                                                            TipoPeriodo.EstaSemana,
                                                                                            TipoPeriodo.Ultimos7Dias,
                                                                                            TipoPeriodo.Proximos7Dias,
                                                                                            TipoPeriodo.Ultimos15Dias,
                                                                                            TipoPeriodo.Proximos15Dias,
                                                                                            TipoPeriodo.EsteMes,
                                                                                            TipoPeriodo.MesAnterior,
                                                                                            TipoPeriodo.ProximoMes,
                                                                                            TipoPeriodo.Ultimos30Dias,
                                                                                            TipoPeriodo.Proximos30Dias,
                                                                                            TipoPeriodo.EsteAño,
                                                                                            TipoPeriodo.Personalizado,

        };


        /// <summary>
        /// Indica el tipo de periodo que se esta utilizando, para el caso de no tener periodo, pone el personalizado con las fechas de desde y hasta
        /// </summary>
        public string Periodicidad {
            get {
                // A null periodo counts as 0, which is Hoy.
                TipoPeriodo tipoPeriodo = (TipoPeriodo)(periodo ?? 0);
                if (tipoPeriodo == TipoPeriodo.Personalizado) {
                    // Each missing bound shows today's date. Dates use the current culture's short
                    // format, so the same consulta can render differently on machines with
                    // different regional settings.
                    return $"{desde?.ToShortDateString() ?? DateTime.Today.ToShortDateString()} - {hasta?.ToShortDateString() ?? DateTime.Today.ToShortDateString()}";
                }
                else {
                    return tipoPeriodo.ToDescription();
                }

            }

        }


        public DateTime? desde2 { get; set; }
        public DateTime? hasta2 { get; set; }
        public int? mantenerFecha { get; set; }
        public int? operacionAnterior { get; set; }
        public string basedatosAnterior { get; set; }
        public int? mantenerFechaAnterior { get; set; }
        public string campoFechaAnterior { get; set; }
        public DateTime? desdeAnterior { get; set; }
        public DateTime? hastaAnterior { get; set; }
        public string columnaOrden { get; set; }
        public int? tipoOrden { get; set; }
        public int? idgrupo { get; set; }
        public int? desestimarAnno { get; set; }
        public int? paneles { get; set; }
        public int? anchoH { get; set; }
        public int? anchoV { get; set; }
        public string empresas { get; set; }
        /// <summary>
        /// The *Anterior fields act as change markers: any non-null value counts as a modification,
        /// whatever it holds. The previous-date bounds only count when mantenerFecha is exactly 1,
        /// so with mantenerFecha 0 a set desdeAnterior alone does not mark the query as modified.
        /// </summary>
        public bool ConsultaModificada {
            get {
                return FiltrosModificados || operacionAnterior != null || basedatosAnterior != null || mantenerFechaAnterior != null || campoFechaAnterior != null || (mantenerFecha == 1 && (desdeAnterior != null || hastaAnterior != null));
            }

        }
        public bool FiltrosModificados { get; set; }
        /// <summary>
        /// The getter returns the stored list itself, so changes made through it do not set cambio.
        /// Only assigning a list does, even when the same list or null is assigned again.
        /// </summary>
        public List<filtrosalvado> FiltrosSalvados {
            get {
                return filtros;
            }
            set {
                filtros = value;
                cambio = true;
            }
        }
        public Dictionary<grupogestor, List<gestorcolumna>> Columnas { get; set; }
        public int? maximo { get; set; }
        public bool? favorito { get; set; }
        public bool? modoConsultaLlamada { get; set; }
        public bool esPestañaTodos { get { return this.tipoconsulta == (int)ETipoConsulta.Pestaña_Todos; } }
        public bool esPestañaTR { get { return this.tipoconsulta == (int)ETipoConsulta.Pestaña_TR; } }
        public bool esPestañaOpor { get { return this.tipoconsulta == (int)ETipoConsulta.Pestaña_Opor; } }
        public bool esPestañaAgrupada { get { return this.tipoconsulta == (int)ETipoConsulta.AgrupadasHistorial; } }
        public bool esPestañaRecobros { get { return this.tipoconsulta == (int)ETipoConsulta.Pestaña_Recobros; } }
        /// <summary>
        /// Two query types count as treatment tabs: Pestaña_Implantologia (6) and Pestaña_Cirugia
        /// (7).
        /// </summary>
        public bool esPestañaTratamientos { get { return this.tipoconsulta == (int)ETipoConsulta.Pestaña_Implantologia || this.tipoconsulta == (int)ETipoConsulta.Pestaña_Cirugia; } }
        public bool VerVistaPreviaDocs { get; set; }
        public bool CreadaPorConfiguracion { get => tipoconsulta == (int)ETipoConsulta.CreadaPorConfig; }

        public int? idCuadroMandos { get; set; }
        public string ObjetivoConsulta { get; set; }

        #region Cuadros Mando
        public string ValorIndicador1Dashboard { get; set; }
        public int? ColumnaIndicador1Dashboard { get; set; }
        public string ValorIndicador2Dashboard { get; set; }
        public int? ColumnaIndicador2Dashboard { get; set; }
        public string ValorIndicador3Dashboard { get; set; }
        public int? ColumnaIndicador3Dashboard { get; set; }
        public string ValorIndicador4Dashboard { get; set; }
        public int? ColumnaIndicador4Dashboard { get; set; }

        public string EtiquetaIndicador1 { get; set; }
        public string EtiquetaIndicador2 { get; set; }
        public string EtiquetaIndicador3 { get; set; }
        public string EtiquetaIndicador4 { get; set; }

        public bool IndicadoresCargados { get; set; }

        private string _valorTextoIndicador1;
        /// <summary>
        /// The text is chosen in this order: an explicitly set non-blank text wins, then "CARGANDO"
        /// until IndicadoresCargados is true, then the value followed by its label. Example: value
        /// "12" and label "abiertos" give "12 abiertos". A null label leaves a trailing space, and
        /// a blank value gives "".
        /// </summary>
        public string ValorTextoIndicador1 {
            get {
                if (!String.IsNullOrWhiteSpace(this._valorTextoIndicador1)) {
                    return this._valorTextoIndicador1;
                }
                else {
                    if (!IndicadoresCargados)
                        return "CARGANDO";
                    else {

                        return !String.IsNullOrWhiteSpace(ValorIndicador1Dashboard) ? $"{ValorIndicador1Dashboard} {EtiquetaIndicador1}" : "";
                    }
                }
            }
            set {
                _valorTextoIndicador1 = value;
            }
        }
        private string _valorTextoIndicador2;
        /// <summary>
        /// Same order of precedence as ValorTextoIndicador1, using the second indicator's value and
        /// label.
        /// </summary>
        public string ValorTextoIndicador2 {
            get {
                if (!String.IsNullOrWhiteSpace(this._valorTextoIndicador2)) {
                    return this._valorTextoIndicador2;
                }
                else {
                    if (!IndicadoresCargados)
                        return "CARGANDO";
                    else {

                        return !String.IsNullOrWhiteSpace(ValorIndicador2Dashboard) ? $"{ValorIndicador2Dashboard} {EtiquetaIndicador2}" : "";
                    }

                }
            }
            set {
                _valorTextoIndicador2 = value;
            }
        }

        /// <summary>
        /// Same order of precedence as ValorTextoIndicador1, using the third indicator's value and
        /// label.
        /// </summary>
        private string _valorTextoIndicador3;
        public string ValorTextoIndicador3 {
            get {
                if (!String.IsNullOrWhiteSpace(this._valorTextoIndicador3)) {
                    return this._valorTextoIndicador3;
                }
                else {
                    if (!IndicadoresCargados)
                        return "CARGANDO";
                    else {

                        return !String.IsNullOrWhiteSpace(ValorIndicador3Dashboard) ? $"{ValorIndicador3Dashboard} {EtiquetaIndicador3}" : "";
                    }
                }
            }
            set {
                _valorTextoIndicador3 = value;
            }
        }

        /// <summary>
        /// Same order of precedence as ValorTextoIndicador1, using the fourth indicator's value and
        /// label.
        /// </summary>
        private string _valorTextoIndicador4;
        public string ValorTextoIndicador4 {
            get {
                if (!String.IsNullOrWhiteSpace(this._valorTextoIndicador4)) {
                    return this._valorTextoIndicador4;
                }
                else {
                    if (!IndicadoresCargados)
                        return "CARGANDO";
                    else {

                        return !String.IsNullOrWhiteSpace(ValorIndicador4Dashboard) ? $"{ValorIndicador4Dashboard} {EtiquetaIndicador4}" : "";
                    }
                }
            }
            set {
                _valorTextoIndicador4 = value;
            }
        }


        /// <summary>
        /// Setting the stored texts to "" makes every indicator getter fall back to the loading
        /// text or the computed value/label text, because a blank stored text is treated as unset.
        /// </summary>
        public void ReiniciarTextosErroresIndicadores() {
            this._valorTextoIndicador1 = this._valorTextoIndicador2 = this._valorTextoIndicador3 = this._valorTextoIndicador4 = "";
        }
        #endregion


        /// <summary>
        /// The copy gets a fresh fechaconsulta and the query's settings: dates, ordering, grouping,
        /// layout and the *Anterior markers, so a modified source gives a copy that is also
        /// modified. It does not copy idconsulta, guidConsulta, orden, cambio, the saved filters,
        /// FiltrosModificados, Columnas, columnaOrden or any dashboard indicator value, label or
        /// text.
        /// </summary>
        public consulta Clonar() {
            var copia = new consulta();
            copia.Codusu = this.Codusu;
            copia.fechaconsulta = DateTime.Now;
            copia.tipoconsulta = tipoconsulta;
            copia.nombre = nombre;
            // This writes the private field directly, because the public operacion setter discards
            // whatever is assigned to it.
            copia._operacion = this._operacion;
            copia.idtipogestor = this.idtipogestor;
            copia.campoOrdenacion = this.campoOrdenacion;
            copia.basedatos = this.basedatos;
            copia.idcarpeta = this.idcarpeta;
            copia.campoFecha = this.campoFecha;
            copia.desde = this.desde;
            copia.hasta = this.hasta;
            copia.mantenerFecha = this.mantenerFecha;
            copia.campoFechaAnterior = this.campoFechaAnterior;
            copia.desdeAnterior = this.desdeAnterior;
            copia.hastaAnterior = this.hastaAnterior;
            copia.mantenerFechaAnterior = this.mantenerFechaAnterior;
            copia.basedatosAnterior = this.basedatosAnterior;
            copia.operacionAnterior = this.operacionAnterior;
            copia.campoOrdenacion = this.campoOrdenacion;
            copia.tipoOrden = this.tipoOrden;
            copia.idgrupo = this.idgrupo;

            copia.desestimarAnno = this.desestimarAnno;
            copia.desde2 = this.desde2;
            copia.hasta2 = this.hasta2;
            copia.paneles = this.paneles;
            copia.anchoH = this.anchoH;
            copia.anchoV = this.anchoV;
            copia.empresas = this.empresas;
            copia.maximo = this.maximo;
            copia.favorito = this.favorito;
            copia.modoConsultaLlamada = this.modoConsultaLlamada;
            copia.idCuadroMandos = this.idCuadroMandos;
            copia.VerVistaPreviaDocs = this.VerVistaPreviaDocs;
            copia.ObjetivoConsulta = ObjetivoConsulta;
            copia.periodo = this.periodo;


            return copia;

        }

    }
    public class consultaelem {
        public int idconsulta { get; set; }
        public int idbotonespecifico { get; set; }
        public string datos { get; set; }
    }
    public class gestorcolumna {
        public int idcolumna { get; set; }
        public int idgrupo { get; set; }
        public int idtipogestor { get; set; }
        public string nombre { get; set; }
        public string texto { get; set; }
        public string campo { get; set; }
        public string tabla { get; set; }
        public int tipo { get; set; }
        public string imagenes { get; set; }
        public int? usarEtiquetasIni { get; set; }
        public int? editable { get; set; }
        public string campoVisualizacion { get; set; }
        public int? anchoPropio { get; set; }
        public int? orden { get; set; }
        public int? ancho { get; set; }
        public bool visible { get; set; }
        public int? desglosable { get; set; }
        public int? actualizable { get; set; }
        public string tablaorigen { get; set; }

        public string parteSql { get; set; }
        public int? parteSqlIdgestorbasedatos { get; set; }
        public string parteSqlResto { get; set; }

        public int verColumnaDefecto { get; set; }

        /// <summary>
        /// Returns the stored tipo as TipoColumna. A number with no matching member comes back as
        /// an undefined enum value.
        /// </summary>
        public TipoColumna Tipo {
            get {
                try {
                    return (TipoColumna)tipo;
                }
                catch {
                    return TipoColumna.Text;
                }
            }
        }

        private Dictionary<string, string> _dicImagenes = null;
        /// <summary>
        /// Parses imagenes as "key:value" pairs separated by '|'. Pieces without exactly one ':'
        /// are skipped, and for a repeated key the first one wins. Example:
        /// "1:a.png|0:b.png|1:c.png|bad" gives {1: a.png, 0: b.png}.
        /// </summary>
        public Dictionary<string, string> DicImagenes {
            get {
                if (_dicImagenes != null)
                    return _dicImagenes;

                var dic = new Dictionary<string, string>();
                // An empty imagenes returns a new, uncached dictionary. A value set later will
                // therefore still be parsed on a later access.
                if (String.IsNullOrEmpty(this.imagenes))
                    return dic;
                string[] parts = this.imagenes.Split('|');
                foreach (string part in parts) {
                    string[] sides = part.Split(':');
                    if (sides.Length != 2)
                        continue;
                    if (sides[0] == null)
                        sides[0] = "*";
                    if (!dic.ContainsKey(sides[0]))
                        dic.Add(sides[0], sides[1]);
                }
                // Once a non-empty result is cached, later changes to imagenes are not reflected.
                _dicImagenes = dic;
                return _dicImagenes;
            }
        }


        /// <summary>
        /// The rule string is split on '.', the second segment names the operator and the third is
        /// its operand. Example: "x.mayorque.5" with a boxed int 7 gives true, and with 3 it gives
        /// false.
        /// </summary>
        public static bool EvaluarFuncion(string funcion, object valor) {
            var funciones = funcion.Split('.');

            // A funcion with no '.' throws IndexOutOfRangeException here, and a null funcion
            // throws before this point.
            switch (funciones[1]) {
                case "mayorque":
                    // Only a boxed int (or int?) passes this check. A long, decimal or string
                    // value gives null, so the method returns false instead of comparing.
                    var numero = valor as int?;
                    if (numero.HasValue)
                        return numero.Value > int.Parse(funciones[2]);
                    break;

            }

            // Unknown operator names, as well as non-int values, end here with false.
            return false;
        }

        public override string ToString() {
            // Produces "idcolumna-campo", for example "12-nombre", which makes the column readable
            // in lists and in the debugger.
            return $"{this.idcolumna}-{this.campo}";
        }
    }
}
