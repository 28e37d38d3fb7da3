/*
 * Manages custom fields: tabs grouped by entity, fields inside tabs, and the values each record
 * stores for those fields, all read and written through PersoDao, with failures logged and
 * rethrown as plain messages. IncluirConsultaPerso splices a left join of the stored values into a
 * base query that carries marker comments. GenerarPersoCamposSQL writes a script that registers
 * each marked field as a grid column, a filter and a quick filter of a module. The instance fields
 * ID_GESTOR, ID_GRUPO and query carry state between steps, so ID_GESTOR must be set before
 * GetIDBasePerso computes any id offset.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Security;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Conversores;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioClientes;
using Modelo.Factorias;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.DAOs.PersoDao;
using System.IO;
using Modelo.Entidades.Generic.UsuX;
using static Modelo.Gestor.GestorContextoSinCache;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using FactoriaServicios = Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioPerso
{
    /// <summary>
    /// Holds no per-request identity. Calls on one instance share ID_GESTOR, ID_GRUPO and the query
    /// buffer, so a method that sets them must finish before another call on the same instance
    /// changes them.
    /// </summary>
    public class ServicioPerso
    {
        /// <summary>
        /// IncluirConsultaPerso replaces this marker in a base query with the list of custom
        /// columns, or with null placeholders when no join is built.
        /// </summary>
        public const string MARCA_CAMPOS_PERSO = "--[camposperso]";
        /// <summary>
        /// IncluirConsultaPerso replaces this marker with the left join over the custom values. It
        /// only builds the join when the base query contains this marker.
        /// </summary>
        public const string MARCA_JOIN_PERSO = "--[leftjoinperso]";
        public const string TABLA_COMBOVALORES = "PersoCampos";
        /// <summary>
        /// The stride between modules in field and tab ids. GetIDCampoFromPestaña multiplies the
        /// module by it, and EsCampoPerso treats any numeric column name above it as a custom
        /// field.
        /// </summary>
        public const int ID_BASE_PIVOT = 100000;
        /// <summary>
        /// Upper bound on the fields joined in one query. IncluirConsultaPerso cuts the field list
        /// down to this many before it builds the SQL.
        /// </summary>
        public const int MAX_CAMPOS_PERSO = 400;
        /// <summary>
        /// Prefix of tab control names. GetNombrePestaña builds names from it, and
        /// GetIDPesFromNombrePestaña and EsPestanaPerso parse or test them.
        /// </summary>
        public const string TAB_PERSO = "pgTabPerso";
        private const string CABECERA_COMBO_SIMPLE = "combo";
        private const string CABECERA_COMBO_MULTIPLE = "comboMulti";

        #region Enumeradores

        /// <summary>
        /// Entity codes that tabs are attached to. Values from Cliente (100) up are user types.
        /// CrearPestana turns them into a tipoCliente by subtracting 100, so Paciente 104 becomes
        /// tipoCliente 4.
        /// </summary>
        public enum PersoEntidades
        {
            // Actuaciones
            Ninguno = -1,
            /// <summary>
            /// Segcli and Segexp are both listed under the Historial module in
            /// DicModuloEntidadGrupo. GetCampoJoinPerso joins them on the id of segcli or segexp,
            /// or on the id of the given alias.
            /// </summary>
            Segcli = 1,
            Segexp = 2,

            // Expedientes
            Expediente = 3,

            // Oportunidades
            Oportunidades = 4,

            // Facturas
            Facturas = 5,

            // Atencion cliente
            AtencionCliente = 6,

            // Prevision cobro
            PrevCobros = 7,

            /// <summary>
            /// Pedidos is reached through the Compras module in DicModuloEntidadGrupo and joins on
            /// o.icodopor.
            /// </summary>
            Pedidos = 8,

            // TIPOS USER
            Cliente = 100,
            Trabajador = 101,
            Potencial = 102,
            Tercero = 103,
            Paciente = 104,
            Alumno = 105,
            Compañía = 106,
            MascotaTutor = 107,
            Mutua = 108,
            Proveedor = 109,
            Voluntario = 110,
            Financiador = 111,
            TerceraEdad = 112,
            /// <summary>
            /// Tratamientos is placed last but has the value 9, so it is not a user type, and the
            /// entidad &gt;= Cliente test in CrearPestana leaves it out.
            /// </summary>
            Tratamientos = 9
        }

        /// <summary>
        /// The Description attributes give the display text read through ToDescription. The
        /// numbering differs from TipoPeriocidadRenovacionContrato, for example Trimestral is 2
        /// here and 1 there, so values of the two enums are not interchangeable.
        /// </summary>
        public enum TipoPeriocidadCobroContrato
        {
            [Description("Mensual")]
            Mensual = 0,
            [Description("Bimensual")]
            Bimensual = 1,
            [Description("Trimestral")]
            Trimestral = 2,
            [Description("Cuatrimestral")]
            Cuatrimestral = 3,
            [Description("Semestral")]
            Semestral = 4,
            [Description("Anual")]
            Anual = 5,
            [Description("Diario")]
            Diario = 6,
        }

        /// <summary>
        /// The renewal periods use their own numbering, from 0 to 3.
        /// </summary>
        public enum TipoPeriocidadRenovacionContrato
        {
            [Description("Mensual")]
            Mensual = 0,
            [Description("Trimestral")]
            Trimestral = 1,
            [Description("Semestral")]
            Semestral = 2,
            [Description("Anual")]
            Anual = 3,
        }

        /// <summary>
        /// The numeric value is stored as tipoCampo on each field and cast back in AddFiltroRapido.
        /// The helpers test Fecha, Desplegable and Multiple to pick the SQL conversion, the quick
        /// filter type and the control name prefix.
        /// </summary>
        public enum TipoPersoCampo
        {
            [Description("Campo de texto")]
            Texto = 0,
            [Description("Campo desplegable")]
            Desplegable = 1,
            [Description("Campo de fecha")]
            Fecha = 2,
            [Description("Campo sel. múltiple")]
            Multiple = 3,
            [Description("Campo desplegable (lectura)")]
            DesplegableSoloLectura = 4,
            [Description("Campo de notas")]
            Notas = 5,
            [Description("Campo decimal")]
            Decimal = 6,
        }

        #endregion Enumeradores

        /// <summary>
        /// Keys are date columns of the oporcli table that an age expression may name directly
        /// instead of a custom field id. ConstruirParteSqlEdad reads only the keys and emits them
        /// as oporcli.&lt;key&gt;.
        /// </summary>
        public static readonly Dictionary<string, VisualizacionFichaOportunidad.CamposFichaOportunidad> CAMPOS_FECHA_OPOR_TAREAS = new Dictionary<string, VisualizacionFichaOportunidad.CamposFichaOportunidad>() {
            { "dfecha", VisualizacionFichaOportunidad.CamposFichaOportunidad.dfecha},
            { "fechapresupuesto", VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoFecha1},
            { "fechaseguimiento", VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaseguimiento},
            { "fechacierre", VisualizacionFichaOportunidad.CamposFichaOportunidad.fechacierre},
        };
        /// <summary>
        /// The descriptions are listed in enum order, so position i in this list matches
        /// TipoPersoCampo value i. For example, index 3 is the multiple-selection text.
        /// </summary>
        public static List<string> COMBO_TIPOS = new List<string>() { ServicioPerso.TipoPersoCampo.Texto.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.Desplegable.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.Fecha.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.Multiple.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.DesplegableSoloLectura.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.Notas.ToDescription(),
                                                                      ServicioPerso.TipoPersoCampo.Decimal.ToDescription() };

        /// <summary>
        /// Module value plus one, the same convention esGestorConPerso(int) and
        /// GetModuloFromFiltroRapido use. It is set by ObtenerCamposFromModulo,
        /// GenerarPersoCamposSQL and ActualizarColumnaVisibilidadEnBloque, and read by
        /// GetEntidades, GetIDBasePerso, AddFiltro and GetCampoJoinPerso.
        /// </summary>
        private int ID_GESTOR = 0;
        /// <summary>
        /// Item2 of the module entry in DicModuloEntidadGrupo. GenerarPersoCamposSQL sets it, and
        /// AddColumna and AddFiltro pass it to the query builders.
        /// </summary>
        private int ID_GRUPO = 0;

        private List<string> columnas;  //Se utilizan en las consultas SQL
        private List<string> filtros;   //Se utilizan en las consultas SQL
        private List<string> filtrosRapidos;    //Se utilizan en las consultas SQL
        private List<string> grupoFiltros;  //Se utilizan en las consultas SQL
        /// <summary>
        /// Buffer for the generated script. GenerarPersoCamposSQL empties it, then AddColumna,
        /// AddFiltro and AddFiltroRapido append to it, and finally it receives the delete
        /// statements and is written out.
        /// </summary>
        private string query = "";

        public static List<string> COMBO_COLUMNAS = new List<string>() { "1", "2", "3" };
        /// <summary>
        /// For each module, Item1 lists the PersoEntidades values whose tabs it shows, Item2
        /// becomes ID_GRUPO, and Item3 is the panel that new tabs are registered in.
        /// AtencionCliente and TimeReport both list entity 6, so a search by entity returns
        /// whichever entry comes first.
        /// </summary>
        public static Dictionary<Modelo.Gestor.ModulosControl, Tuple<int[], int, Modelo.Configuracion.Visualizacion.IdPaneles>> DicModuloEntidadGrupo = new Dictionary<Modelo.Gestor.ModulosControl, Tuple<int[], int, IdPaneles>>() {
            {ModulosControl.Historial,                   new Tuple<int[], int, IdPaneles>(new int[] { 1, 2 },    1,     Modelo.Configuracion.Visualizacion.IdPaneles.pestañasActuaciones)},
            {ModulosControl.ControlExpedientes,          new Tuple<int[], int, IdPaneles>(new int[] {3},         64,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasExpedientes)},
            {ModulosControl.Oportunidades,               new Tuple<int[], int, IdPaneles>(new int[] {4},         4,     Modelo.Configuracion.Visualizacion.IdPaneles.pestañasOportunidades)},
            {ModulosControl.AtencionCliente,             new Tuple<int[], int, IdPaneles>(new int[] {6},         86,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasAtencionCliente )},
            {ModulosControl.PrevisionCobros,             new Tuple<int[], int, IdPaneles>(new int[] {7},         13,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasPrevcobros )},
            {ModulosControl.ControlClientes,             new Tuple<int[], int, IdPaneles>(new int[] {100},       62,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlTrabajadores,         new Tuple<int[], int, IdPaneles>(new int[] {101},       77,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlPotenciales,          new Tuple<int[], int, IdPaneles>(new int[] {102},       63,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.Terceros,                    new Tuple<int[], int, IdPaneles>(new int[] {103},       78,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlPacientes,            new Tuple<int[], int, IdPaneles>(new int[] {104},       71,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlAlumnos,              new Tuple<int[], int, IdPaneles>(new int[] {105},       72,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.Compañias,                   new Tuple<int[], int, IdPaneles>(new int[] {106},       80,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.Tutores,                     new Tuple<int[], int, IdPaneles>(new int[] {107},       83,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.Mutuas,                      new Tuple<int[], int, IdPaneles>(new int[] {108},       79,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlProveedores,          new Tuple<int[], int, IdPaneles>(new int[] {109},       68,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.Voluntarios,                 new Tuple<int[], int, IdPaneles>(new int[] {110},       81,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.ControlFinanciadores,        new Tuple<int[], int, IdPaneles>(new int[] {111},       82,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasClientes)},
            {ModulosControl.TimeReport,                  new Tuple<int[], int, IdPaneles>(new int[] {6},         93,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasAtencionCliente )},
            {ModulosControl.Compras,                     new Tuple<int[], int, IdPaneles>(new int[] {8},         94, Modelo.Configuracion.Visualizacion.IdPaneles.pestañasPedidos)},
            {ModulosControl.Tratamientos,                new Tuple<int[], int, IdPaneles>(new int[] {9},         38,    Modelo.Configuracion.Visualizacion.IdPaneles.pestañasTratamientos)},
        };
        /// <summary>
        /// For each entity, Item1 is the quick-filter key and Item2 lists the subkeys.
        /// AddFiltroRapido writes one quick filter per subkey, or a single one with a null subkey
        /// when the list is empty. The empty string listed for Expediente also gives a null subkey.
        /// </summary>
        public static Dictionary<PersoEntidades, Tuple<ClaveFiltrosRapidos, List<string>>> DicEntidadesClaveFiltro = new Dictionary<PersoEntidades, Tuple<ClaveFiltrosRapidos, List<string>>>() {
            {PersoEntidades.Segcli,                new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlHistorial, new List<string>())},
            {PersoEntidades.Segexp,                new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlHistorial,  new List<string>())},
            {PersoEntidades.Expediente,            new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlExpedientes, new List<string>() {"", ClaveFiltrosRapidos.ControlExpedientes.ToDescription(), ClaveFiltrosRapidos.SeleccionarFicha.ToDescription() } )},
            {PersoEntidades.Oportunidades,         new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlOportunidades, new List<string>())},
            {PersoEntidades.AtencionCliente,       new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.AtencionCliente, new List<string>() )},
            {PersoEntidades.PrevCobros,            new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.PrevCobros, new List<string>()) },
            {PersoEntidades.Cliente,               new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.ControlClientes.ToDescription() }) },
            {PersoEntidades.Trabajador,            new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.ControlTrabajadores.ToDescription()  }) },
            {PersoEntidades.Potencial,             new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.ControlPotenciales.ToDescription()  }) },
            {PersoEntidades.Tercero,               new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.Terceros.ToDescription()   }) },
            {PersoEntidades.Paciente,              new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.ControlPacientes.ToDescription()  }) },
            {PersoEntidades.Alumno,                new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.ControlAlumnos.ToDescription()  }) },
            {PersoEntidades.Compañía,              new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.ControlCompañias.ToDescription()  }) },
            {PersoEntidades.MascotaTutor,          new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.Tutores.ToDescription()  }) },
            {PersoEntidades.Mutua,                 new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.Aseguradoras.ToDescription()  }) },
            {PersoEntidades.Proveedor,             new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.ControlProveedores.ToDescription()  }) },
            {PersoEntidades.Voluntario,            new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){  ClaveFiltrosRapidos.Voluntarios.ToDescription() }) },
            {PersoEntidades.Financiador,           new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlClientes, new List<string>(){ ClaveFiltrosRapidos.ControlFinanciadores.ToDescription() }) },
            {PersoEntidades.Pedidos,               new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.Pedidos, new List<string>() { } ) },
            {PersoEntidades.Tratamientos,          new Tuple<ClaveFiltrosRapidos, List<string>>(ClaveFiltrosRapidos.ControlTratamientos, new List<string>() { } ) },
        };

        #region Consulta PersoCampos
        /// <summary>
        /// The data-access object is taken from the factory when the service is constructed, and
        /// every database call of the instance goes through it.
        /// </summary>
        private PersoDaoSqlServer PersoDao = FactoriaDAOs.PersoDAO;

        /// <summary>
        /// Returns the DAO table as it is. Like every wrapper here, it logs the full exception text
        /// and throws a new Exception with only a message and no inner exception, so the stack
        /// trace survives only in the log.
        /// </summary>
        public DataTable ObtenerCamposFromPestana(string instancia, int[] pestanas, bool soloVisibles = true, bool procesarDatos = false, bool marcaControl = false)
        {
            try
            {
                return PersoDao.ObtenerCampos(instancia, pestanas, soloVisibles, marcaControl, procesarDatos);
            }
            catch (Exception e)
            {
                string strMensage = e.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos de perso");
            }
        }

        /*
         * Obtener los campos asociados a una entidad con perso y añadirlos a una lista para recorrerla.
         * Parámetros:
         *  - instancia => la instancia
         *  - entidad => número de entidad
         */
        public List<persoCampos> ObtenerCamposFromEntidad(string instancia, int numEmpresa, int[] entidades, bool soloVisibles = true, bool procesarDatos = false, bool marcaControl = false, int? tipoPestaña = null)
        {
            try
            {
                List<persoCampos> listado = new List<persoCampos>();

                // The tab list is filtered by visibility here, and the field rows are filtered
                // again in the loop below, so with soloVisibles a visible field on a hidden tab is
                // dropped.
                List<persoPestanas> listaP = obtenerListaPestanasPerso(instancia, numEmpresa, entidades, soloVisibles);

                // Comparing the int? against the tab's tipoPestaña keeps only tabs of the
                // requested type. When no type is given, every tab is kept.
                if (tipoPestaña != null) listaP = listaP.Where(x => x.tipoPestaña == tipoPestaña).ToList();

                // If no tab remains, an empty id array is passed to the DAO.
                DataTable campos = ObtenerCamposFromPestana(instancia, listaP.Select(x => x.id).ToArray(), soloVisibles, false, marcaControl);

                if (campos.Rows.Count > 0)
                {
                    foreach (DataRow fila in campos.Rows)
                    {
                        persoCampos campo = PersoDao.CargarPersoCamposFromDataRow(fila);

                        // si lo queremos visibles comprobamos si es columna, y si no, no lo añadimos
                        if (!soloVisibles || ((campo.visualizar != null ? (int?)campo.visualizar : null) == 1)) { listado.Add(campo); }
                    }
                }

                return listado;
            }
            catch (Exception ex)
            {
                string strMensage = ex.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos de perso");
            }
        }

        /// <summary>
        /// Sets ID_GESTOR before resolving the entities, because GetEntidades maps ID_GESTOR minus
        /// one back to a module. For example, passing 4 looks up module value 3. The field stays
        /// set afterwards for later calls on the instance.
        /// </summary>
        public List<persoCampos> ObtenerCamposFromModulo(string instancia, int numEmpresa, int idGestor, bool soloVisibles = true, bool marcaControl = false, int? tipoPestaña = null)
        {
            try
            {
                ID_GESTOR = idGestor;
                return ObtenerCamposFromEntidad(instancia, numEmpresa, GetEntidades(), soloVisibles, marcaControl: marcaControl, tipoPestaña: tipoPestaña);
            }
            catch (Exception ex)
            {
                string strMensage = ex.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos de perso");
            }
        }

        /*************** SERVICIOS PERSOCAMPOS ***************/

        public persoCampos buscarCampoPerso(string instancia, int numEmpresa, int id)
        {
            try
            {
                // numEmpresa is not passed on. The lookup is keyed by instance and field id only.
                return PersoDao.buscarCampo(instancia, id);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar etiquetasPerso");
            }
        }

        public int CrearCampo(string instancia, persoCampos campo)
        {
            try
            {
                return PersoDao.CrearCampo(instancia, campo);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al crear campo");
            }
        }

        public void ActualizarCampo(string instancia, persoCampos campo)
        {
            try
            {
                PersoDao.ActualizarCampo(instancia, campo);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar campo");
            }
        }

        public void EliminarCampo(string instancia, int idCampo)
        {
            try
            {
                PersoDao.EliminarCampo(instancia, idCampo);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar campo");
            }
        }

        public bool TieneValoresAsociados(string instancia, int numEmpresa, int idcampo)
        {
            try
            {
                return PersoDao.TieneValoresAsociados(instancia, numEmpresa, idcampo);
            }
            catch (Exception ex)
            {
                string strMensage = ex.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los valores asociados a un campo");
            }
        }

        public List<persoCampos> buscarCamposPersoContratos(string instancia)
        {
            try
            {
                List<persoCampos> lista = PersoDao.buscarCamposPersoContratos(instancia);

                // The count must match the fixed contract field list exactly. A mismatch throws
                // here, and the catch below logs it and rethrows it under the generic contract
                // message.
                if (lista.Count != persoCampos.PERSOCAMPOS_CONTRATOS.Length)
                    throw new Exception("No coincide el número de campos");

                return lista;
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error buscando los campos básicos de la pestaña contratos");
            }
        }

        #region METODOS AUXILIARES

        /// <summary>
        /// The type tests return false for a null field, so callers can pass a failed lookup
        /// without checking it first.
        /// </summary>
        public bool esCampoFecha(persoCampos campo)
        {
            return campo != null && campo.Tipo == TipoPersoCampo.Fecha;
        }

        public bool esCampoComboSimple(persoCampos campo)
        {
            return campo != null && campo.Tipo == TipoPersoCampo.Desplegable;
        }

        public bool esCampoComboMultiple(persoCampos campo)
        {
            return campo != null && campo.Tipo == TipoPersoCampo.Multiple;
        }

        /// <summary>
        /// Builds the control name from the prefix and the id, so a single combo with id 12 gives
        /// "combo12". Any other field type returns null.
        /// </summary>
        public string getNombreComboSimple(persoCampos campo)
        {
            return esCampoComboSimple(campo) ? (CABECERA_COMBO_SIMPLE + campo.id.ToString()) : null;
        }

        /// <summary>
        /// Same scheme with the comboMulti prefix, giving "comboMulti12" for a multiple-selection
        /// field with id 12.
        /// </summary>
        public string getNombreComboMultiple(persoCampos campo)
        {
            return esCampoComboMultiple(campo) ? (CABECERA_COMBO_MULTIPLE + campo.id.ToString()) : null;
        }

        /// <summary>
        /// Converts ID_GESTOR back to a module value by subtracting one. If that module has no
        /// entry in DicModuloEntidadGrupo, an empty array is returned and no tabs are found.
        /// </summary>
        private int[] GetEntidades()
        {
            if (DicModuloEntidadGrupo.ContainsKey((Modelo.Gestor.ModulosControl)(ID_GESTOR - 1)))
                return DicModuloEntidadGrupo[(Modelo.Gestor.ModulosControl)(ID_GESTOR - 1)].Item1;
            else
                return new int[0];
        }

        #endregion METODOS AUXILIARES

        #endregion Consulta PersoCampos

        #region Consulta PersoValores
        /// <summary>
        /// Concatenates the single-value rows first and the multi-value rows after them, so one
        /// field can appear once per selected option.
        /// </summary>
        public List<persoValores> ObtenerPersoValores(string instancia, int numEmpresa, long codigo)
        {
            List<persoValores> listado = new List<persoValores>();

            listado.AddRange(PersoDao.ObtenerPersoValores(instancia, numEmpresa, codigo, false)); //Monovalores
            listado.AddRange(PersoDao.ObtenerPersoValores(instancia, numEmpresa, codigo, true));  //Multivalor

            return listado;
        }

        /// <summary>
        /// Retorna list de valores para todos los dan en la lista de codigos dada
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codigos">Codigos hasta 200 después la SQL no for xml</param>
        /// <returns></returns>
        public List<persoValores> ObtenerPersoValores(string instancia, int numEmpresa, long[] codigos)
        {
            List<persoValores> listado = new List<persoValores>();

            listado.AddRange(PersoDao.ObtenerPersoValores(instancia, numEmpresa, codigos, false)); //Monovalores
            listado.AddRange(PersoDao.ObtenerPersoValores(instancia, numEmpresa, codigos, true));  //Multivalor

            return listado;
        }

        /// <summary>
        /// Returns the fields of one tab with their values for one record. Multi-value rows are
        /// merged so that each field appears once with its options joined by semicolons.
        /// </summary>
        public List<persoCampos> ObtenerPersoValores(string instancia, int numEmpresa, persoPestanas pestana, long codigo)
        {
            try
            {
                List<persoCampos> listado = PersoDao.ObtenerPersoValores(instancia, numEmpresa, pestana.id, codigo, false); //Monovalores
                List<persoCampos> listadoMul = PersoDao.ObtenerPersoValores(instancia, numEmpresa, pestana.id, codigo, true); //Multivalor

                // The placeholder has id 0, which no real field is expected to use, so the first
                // multi row always starts a new group.
                persoCampos campoAnterior = new persoCampos();

                // Assumes rows of one field come one after another. For example, rows (5,"a"),
                // (5,"b"), (7,"c") give field 5 with "a;b", appended when 7 starts, and field 7
                // appended at once because it is the last row.
                foreach (persoCampos campo in listadoMul)
                {
                    if (campo.id == campoAnterior.id)   //Es misma multivalor
                    {
                        // Appends to the object already placed in campoAnterior, which is the
                        // first row of the group. An empty or null value is appended without a
                        // separator, so "a" plus "" stays "a".
                        campoAnterior.valor += (!string.IsNullOrEmpty(campo.valor) ? ";" + campo.valor : campo.valor);
                    }
                    else //Es el del campo anterior, lo vuelca a la lista
                    {
                        if (campoAnterior.id != 0)
                        {
                            listado.Add(campoAnterior);
                        }

                        campoAnterior = campo;

                        // A group whose first row is the last row would otherwise never be
                        // flushed, because no later row comes along to trigger the append.
                        if (campoAnterior.Equals(listadoMul.Last()))
                        {
                            listado.Add(campoAnterior);
                        }
                    }
                }

                return listado;
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los valores de una pestaña personalizada");
            }
        }

        /// <summary>
        /// Only idCampo, codigo and valor of pvalor reach the DAO. esMultiple selects the
        /// multi-value store.
        /// </summary>
        public void CrearValor(string instancia, int numEmpresa, persoValores pvalor, bool esMultiple = false)
        {
            try
            {
                PersoDao.CrearValor(instancia, numEmpresa, pvalor.idCampo, pvalor.codigo, pvalor.valor, esMultiple);
            }
            catch (Exception ex)
            {
                string strException = ex.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el valor");
            }
        }

        public persoValores BuscarValor(string instancia, int numEmpresa, persoValores pvalor, bool esMultiple = false)
        {
            try
            {
                return PersoDao.BuscarValores(instancia, numEmpresa, pvalor.idCampo, pvalor.codigo, esMultiple);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el valor");
            }
        }

        /// <summary>
        /// Reconciles one single-value entry with the database in three cases. An empty new value
        /// deletes the stored row, if there is one. A missing row is created. A row that differs is
        /// updated. An equal value causes no write.
        /// </summary>
        public void ActualizarValor(string instancia, int numEmpresa, persoValores pvalor)
        {
            try
            {
                // The lookup uses the default esMultiple of false, so this method only touches
                // single values.
                persoValores valor = BuscarValor(instancia, numEmpresa, pvalor);

                if (string.IsNullOrEmpty(pvalor.valor)) //Caso 1 - valor = "", hay q eliminarlo si existe en BD
                {
                    if (valor != null)
                        EliminarValor(instancia, numEmpresa, valor);
                }
                else
                {
                    if (valor == null)
                    {
                        valor = new persoValores();

                        valor.codigo = pvalor.codigo;
                        valor.idCampo = pvalor.idCampo;
                        valor.valor = pvalor.valor;

                        // A new object is built so that only codigo, idCampo and valor are copied
                        // from the caller's entry.
                        CrearValor(instancia, numEmpresa, valor);
                    }
                    else if (valor.valor != pvalor.valor)
                    {
                        valor.valor = pvalor.valor;
                        PersoDao.ActualizarValores(instancia, numEmpresa, valor);
                    }
                }
            }
            catch (Exception e)
            {
                string strMensage = e.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el valor del campo");
            }
        }

        public void EliminarValor(string instancia, int numEmpresa, persoValores pvalor, bool esMultiple = false)
        {
            try
            {
                PersoDao.EliminarValores(instancia, numEmpresa, pvalor.idCampo, pvalor.codigo, esMultiple);
            }
            catch (Exception ex)
            {
                string strException = ex.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar valor");
            }
        }

        #endregion Consulta PersoValor

        #region Consulta PersoPestana
        /// <summary>
        /// For each tab id, returns the DAO's result for one record code, which callers can use to
        /// tell which tabs hold data.
        /// </summary>
        public List<PersoDaoSqlServer.TieneDatosPersoDTO> obtenerPestanaTieneDatos(string instancia, int numEmpresa, List<int> ids, long codigo)
        {
            try
            {
                return PersoDao.obtenerPestanaTieneDatos(instancia, numEmpresa, ids, codigo);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si las pestañas tienen datos");
            }
        }

        /// <summary>
        /// Reads the tab table for the entities and converts each row. With soloVisibles, only tabs
        /// whose visualizar is exactly 1 are kept. The default here is false, unlike the field
        /// readers.
        /// </summary>
        public List<persoPestanas> obtenerListaPestanasPerso(string instancia, int numEmpresa, int[] entidades, bool soloVisibles = false)
        {
            try
            {
                List<persoPestanas> listado = new List<persoPestanas>();

                DataTable campos = obtenerPestanasPerso(instancia, entidades);

                if (campos.Rows.Count > 0)
                {
                    foreach (DataRow fila in campos.Rows)
                    {
                        persoPestanas pestana = PersoDao.cargarPersoPestanasDesdeDataRow(fila);

                        // si lo queremos visibles comprobamos si es columna, y si no, no lo añadimos
                        if (!soloVisibles || ((pestana.visualizar != null ? (int?)pestana.visualizar : null) == 1)) { listado.Add(pestana); }
                    }
                }

                return listado;
            }
            catch (Exception ex)
            {
                string strMensage = ex.ToString();
                LogManager.RecordMessage(strMensage, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos de pestaña personalizada");
            }
        }

        public System.Data.DataTable obtenerPestanasPerso(string instancia, int[] entidades)
        {
            try
            {
                return PersoDao.obtenerListaPestanasPerso(instancia, entidades);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos de pestaña personalizada");
            }
        }

        /// <summary>
        /// Configuration section that holds column data beyond what the tab row stores: the column
        /// count under "{id}_columnas" and the titles under "{id}_{n}".
        /// </summary>
        private const string SECCION_COLUMNAS_PESTANA = "ColumnasPestana";

        /// <summary>
        /// The titles of the tab's first numColumnas columns: the first three are the tab's own
        /// columna1..columna3, the rest are kept in configuracion.
        /// </summary>
        public string[] ObtenerEtiquetasColumnasPestana(string instancia, persoPestanas pestana, int numColumnas)
        {
            // For numColumnas 5 on tab 9, positions 0 to 2 come from columna1 to columna3, and
            // positions 3 and 4 are read from keys "9_4" and "9_5". Any column count of three or
            // less never touches configuration.
            string[] etiquetas = new string[numColumnas];
            for (int i = 0; i < numColumnas; i++)
            {
                if (i == 0) etiquetas[i] = pestana.columna1;
                else if (i == 1) etiquetas[i] = pestana.columna2;
                else if (i == 2) etiquetas[i] = pestana.columna3;
                else etiquetas[i] = Factorias.Servicios.ServicioComun.obtenerConfiguracion<string>(instancia, SECCION_COLUMNAS_PESTANA, string.Format("{0}_{1}", pestana.id, i + 1));
            }
            return etiquetas;
        }

        /// <summary>
        /// Keeps the number of columns and the titles from the fourth column on; the first three
        /// go with the tab itself.
        /// </summary>
        public void GuardarEtiquetasColumnas(string instancia, persoPestanas pestana, string[] etiquetas)
        {
            // The count is saved for every array length, even three or fewer, and ObtenerPestana
            // reads it back when the tab row has 0 columns.
            Factorias.Servicios.ServicioComun.guardarConfiguracion(instancia, SECCION_COLUMNAS_PESTANA, string.Format("{0}_columnas", pestana.id), etiquetas.Length);
            // Index 3 is saved as "{id}_4", matching the i + 1 naming the reader uses, so the two
            // methods must keep the same offset.
            for (int i = 3; i < etiquetas.Length; i++)
                Factorias.Servicios.ServicioComun.guardarConfiguracion(instancia, SECCION_COLUMNAS_PESTANA, string.Format("{0}_{1}", pestana.id, i + 1), etiquetas[i]);
        }

        public persoPestanas ObtenerPestana(string instancia, int id)
        {
            try
            {
                // A stored column count of 0 means the count lives in configuration. The tab's own
                // value is kept when it is non-zero, and a null tab is returned as it is.
                persoPestanas pestana = PersoDao.buscarPestana(instancia, id);
                if (pestana != null && pestana.columnas == 0)
                    pestana.columnas = Factorias.Servicios.ServicioComun.obtenerConfiguracion<int>(instancia, SECCION_COLUMNAS_PESTANA, string.Format("{0}_columnas", pestana.id));
                return pestana;
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener pestaña");
            }
        }

        public persoPestanas ObtenerPestana(string instancia, int entidad, string etiqueta)
        {
            try
            {
                return PersoDao.buscarPestana(instancia, entidad, etiqueta);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener pestaña por entidad y etiqueta");
            }
        }

        /// <summary>
        /// Creates the tab row, then registers the tab as a visual element of the module's panel.
        /// Its element id is built by GetIDCampoFromPestaña from the tab id and the module value,
        /// and its name by GetNombrePestaña. The method returns pestana.id as it stands after the
        /// DAO call.
        /// </summary>
        public int CrearPestana(string instancia, int numEmpresa, string nombre, int entidad, ModulosControl modulo, string tipoEntidad, int tipoPestana = 0)
        {
            try
            {
                tipoCliente tTipo = tipoCliente.Todos;
                persoPestanas pestana = new persoPestanas();
                pestana.entidad = entidad;
                pestana.etiqueta = nombre;
                pestana.tipoPestaña = tipoPestana;

                PersoDao.CrearPestana(instancia, pestana);

                // Añadimos el tipo de entidad al tipo de cliente para que se filtre la pestaña en el módulo en concreto
                if (!ComprobarCategoriaModulo(modulo) && entidad >= (int)PersoEntidades.Cliente)
                    tTipo = (tipoCliente)(entidad - 100);

                // Indexing DicModuloEntidadGrupo throws for a module without an entry. The catch
                // turns that into the generic creation error, after the tab row has already been
                // created.
                FactoriaServicios.ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, (IdCampos)GetIDCampoFromPestaña(pestana.id, (int)modulo), 
                    DicModuloEntidadGrupo[modulo].Item3, true, orden: pestana.id, descripcion: GetNombrePestaña(pestana), tipobd: tTipo, tipoEntidad: tipoEntidad);

                return pestana.id;
            }
            catch (Exception ex)
            {
                string strException = ex.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al crear pestaña");
            }
        }

        public void ActualizarPestana(string instancia, persoPestanas pestana)
        {
            try
            {
                PersoDao.ActualizarPestana(instancia, pestana);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar pestaña");
            }
        }

        /// <summary>
        /// Works with ID_GESTOR set from the module, so the id offset of every field follows that
        /// module. Ids of fields whose visualizar is 1 go to the visible batch, and all others,
        /// including null, go to the hidden batch.
        /// </summary>
        [Obsolete]
        public void ActualizarColumnaVisibilidadEnBloque(string instancia, int numEmpresa, ModulosControl tipoGestor, Int32[] idPestañas)
        {
            try
            {
                List<int> visibles = new List<int>();
                List<int> noVisibles = new List<int>();
                ID_GESTOR = (int)tipoGestor + 1;

                DataTable campos = ObtenerCamposFromPestana(instancia, idPestañas, false);

                if (campos.Rows.Count > 0)
                {
                    foreach (DataRow fila in campos.Rows)
                    {
                        persoCampos campo = PersoDao.CargarPersoCamposFromDataRow(fila);

                        if ((campo.visualizar != null ? (int?)campo.visualizar : null) == 1)
                            visibles.Add(GetIDBasePerso() + Convert.ToInt32(fila["id"]));
                        else
                            noVisibles.Add(GetIDBasePerso() + Convert.ToInt32(fila["id"]));
                    }
                }

                // Each batch is sent only when it is non-empty, so a tab list with no fields makes
                // no call.
                if (visibles.Count > 0)
                    FactoriaServicios.ServicioGestorConsultas.VisibilidadGestorColumna(instancia, visibles.ToArray(), true);
                if (noVisibles.Count > 0)
                    FactoriaServicios.ServicioGestorConsultas.VisibilidadGestorColumna(instancia, noVisibles.ToArray(), false);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar pestañas en bloque");
            }
        }

        /// <summary>
        /// Rebuilds the element id with the same formula as CrearPestana, so modulo must be the
        /// plain module value, not ID_GESTOR. The visual element is removed before the tab row.
        /// </summary>
        public void EliminarPestana(string instancia, int numEmpresa, int idPest, int modulo)
        {
            try
            {
                FactoriaServicios.ServicioVisualizacion.eliminarVisualizacion(instancia, numEmpresa, GetIDCampoFromPestaña(idPest, modulo));
                PersoDao.EliminarPestana(instancia, idPest);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar pestaña");
            }
        }

        public bool TieneCamposAsociados(string instancia, int idpestana)
        {
            try
            {
                // A null table and a table with no rows both count as having no fields.
                DataTable campos = PersoDao.ObtenerPersoCampos(instancia, idpestana, false, false);

                return campos != null && campos.Rows.Count > 0;
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al leer los campos asociados a una pestaña");
            }
        }

        #endregion Consulta PersoPestana

        #region Consulta SQL

        /// <summary>
        /// PESTANA and PESTANAFECHACLAVE are aliases with the same values as General and
        /// FechasClaves, so a switch cannot list both names of a pair.
        /// </summary>
        public enum TipoPestañaPerso
        {
            General = 0,
            FechasClaves = 1,
            TitularCorrespondencia = 2,
            Tratamientos = 3,
            Contratos = 4,
            PESTANATIPO = 5,
            SINESTADO = 6,
            SINTIPO = 7,
            PESTANA = General,
            PESTANAFECHACLAVE = FechasClaves,
        }

        /// <summary>
        /// Rebuilds the column, filter and quick-filter setup of one module from its fields and
        /// writes the result through CrearFicheroScript. ID_GESTOR and ID_GRUPO must be set first,
        /// because every id offset and query builder below reads them.
        /// </summary>
        public void GenerarPersoCamposSQL(string instancia, int numEmpresa, Modelo.Gestor.ModulosControl tipoGestor, PersoEntidades entidad, TipoPestañaPerso tipoPest = TipoPestañaPerso.General)
        {
            try
            {
                // Makes sure the Scripts folder exists under the scripts root before the script
                // file is written.
                string ruta = System.IO.Path.Combine(Modelo.Gestor.GestorContextoSinCache.GetDirectorioRaizScripts(), "Scripts");
                if (!Directory.Exists(ruta))
                    Directory.CreateDirectory(ruta);

                ID_GESTOR = (int)tipoGestor + 1;
                // Throws KeyNotFoundException for a module with no entry in DicModuloEntidadGrupo.
                // The catch reports it as the SQL file error.
                ID_GRUPO = DicModuloEntidadGrupo[tipoGestor].Item2;

                List<int> delete = new List<int>();
                filtrosRapidos = new List<string>();

                query = string.Empty;

                // Reads every field of the module, visible or not, with the control mark, so
                // hidden or unmarked fields can be routed to the delete list.
                foreach (persoCampos fila in ObtenerCamposFromModulo(instancia, numEmpresa, ID_GESTOR, false, true))
                {
                    // A field with no control mark, or with visualizar equal to 0, is scheduled
                    // for removal. A null visualizar with a mark is kept and registered.
                    if (fila.marcaControl == null || (fila.visualizar != null && fila.visualizar == 0))
                        delete.Add(fila.id);
                    else
                    {
                        // AddColumna runs first because it doubles the quotes in the field's
                        // label, and the filter and quick-filter statements reuse that escaped
                        // label.
                        AddColumna(instancia, numEmpresa, fila, tipoPest);
                        AddFiltro(fila, tipoPest);
                        AddFiltroRapido(fila, entidad, tipoPest);
                    }
                }
                // Función para borrar campos visibles a false
                query += Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryEliminarCampoDinamico(Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, ID_GESTOR, delete, eliminarFiltros: true, eliminarFiltrosRapidos: false, eliminarIndicador: false);

                Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.CrearFicheroScript(
                    Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, ID_GESTOR, query);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al generar el fichero SQL PersoCampos");
            }
        }

        /// <summary>
        /// Builds a subquery that gives, for the tab of the age field, the difference from the most
        /// recent past date among the tab's marked fields. It takes the MIN over a UNION ALL of one
        /// DATEDIFF per date field, counting only dates not after today.
        /// </summary>
        private string ConstruirConsultaUltimaFecha(string instancia, int numEmpresa, string formato, string otroValor, string etiqueta, bool esMinuendo, ref string ids)
        {
            // etiqueta is the age column id, field id plus module offset, so subtracting the
            // offset gives the field id. For example, 300015 minus an offset of 300000 gives field
            // 15.
            int idContador = Convert.ToInt32(etiqueta) - GetIDBasePerso();
            persoCampos campoKey = FactoriaServicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, idContador);
            int idPestana = campoKey.idPestana;

            string partesql = "";
            // The other side of the difference is either today or another custom field column,
            // named by its offset id in brackets.
            string parte2 = otroValor == "Hoy" ? "GETDATE()" : "[" + Convert.ToString(GetIDBasePerso() + Convert.ToInt32(otroValor)) + "]";

            // Only the tab's visible fields with columna equal to 0 are considered.
            // DataTable.Select filters the rows on that column.
            DataRow[] personalizados = FactoriaServicios.ServicioPerso.ObtenerCamposFromPestana(instancia, new int[] { idPestana }, true).Select("columna = 0");

            if (personalizados.Length != 0)
            {
                // When the last date is on the left side, each DATEDIFF gives other minus date.
                // Negating the MIN turns it into date minus other, which matches the
                // right-minus-left order of the main DATEDIFF.
                string Minuendo = esMinuendo ? "-" : "";
                partesql = $"(SELECT {Minuendo}MIN(n) FROM( ";
                bool hayFechas = false;

                for (int i = 0; i < personalizados.Length; i++)
                {
                    if (!(personalizados[i]["marcaControl"] is DBNull))
                    {
                        int idCampo = GetIDBasePerso() + Convert.ToInt32(personalizados[i]["id"]);

                        if (hayFechas)
                            partesql += "union all ";
                        partesql += $"SELECT case when [{idCampo}] <= GETDATE() then DATEDIFF({formato}, [{idCampo}], {parte2}) else null end AS n ";
                        hayFechas = true;
                    }
                }

                // If none of the tab's fields carries a control mark, the column becomes a
                // constant 0 and no subquery is emitted.
                if (!hayFechas)
                    return "0 as [" + etiqueta + "]";

                // Appends the todasfechasclave token to the id list given to the column builder,
                // next to the ids of the date fields used.
                ids = ids + ",[todasfechasclave]";
                partesql += $" ) T) as [{etiqueta}] ";
            }

            return partesql;
        }

        /// <summary>
        /// info has the form "unit|left|right|x". For example, "Meses|Hoy|12|x" gives
        /// DATEDIFF(month, [offset+12], GETDATE()) as [etiqueta], the left side minus the right
        /// side in months. Any other part count returns an empty string.
        /// </summary>
        private string ConstruirParteSqlEdad(string instancia, int numEmpresa, string info, string etiqueta, ref string ids)
        {
            string partesql = "";
            string formato = "day";

            string[] parts = info.Split('|');
            if (parts.Length == 4)
            {
                //Tipo de columna
                string parte1 = "", parte2 = "";

                // An unknown unit falls back to day, the same as "Días".
                switch (parts[0])
                {
                    case "Días":
                        formato = "day";
                        break;

                    case "Meses":
                        formato = "month";
                        break;

                    case "Años":
                        formato = "year";
                        break;

                    default:
                        formato = "day";
                        break;
                }

                //Parte izquierda
                if (parts[1] == "Hoy")
                {
                    parte1 = "GETDATE()";
                }
                else if (parts[1] == "Última fecha")
                {
                    // The last-date case returns the whole expression at once, so the right side
                    // is never examined. parts[2] becomes the other side, with negation.
                    return ConstruirConsultaUltimaFecha(instancia, numEmpresa, formato, parts[2], etiqueta, true, ref ids);
                }
                else if (CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(parts[1]))
                {
                    //Es de la oportunidad
                    parte1 = "oporcli." + parts[1];
                }
                else
                {
                    // Any other text is taken as a custom field id, and a non-numeric one throws
                    // in Convert.ToInt32. An unknown or unmarked field turns the column into a
                    // constant 0.
                    persoCampos campo = FactoriaServicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, Convert.ToInt32(parts[1]));
                    if (campo != null && campo.marcaControl != null)
                    {
                        string id = Convert.ToString(GetIDBasePerso() + Convert.ToInt32(parts[1]));
                        parte1 = "[" + id + "]";
                        // Each field used is appended to ids, which starts as the column's own id
                        // and lists the columns the expression depends on.
                        ids = ids + "," + id;
                    }
                    else
                    {
                        return "0 as [" + etiqueta + "]";
                    }
                }

                //Parte derecha
                if (parts[2] == "Hoy")
                {
                    parte2 = "GETDATE()";
                }
                else if (parts[2] == "Última fecha")
                {
                    return ConstruirConsultaUltimaFecha(instancia, numEmpresa, formato, parts[1], etiqueta, false, ref ids);
                }
                else if (CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(parts[2]))
                {
                    //Es de la oportunidad
                    parte2 = "oporcli." + parts[2];
                }
                else
                {
                    persoCampos campo = FactoriaServicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, Convert.ToInt32(parts[2]));
                    if (campo != null && campo.marcaControl != null)
                    {
                        string id = Convert.ToString(GetIDBasePerso() + Convert.ToInt32(parts[2]));
                        parte2 = "[" + id + "]";
                        ids = ids + "," + id;
                    }
                    else
                    {
                        return "0 as [" + etiqueta + "]";
                    }
                }

                // DATEDIFF counts from its second argument to its third, so passing parte2 before
                // parte1 gives left minus right.
                partesql = string.Format("DATEDIFF({0}, {1}, {2}) as {3}", formato, parte2, parte1, "[" + etiqueta + "]");
            }

            return partesql;
        }

        /// <summary>
        /// Registers one field as a grid column of the current module. Its column id is the module
        /// offset plus the field id, and its type is Fecha for date fields and Texto for all
        /// others. Age fields in key-date tabs also get a computed SQL expression.
        /// </summary>
        private void AddColumna(string instancia, int numEmpresa, persoCampos campo, TipoPestañaPerso tipoPest = TipoPestañaPerso.General)
        {
            string ID = (GetIDBasePerso() + campo.id).ToString();
            string tipo = campo.tipoCampo == (int)TipoPersoCampo.Fecha ? "6" : "0";   //Fecha : String
            TipoColumna tTipo = campo.tipoCampo == (int)TipoPersoCampo.Fecha ? TipoColumna.Fecha : TipoColumna.Texto;

            string partesql = "";
            string sqlSelectCondicional = ID;
            // The label is modified in place on the field object, so the filter and quick-filter
            // statements built next from the same object see the escaped text.
            if (campo.etiqueta.Contains("'")) campo.etiqueta = campo.etiqueta.Replace("'", "''");

            // Age expressions are only built for key-date tabs. Elsewhere partesql stays empty and
            // the column lists only its own id.
            if (tipoPest == TipoPestañaPerso.FechasClaves && esCampoEdad(campo))
            {
                partesql = ConstruirParteSqlEdad(instancia, numEmpresa, campo.info, ID, ref sqlSelectCondicional);
            }

            query += Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryColumnaCampoDinamico(Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, ID_GESTOR, ID_GRUPO, campo.etiqueta, tTipo, campo.id, sqlSelectCondicional, partesql, null);
        }

        /// <summary>
        /// Registers the field as a filter. Date fields get a date-only filter where usaCheckAnd
        /// holds, and every other case uses a text filter.
        /// </summary>
        private void AddFiltro(persoCampos campo, TipoPestañaPerso tipoPest = TipoPestañaPerso.General)
        {
            string ID = (GetIDBasePerso() + campo.id).ToString();
            ModulosControl modulo = (ModulosControl)(ID_GESTOR - 1);
            // usaCheckAnd is false for client submodules and Expedientes, so their date fields are
            // filtered as text. The WelleToCRM setting turns it back on for Potenciales.
            bool usaCheckAnd = !modulo.EsSubmoduloClientes() && modulo != ModulosControl.ControlExpedientes;
            if (Configuracion.ObtenerConfiguracion.WelleToCRM && modulo == ModulosControl.ControlPotenciales)
                usaCheckAnd = true;

            TipoFiltro tipoFiltro = campo.tipoCampo == (int)TipoPersoCampo.Fecha && usaCheckAnd ? TipoFiltro.FechaSinTiempo : TipoFiltro.Texto;   //Fecha : String

            query += Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryFiltroCampoDinamico(Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, ID_GESTOR, ID_GRUPO, campo.etiqueta, campo.id, tipoFiltro, tipoPest);
        }

        /// <summary>
        /// Writes an insert-or-update quick filter for the field, keyed by field id, filter key and
        /// subkey. Date fields get no statement and are only recorded in filtrosRapidos.
        /// </summary>
        private void AddFiltroRapido(persoCampos campo, PersoEntidades entidad, TipoPestañaPerso tipoPest = TipoPestañaPerso.General)
        {
            string idCampo = (GetIDBasePerso() + campo.id).ToString();
            string claveFiltro = DicEntidadesClaveFiltro[entidad].Item1.ToDescription();
            // This local query is the WHERE condition and shadows the field of the same name, so
            // the script text is appended through this.query.
            string query = $" campo = '{idCampo}' AND claveFiltro = '{claveFiltro}' ";
            string querysub = " AND subclave is null";
            string subClave = null;

            int valor;
            TipoPersoCampo tTipoPersoCampo = (TipoPersoCampo)campo.tipoCampo;
            // The filter type number sent to the table is 7 for multiple-selection fields, 4 for
            // both combo kinds and 0 for the rest.
            switch (tTipoPersoCampo)
            {
                case TipoPersoCampo.Fecha:
                    filtrosRapidos.Add(idCampo);
                    return;
                case TipoPersoCampo.Multiple:
                    valor = 7;
                    break;
                case TipoPersoCampo.Desplegable:
                case TipoPersoCampo.DesplegableSoloLectura:
                    valor = 4;
                    break;
                default:
                    valor = 0;
                    break;
            }

            bool fueSubclave = false;
            // One statement per subkey. For an expediente field this gives three statements: one
            // with a null subkey from the empty entry, and two with the listed subkeys.
            foreach (string fila in DicEntidadesClaveFiltro[entidad].Item2)
            {
                subClave = fila;
                querysub = $" AND subclave {(string.IsNullOrEmpty(subClave) ? "is null" : $"= '{subClave}'")} ";
                this.query += ConsultaFiltroRapido(idCampo, campo, claveFiltro, subClave, query + querysub, valor, tipoPest);
                fueSubclave = true;
            }
            // Entities with an empty subkey list get one statement whose condition requires a null
            // subkey.
            if (!fueSubclave)
                this.query += ConsultaFiltroRapido(idCampo, campo, claveFiltro, subClave, query + querysub, valor, tipoPest);
        }

        /// <summary>
        /// Returns an IF block that inserts the quick filter when no row matches the condition and
        /// otherwise updates its name and type. The order is 20 plus the field id, so field 5 gets
        /// '25'. Key-date and treatment tabs insert it hidden.
        /// </summary>
        private string ConsultaFiltroRapido(string ID, persoCampos campo, string claveFiltro, string subClave, string filtros, int filtroEtipo, TipoPestañaPerso tipoPest = TipoPestañaPerso.General)
        {
            string Visible = tipoPest == TipoPestañaPerso.FechasClaves || tipoPest == TipoPestañaPerso.Tratamientos ? "0" : "1";
            return $@"
				if (select count (*) from GestorFiltrosRapidos where {filtros}) = 0
					BEGIN
					INSERT INTO  GestorFiltrosRapidos (claveFiltro, nombre, campo, orden, etiquetasini, tipofiltro, Visible {(!string.IsNullOrEmpty(subClave) ? ", subClave" : "")})
					values('{claveFiltro}', '{campo.etiqueta}', '{ID}', '{(20 + campo.id).ToString()}', 0, {filtroEtipo}, {Visible} {(!string.IsNullOrEmpty(subClave) ? string.Format(",'{0}'", subClave) : "")})
					END 
				else
					BEGIN
						UPDATE GestorFiltrosRapidos SET nombre = '{campo.etiqueta}', tipofiltro = {filtroEtipo} where {filtros}
					END " + Environment.NewLine;
        }

        private void EscribirDeletes()
        {
            if (columnas.Count > 0)
                query += $"DELETE FROM gestorcolumna WHERE idcolumna in ('{String.Join("','", columnas.ToArray())}'); " + Environment.NewLine;

            if (filtrosRapidos.Count > 0)
                query += $"DELETE FROM GestorFiltrosRapidos WHERE campo in ('{String.Join("','", filtrosRapidos.ToArray())}'); " + Environment.NewLine;

            if (filtros.Count > 0)
                query += $"DELETE FROM filtro WHERE idfiltro in ('{String.Join("','", filtros.ToArray())}'); " + Environment.NewLine;

            if (grupoFiltros.Count > 0)
                query += $"DELETE FROM grupofiltro WHERE idfiltro in ('{String.Join("','", grupoFiltros.ToArray())}'); " + Environment.NewLine;
        }

        private void CrearFichero(string ruta)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            fs = new FileStream(ruta, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fs, System.Text.Encoding.Default);

            try
            {
                sw.Write(query);
            }
            catch (Exception) { }
            finally
            {
                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// The offset depends on ID_GESTOR, so it gives a different value per module, and every id
        /// built with it is only meaningful for the module that was current at that time.
        /// </summary>
        private int GetIDBasePerso()
        {
            return Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.GetIdBaseCampoDinamico(Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, ID_GESTOR);
        }

        #endregion Consulta SQL

        public void MarcarCampo(string instancia, int idCampo, int? marca = null)
        {
            try
            {
                PersoDao.MarcarCampo(instancia, idCampo, marca);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar pestaña");
            }
        }

        public void ActualizarOrden(string instancia, int idCampo, int orden)
        {
            try
            {
                PersoDao.ActualizarOrden(instancia, idCampo, orden);
            }
            catch (Exception e)
            {
                string strException = e.ToString();
                LogManager.RecordMessage(strException, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el orden del PersoCampo");
            }
        }

        // ================================================================================================
        #region Campos
        public string IncluirConsultaPerso(string instancia, int numEmpresa, string baseQuery, int entidad, List<persoCampos> campos = null, string aliasActuacion = null)
        {
            if (string.IsNullOrEmpty(baseQuery)) return baseQuery;
            bool contratos = true;
            string query = null;
            string camposP = null;
            string parteP = null;
            string campoJoinP = "codigoPerso";
            string camposPerfil = ", perso.* ";
            string camposPerfilNulls = ", null as codigoPerso ";
            string joinQuery = string.Empty;

            if (campos == null)
            {
                // With no fields given, entity -1 returns an empty string rather than the base
                // query.
                if (entidad == -1) return string.Empty; // EntidadBD no se rellena desde la consulta, evitar capturar y pedir campos equvocados
                contratos = false;
                campos = ObtenerCamposFromEntidad(instancia, numEmpresa, new int[] { entidad });
            }

            if (campos != null && campos.Count > 0)
            {
                if (baseQuery.Contains(MARCA_JOIN_PERSO))   //Si no tiene el join de perso no se genera la query para ganar velocidad
                {
                    // RemoveRange works on the list passed in, so a caller's own list is shortened
                    // to the first 400 fields.
                    if (campos.Count > MAX_CAMPOS_PERSO)
                        //Se recorta porque la consulta al ser tan grande lleva a una saturación del servidor
                        campos.RemoveRange(MAX_CAMPOS_PERSO, campos.Count - MAX_CAMPOS_PERSO);

                    // ConsultaBase fills parteP with the pivot column list, extends campoJoinP
                    // from "codigoPerso" into the full select list, and extends camposPerfilNulls
                    // with one null column per field.
                    camposP = ConsultaBase(instancia, campos, contratos, ref parteP, ref campoJoinP, ref camposPerfilNulls);

                    if (!Cadenas.strVacio(camposP))
                    {
                        // Replaces the {0} left in the inner query with the company number, which
                        // completes the database name of each value table.
                        camposP = string.Format(camposP, numEmpresa);
                        if (modoConsultaPerfil == EEstiloConsultaPerfil.Pivot)
                        //Split entre registros de perfil, tipo SELECT * FROM camposPerso pivot (MIN(valor) FOR campo IN ([minutos],[temperatura]))
                        {
                            // The pivot turns rows of (codigoPerso, campo, valor) into one row per
                            // record with one column per field id, taking MIN when a field has
                            // several rows. The company number is appended to the alias pivote.
                            query = "select {0} from " + Environment.NewLine +
                                    "({1}) as tabla " + Environment.NewLine +
                                    "pivot (min([valor]) for [campo] in ({2})) as pivote{3}";

                            query = string.Format(query, campoJoinP, camposP, parteP, numEmpresa);
                        }
                        else
                        //Mediante MIN(CASE WHEN tabla.campo = [ID005023] THEN tabla.valor END) as [ID005023] agrupado por codigo sin MAX por si tiene varios campos iguales
                        //En resultado donde no haya nada se pondrá nulo y al importar perfiles se omitirán las notas vacías. También omite datetime inválidos
                        {
                            // The non-pivot form groups by codigoPerso and uses the MIN(CASE ...)
                            // expressions built by ConsultaBase, one per field.
                            query = "select {0} from " + Environment.NewLine +
                                    "({1}) as tabla GROUP BY codigoPerso ";

                            query = string.Format(query, campoJoinP, camposP);
                        }
                    }
                }
            }

            // The join key comes from GetCampoJoinPerso for this entity. For example, an
            // expediente joins on inumexp * 10000 + iyear, so expediente 57 of iyear 8 matches
            // codigoPerso 570008.
            if (!Cadenas.strVacio(query))
                joinQuery = $"left join ({query}) {Environment.NewLine} as perso on {GetCampoJoinPerso(new int[] { entidad }, aliasActuacion)} = codigoPerso";
            else
                camposPerfil = camposPerfilNulls; //Si no hay consulta de perso los campos porque la empresa no gestiona esa posibilidad

            baseQuery = baseQuery.Replace(MARCA_CAMPOS_PERSO, camposPerfil);
            baseQuery = baseQuery.Replace(MARCA_JOIN_PERSO, joinQuery);

            return baseQuery;
        }

        /// <summary>
        /// Age fields are recognized by their info prefix, a unit followed by a bar. They store no
        /// value and are computed by ConstruirParteSqlEdad.
        /// </summary>
        private bool esCampoEdad(persoCampos campo)
        {
            if (!string.IsNullOrEmpty(campo.info) && (
                  campo.info.StartsWith("Días|")
               || campo.info.StartsWith("Meses|")
               || campo.info.StartsWith("Años|")))
                return true;
            return false;
        }

        /// <summary>
        /// Builds the inner query that lists (codigoPerso, campo, valor) for the single-value
        /// fields, and a UNION ALL of the multi-value fields. Each field id is shifted by the
        /// module offset only when esModuloControl is true. The same loop fills the pivot list, the
        /// select list and the null list.
        /// </summary>
        private string ConsultaBase(string instancia, List<persoCampos> campos, bool esModuloControl, ref string partePivot, ref string parteCampos, ref string parteCamposNulls)
        {
            int baseCampo = esModuloControl ? GetIDBasePerso() : 0;

            string query = null;
            string idsCampos = null;
            string idsCamposMulti = null;

            // The $ interpolation only fills in the offset. {0} and {1} are kept as literal
            // placeholders for the company number and the id list. Only non-null values are read.
            string queryMono = $@"select codigo as codigoPerso, {baseCampo} + idcampo as campo, valor " + Environment.NewLine +
                                "from [" + instancia + "advAboUsu{0}].dbo.PersoValores " + Environment.NewLine +
                                  "where valor is not null and idcampo in ({1})";
            // One row per record and field. The selected options are joined with ", " through FOR
            // XML PATH, and SUBSTRING from position 2 drops the first character of the joined text
            // and keeps up to 8000 characters.
            string queryMulti = $@"select DISTINCT codigo as codigoPerso, {baseCampo} + idcampo as campo, " + Environment.NewLine +
                                 "substring((select ', ' + valor from [" + instancia + "advAboUsu{0}].dbo.PersoValoresMul B where B.codigo = A.codigo and B.idcampo = A.idcampo for XML Path, TYPE).value(N'.[1]', N'nvarchar(max)'),2,8000) as valor " + Environment.NewLine +
                                  "from [" + instancia + "advAboUsu{0}].dbo.PersoValoresMul A " + Environment.NewLine +
                                  "where idcampo in ({1})";

            foreach (persoCampos campo in campos)
            {
                // Age fields are left out of every list, so they are neither read nor given a
                // column here.
                if (esCampoEdad(campo)) continue;

                string idCampo = Convert.ToString(campo.id);
                string idCampoConBase = Convert.ToString(baseCampo + campo.id);

                if (!esCampoComboMultiple(campo))
                    idsCampos = idsCampos.actualizarParteIn(idCampo);
                else
                    idsCamposMulti = idsCamposMulti.actualizarParteIn(idCampo);

                partePivot = partePivot.actualizarParteIn(idCampoConBase, '[', ']');

                if (modoConsultaPerfil == EEstiloConsultaPerfil.Case)
                {
                    string consulta = $@"MIN(CASE WHEN tabla.campo = {idCampoConBase} THEN tabla.valor END)";
                    // Stored date text is converted with style 103 only when ISDATE accepts it, so
                    // invalid dates come out as null instead of failing the whole query.
                    if (esCampoFecha(campo))
                        consulta = $@" ( CASE WHEN ISDATE({consulta}) = 1 THEN CONVERT(datetime, {consulta}, 103) ELSE null END )";

                    parteCampos = parteCampos.actualizarParteIn($"{consulta} AS [{idCampoConBase}]");
                }
                else
                {
                    if (esCampoFecha(campo))
                        parteCampos = parteCampos.actualizarParteIn($@"( CASE WHEN ISDATE([{idCampoConBase}]) = 1 THEN CONVERT(datetime, [{idCampoConBase}], 103) ELSE null END ) as [{idCampoConBase}]", ' ', ' ');
                    else
                        parteCampos = parteCampos.actualizarParteIn(idCampoConBase, '[', ']');
                }
                parteCamposNulls += $", null as [{idCampoConBase}]";
            }
            if (!Cadenas.strVacio(idsCampos))
            {
                // Passing "{0}" as the first argument keeps that placeholder for the company
                // number, which IncluirConsultaPerso formats in later.
                query = string.Format(queryMono, "{0}", idsCampos);
            }
            if (!Cadenas.strVacio(idsCamposMulti))
            {
                // If only one kind of field is present, the result is just that part. With no
                // fields, the query stays null.
                if (!Cadenas.strVacio(query)) query += Environment.NewLine + " UNION ALL " + Environment.NewLine;
                query += string.Format(queryMulti, "{0}", idsCamposMulti);
            }

            return query;
        }

        /// <summary>
        /// A single positive entity picks the key column by entity. Otherwise the module taken from
        /// ID_GESTOR minus one decides. Either way, any unlisted case joins on C.icodcli, the
        /// client code.
        /// </summary>
        private string GetCampoJoinPerso(int[] entidad = null, string aliasActuacion = null)
        {
            if (entidad.Count() == 1 && entidad[0] > 0)
            {
                switch ((PersoEntidades)entidad[0])
                {
                    case PersoEntidades.Segcli:
                        return string.IsNullOrEmpty(aliasActuacion) ? @"segcli.id" : $@"{aliasActuacion}.id";
                    case PersoEntidades.Segexp:
                        return string.IsNullOrEmpty(aliasActuacion) ? @"segexp.id" : $@"{aliasActuacion}.id";
                    case PersoEntidades.Expediente:
                        return @"(e.inumexp * cast(10000 as bigint) + e.iyear)";
                    case PersoEntidades.Oportunidades:
                    case PersoEntidades.AtencionCliente:
                        return @"oporcli.icodopor";
                    case PersoEntidades.Pedidos:
                        return @"o.icodopor";
                    case PersoEntidades.Tratamientos:
                        return @"segodont.id";
                    default:
                        return @"C.icodcli";
                }
            }

            switch ((ModulosControl)(ID_GESTOR - 1))
            {
                case ModulosControl.Historial:
                    return @"act.id";
                case ModulosControl.ControlExpedientes:
                    return "(e.inumexp * cast(10000 as bigint) + e.iyear)";
                case ModulosControl.Oportunidades:
                case ModulosControl.AtencionCliente:
                    return "oporcli.icodopor";
                case ModulosControl.Compras:
                    return "o.icodopor";
                case ModulosControl.Tratamientos:
                    return "segodont.id";
                default:
                    return @"C.icodcli";
            }
        }

        /// <summary>
        /// Takes the module value plus one, the same convention as ID_GESTOR.
        /// </summary>
        public static bool esGestorConPerso(int idgestor)
        {
            return esGestorConPerso((ModulosControl)(idgestor - 1));
        }

        public static bool esGestorConPerso(Modelo.Gestor.ModulosControl modulo)
        {
            // Historial only counts when VerPerfilControlHistorial is set. The other listed
            // modules and every client submodule always count.
            if (modulo == ModulosControl.Historial && !GestorContextoSinCache.VerPerfilControlHistorial) return false;
            return new List<ModulosControl> { ModulosControl.Oportunidades, ModulosControl.Historial, ModulosControl.ControlExpedientes,
                    ModulosControl.AtencionCliente, ModulosControl.Compras, ModulosControl.Tratamientos }.Contains(modulo) || modulo.EsSubmoduloClientes();
        }

        /// <summary>
        /// A failed TryParse leaves valorCampo at 0, so any non-numeric text yields 0.
        /// </summary>
        private static int StringToNumber(string campo)
        {
            int valorCampo;
            if (int.TryParse(campo, out valorCampo)) return valorCampo;
            return valorCampo;
        }

        /// <summary>
        /// Numeric names other than 0 are wrapped in brackets, so "100005" becomes "[100005]". Text
        /// that already starts with a bracket, and non-numeric names, are returned unchanged.
        /// </summary>
        public static string FormatearCampoSQL(string campo)
        {
            if (!campo.StartsWith("[") && StringToNumber(campo) != 0)
                campo = string.Format("[{0}]", campo);
            return campo;
        }

        public static bool EsPestanaPerso(string name)
        {
            return name.Contains(TAB_PERSO);
        }

        //Si es un campo de la query de perso
        public static bool EsCampoPerso(string campo)
        {
            // Only numeric names above 100000 count, so "100005" is a custom field and "nombre" is
            // not, since it parses as 0.
            return ID_BASE_PIVOT < StringToNumber(campo);
        }

        public static bool ExistePestaña(string instancia, int id)
        {
            return id != -1 && FactoriaServicios.ServicioPerso.ObtenerPestana(instancia, id) != null;
        }

        public static Modelo.Gestor.ModulosControl GetModuloTipoBD(tipoCliente? tipo)
        {
            switch (tipo)
            {
                case tipoCliente.Trabajador: return ModulosControl.ControlTrabajadores;
                case tipoCliente.Potencial: return ModulosControl.ControlPotenciales;
                case tipoCliente.Tercero: return ModulosControl.Terceros;
                case tipoCliente.Paciente: return ModulosControl.ControlPacientes;
                case tipoCliente.Alumno: return ModulosControl.ControlAlumnos;
                case tipoCliente.MascotaTutor: return ModulosControl.Tutores;
                case tipoCliente.Mutua: return ModulosControl.Mutuas;
                case tipoCliente.Proveedor: return ModulosControl.ControlProveedores;
                case tipoCliente.Voluntario: return ModulosControl.Voluntarios;
                case tipoCliente.Financiador: return ModulosControl.ControlFinanciadores;
                case tipoCliente.Compañía: return ModulosControl.Compañias;
                default: return ModulosControl.ControlClientes;
            }
        }

        /// <summary>
        /// Returns the module value plus one of the first entry whose key matches and whose subkeys
        /// include the given subkey. With no subkey, any entry with the key matches. If no module
        /// lists the entity, the default pair gives 0, so the result is 1.
        /// </summary>
        public static int? GetModuloFromFiltroRapido(string clave, string subclave)
        {
            foreach (var fila in DicEntidadesClaveFiltro)
            {
                bool existeSubclave = !string.IsNullOrEmpty(subclave) ? fila.Value.Item2.Contains(subclave) : true;
                bool existeClave = fila.Value.Item1.ToDescription() == clave;
                if (existeClave && existeSubclave)
                {
                    int i = 1;
                    var entidad = DicModuloEntidadGrupo.FirstOrDefault(x => x.Value.Item1.Contains((int)fila.Key));
                    return (int)entidad.Key + i;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entity of the module, or -1 when the module has no entry.
        /// </summary>
        public static int GetEntidadTipoBD(Modelo.Gestor.ModulosControl m)
        {
            if (DicModuloEntidadGrupo.ContainsKey(m))
                return DicModuloEntidadGrupo[m].Item1[0];
            return -1;
        }

        public static int GetEntidadTipoBD(tipoCliente? tipo)
        {
            return GetEntidadTipoBD(GetModuloTipoBD(tipo));
        }

        /// <summary>
        /// These three modules are the ones CrearPestana does not tie to a client type.
        /// </summary>
        public static bool ComprobarCategoriaModulo(Modelo.Gestor.ModulosControl modulo)
        {
            return new List<Modelo.Gestor.ModulosControl>() {  ModulosControl.Historial,  ModulosControl.ControlExpedientes  , ModulosControl.Oportunidades }.Contains(modulo);
        }

        /// <summary>
        /// Builds the prefix, the entity name and the id, so a Cliente tab with id 42 is named
        /// "pgTabPerso" + "Cliente" + "42". GetIDPesFromNombrePestaña reverses it.
        /// </summary>
        public static string GetNombrePestaña(persoPestanas pestaña)
        {
            return TAB_PERSO + ((PersoEntidades)pestaña.entidad).ToString() + pestaña.id;
        }

        public static int GetIDCampoFromPestaña(int idPes, int modulo)
        {
            // For module 3 and tab 12, the result is 1000000000 + 300000 + 12 = 1000300012.
            // GetIDPesFromIDCampo subtracts the same parts to get back 12.
            return 1000000000 + modulo * ID_BASE_PIVOT + idPes; //Los campos q empiezan por 1000 son pestañas
        }

        public static int GetIDCampoFromCampo(string campo, int modulo)
        {
            int ID = StringToNumber(campo);
            // Removes the module stride: "300017" with module 3 gives 17. The -1 result only comes
            // from the text "-1" itself.
            if (ID != -1) return ID - (modulo * ID_BASE_PIVOT);
            return -1;
        }

        public static int GetIDPesFromIDCampo(int campo, int modulo)
        {
            return campo - 1000000000 - modulo * ID_BASE_PIVOT;
        }

        public static int GetIDPesFromNombrePestaña(string tagConID, PersoEntidades entidad)
        {
            string test = (TAB_PERSO + entidad.ToString());
            int tid;
            // Removes the prefix and entity name and parses what is left. "pgTabPersoCliente42"
            // with Cliente gives 42, and any leftover that is not a number gives -1.
            return int.TryParse(tagConID.Replace(test, ""), out tid) ? tid : -1;
        }
        #endregion

        #region PersoCampoActuaci
        public void crearPersocampoactuaci(string instancia, PersoCampoActuaci PersoCampoActuaci)
        {
            try
            {
                FactoriaDAOs.PersoCampoActuaciDaoSqlServer.crearPersocampoactuaci(instancia, PersoCampoActuaci);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al crear PersoCampoActuaci");
            }
        }

        public void actualizarPersocampoactuaci(string instancia, PersoCampoActuaci PersoCampoActuaci)
        {
            try
            {
                FactoriaDAOs.PersoCampoActuaciDaoSqlServer.actualizarPersocampoactuaci(instancia, PersoCampoActuaci);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar PersoCampoActuaci");
            }
        }

        public void eliminarPersocampoactuaci(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.PersoCampoActuaciDaoSqlServer.eliminarPersocampoactuaci(instancia, id);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar PersoCampoActuaci");
            }
        }

        public PersoCampoActuaci buscarPersocampoactuaci(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.PersoCampoActuaciDaoSqlServer.buscarPersocampoactuaci(instancia, id);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PersoCampoActuaci");
            }
        }
        public PersoCampoActuaci buscarPersocampoactuaciFromPersoCampo(string instancia, int numEmpresa, int idPersoCampo)
        {
            try
            {
                return FactoriaDAOs.PersoCampoActuaciDaoSqlServer.buscarPersocampoactuaciFromPersoCampo(instancia, numEmpresa, idPersoCampo);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PersoCampoActuaci");
            }
        }
        #endregion

        #region METODOS AUXILIARES

        /// <summary>
        /// Retorna las descripciones de tipo 0 de la tabla Actuaci
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public Dictionary<int, string> ObtenerDescripcionesActu(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.PersoCampoActuaciDaoSqlServer.ObtenerDescripcionesActu(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PersoCampoActuaci");
            }
        }
            

        /// <summary>
        /// Utilizado al crear y actualizar los contadores que utilizan gestión de fechas para que se actualicen al inicio del día
        /// </summary>
        public void CrearContador(string instancia, int numEmpresa, PersoEntidades entidad, int idContador, List<int> idsFechas)
        {
            try
            {
                // Client user types keep the clientes table and pass their client type number.
                // Expedientes use expedien, and opportunity-like entities use oporcli. Facturas,
                // PrevCobros and any other value keep clientes with type 0.
                string nombreTabla = "clientes";
                int tipocliente= 0;

                switch (entidad)
                {
                    case PersoEntidades.Cliente: tipocliente = 0; break;
                    case PersoEntidades.Alumno: tipocliente = 5; break;
                    case PersoEntidades.Compañía: tipocliente = 6; break;
                    case PersoEntidades.Financiador: tipocliente = 11; break;
                    case PersoEntidades.MascotaTutor: tipocliente = 7; break;
                    case PersoEntidades.Mutua: tipocliente = 8; break;
                    case PersoEntidades.Paciente: tipocliente = 4; break;
                    case PersoEntidades.Potencial: tipocliente = 2; break;
                    case PersoEntidades.Proveedor: tipocliente = 9; break;
                    case PersoEntidades.TerceraEdad: tipocliente = 12; break;
                    case PersoEntidades.Tercero: tipocliente = 3; break;
                    case PersoEntidades.Trabajador: tipocliente = 1; break;
                    case PersoEntidades.Voluntario: tipocliente = 10; break;
                    case PersoEntidades.Expediente: nombreTabla = "expedien"; break;
                    case PersoEntidades.Oportunidades:
                    case PersoEntidades.AtencionCliente:
                    case PersoEntidades.Pedidos:
                        nombreTabla = "oporcli"; break;
                    case PersoEntidades.Facturas:
                    case PersoEntidades.PrevCobros:
                    default:
                        break;
                }

                // The DAO receives the table, the counter field, the date fields it depends on and
                // the client type together.
                PersoDao.CrearContador(instancia, numEmpresa, nombreTabla, idContador, idsFechas, tipocliente);
            }
            catch (Exception e)
            {
                string str = e.ToString();
                LogManager.RecordMessage(str, LogManager.MessageType.ERROR);
                throw new Exception("Error al crear contador");
            }
        }
        #endregion
    }
}
