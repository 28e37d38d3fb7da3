/*
 * Holds one lazily built instance per data-access class in a single static class whose fields last
 * for the lifetime of the application domain. Each property getter reads its private static field.
 * Only when that field is still null does it construct the concrete class with its parameterless
 * constructor and store the result. It then returns the field, so every caller gets the same
 * object from then on. Callers receive the concrete SqlServer or EntityFramework classes, not
 * interfaces. Because the class is partial, these fields and properties join those of the other
 * FactoriaDAOs parts, and every name must stay unique across them.
 */
using Modelo.DAOs.AbogadosDao;
using Modelo.DAOs.Adjuntos;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.AdjuntosContrariosDao;
using Modelo.DAOs.AdjuntosExpedientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.AdjuntosTablaAttachDao;
using Modelo.DAOs.AdjuntosTablaPersXadjDao;
using Modelo.DAOs.AgendaDao;
using Modelo.DAOs.ArancelesDao;
using Modelo.DAOs.ArticulosDao;
using Modelo.DAOs.AudiometriaDao;
using Modelo.DAOs.Auditoria;
using Modelo.DAOs.AuditoriaDao;
using Modelo.DAOs.BackupCloudDao;
using Modelo.DAOs.BaseDatosDao;
using Modelo.DAOs.BusquedaDao;
using Modelo.DAOs.CentrosDao;
using Modelo.DAOs.CliPersXDao;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.Clipers3SegcliDao;
using Modelo.DAOs.CobroParcialOporcliDao;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.CobrosPolizasDao;
using Modelo.DAOs.CobrosTratamientosDao;
using Modelo.DAOs.ColaboradoresDao;
using Modelo.DAOs.ComisionesDao;
using Modelo.DAOs.ComunDao;
using Modelo.DAOs.ComunicacionesDao;
using Modelo.DAOs.ConfigContadoresDao;
using Modelo.DAOs.ConfigDMDao;
using Modelo.DAOs.ConfigTpvDao;
using Modelo.DAOs.ContactosDao;
using Modelo.DAOs.ContrariosDao;
using Modelo.DAOs.ControlesMedicosDao;
using Modelo.DAOs.CorreoDao;
using Modelo.DAOs.CuentasContablesDao;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.DatosSocialesDao;
using Modelo.DAOs.DañosDao;
using Modelo.DAOs.DerechosDao;
using Modelo.DAOs.DiarioDao;
using Modelo.DAOs.DocumentacionInternaDao;
using Modelo.DAOs.DocumentosDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.DAOs.ElmeRelDao;
using Modelo.DAOs.EmailerDao;
using Modelo.DAOs.EstadosCitaDao;
using Modelo.DAOs.EtiquetasIniDao;
using Modelo.DAOs.EvaluacionesDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.Experso1Dao;
using Modelo.DAOs.FacturacionRecibidaDaoSqlServer;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.FasesDao;
using Modelo.DAOs.FaxDao;
using Modelo.DAOs.FormacionBonificadaDao;
using Modelo.DAOs.FormulariosClientesDao;
using Modelo.DAOs.GestorConsultasDao;
using Modelo.DAOs.GestorImagenesDao;
using Modelo.DAOs.GestorTareasDao;
using Modelo.DAOs.GoogleDocsDao;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialEstadoCitaDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.DAOs.JuzgadosDao;
using Modelo.DAOs.KitsDao;
using Modelo.DAOs.LinksDao;
using Modelo.DAOs.MigracionesDaoSqlServer;
using Modelo.DAOs.MovimientosStockDao;
using Modelo.DAOs.NoticiasDao;
using Modelo.DAOs.NotificacionUsuarioDao;
using Modelo.DAOs.ObligacionesDao;
using Modelo.DAOs.OdontogramasDao;
using Modelo.DAOs.OneToOneDao;
using Modelo.DAOs.OperadorDao;
using Modelo.DAOs.OportunidadesDao;
using Modelo.DAOs.PerfilDao;
using Modelo.DAOs.PeriodontogramasDao;
using Modelo.DAOs.PeritosPersonalDao;
using Modelo.DAOs.PerjudicadosDao;
using Modelo.DAOs.PermisoUsuarioDao;
using Modelo.DAOs.PermisosEmpresaDao;
using Modelo.DAOs.PersoDao;
using Modelo.DAOs.PesosEstaturasDao;
using Modelo.DAOs.PestanasActuMutuaDao;
using Modelo.DAOs.PeticionCliDao;
using Modelo.DAOs.PeticionConfigDao;
using Modelo.DAOs.PlantillasDao;
using Modelo.DAOs.PlantillasNotasDao;
using Modelo.DAOs.PlantillasNotasPorTipoDao;
using Modelo.DAOs.PoderesDao;
using Modelo.DAOs.PredefinidosDao;
using Modelo.DAOs.PrevcobrosExpalumnosDao;
using Modelo.DAOs.PreviCliXDao;
using Modelo.DAOs.PreviExpXDao;
using Modelo.DAOs.ProcuradoresDao;
using Modelo.DAOs.ProformasDao;
using Modelo.DAOs.PropiedadesAdjunDao;
using Modelo.DAOs.ProyectosDao;
using Modelo.DAOs.QueryPersoDao;
using Modelo.DAOs.RecetasAdjuntosDao;
using Modelo.DAOs.RecetasMedicasDao;
using Modelo.DAOs.RecibosDao;
using Modelo.DAOs.RecordatoriosDao;
using Modelo.DAOs.SegexpAlumnosDao;
using Modelo.DAOs.SkydriveDao;
using Modelo.DAOs.SofasDao;
using Modelo.DAOs.TipoIRPFDao;
using Modelo.DAOs.TipoIvaDao;
using Modelo.DAOs.TipoPreviasDao;
using Modelo.DAOs.TurnoDao;
using Modelo.DAOs.TurnoPredefinidoDao;
using Modelo.DAOs.UsuariosAutoDao;
using Modelo.DAOs.UsuariosDao;
using Modelo.DAOs.VacunasDao;
using Modelo.DAOs.ValoracionActuacionClienteDao;
using Modelo.DAOs.VencimientosDao;
using Modelo.DAOs.VisualizacionDao;
using Modelo.DocSign.DAOs;

namespace Modelo.Factorias
{
    /// <summary>
    /// Los DAO que aún no compilan (este fichero queda fuera del proyecto).
    /// </summary>
    public static partial class FactoriaDAOs
    {
        /// <summary>
        /// Backing fields start as null and are assigned only by their matching getter below.
        /// Nothing in this class resets them, so once an instance is created it lives until the
        /// application domain unloads. If a constructor throws, the assignment never happens and
        /// the field stays null, so the next read tries to construct again.
        /// </summary>
        static AbogadosDaoEntityFramework abogadosDAO;
        static AdjuntosDaoSqlServer adjuntos;
        static AdjuntosClientesDaoSqlServer adjuntosClientesDAO;
        static AdjuntosContrariosDaoSqlServer adjuntosContrariosDAO;
        static AdjuntosExpedientesDaoSqlServer adjuntosExpedientesDAO;
        static AdjuntosHistorialClientesDaoEntityFramework adjuntosHistorialClientesDAO;
        static AdjuntosHistorialExpedientesDaoEntityFramework adjuntosHistorialExpedientesDAO;
        static AdjuntosTablaPersXadjDaoSqlServer adjuntosPersXadjDAO;
        static AdjuntosTablaAttachDaoSqlServer adjuntosTablaAttachDAO;
        static AgendaDaoSqlServer agendaDAO;
        static ArancelesDaoSqlServer arancelesDaoSqlServer;
        static ArticulosDaoSqlServer articulosDAO;
        /// <summary>
        /// The two audit fields hold distinct types, AuditCampoDaoSqlServer and
        /// AuditTablaDaoSqlServer, each with its own getter and its own cached instance.
        /// </summary>
        static AuditCampoDaoSqlServer auditCampoDao;
        static AuditTablaDaoSqlServer auditTablaDao;
        static BackupCloudDaoSqlServer backupCloudDaoSqlServer;
        static BaseDatosDaoSqlServer baseDatosDaoSqlServer;
        static BusquedaDaoSqlServer busquedaDAO;
        static CentrosDaoSqlServer centrosDao;
        static CliPersXDao cliPersXDao;
        /// <summary>
        /// This field has the same name as its type. In the getter, the new expression resolves
        /// that name as the type, while the null check and the return read the field.
        /// </summary>
        static cliecontPerso1Dao cliecontPerso1Dao;
        static ClientesDaoEntityFramework clientesDAO;
        static Clipers3SegcliDaoSqlServer clipers3SegcliDaoSqlServer;
        static CobroParcialOporcliDaoSqlServer cobroParcialOporcliDao;
        static CobrosDaoSqlServer cobrosDAO;
        static CobrosPolizasDaoSqlServer cobrosPolizasDaoSqlServer;
        static CobrosTratamientosDaoSqlServer cobrosTratamientosDaoSqlServer;
        static ColaboradoresDaoEntityFrameWork colaboradoresDAO;
        static ComisionesDaoSqlServer comisionesDaoSqlServer;
        static ComisionistasDaoSqlServer comisionistasDaoSqlServer;
        static ComunDaoSqlServer comunDAO;
        static ComunicacionesDaoSqlServer comunicacionesDao;
        static ConfigContadoresDaoSqlServer configContadoresDaoSqlServer;
        static ConfigCuentasContablesDaoSqlServer configCuentasContables;
        static ConfigTpvDaoSqlServer configTpvDao;
        static ContactosDaoSqlServer contactosDAO;
        static ContrariosDaoEntityFramework contrariosDAO;
        static ControlesMedicosDaoSqlServer controlesMedicosDaoSqlServer;
        static CorreoDaoSqlServer correoDAO;
        static CuentasClientesDaoSqlServer cuentasClientes;
        static CuentasContablesDaoSqlServer cuentasContables;
        static CuentasExpedientesDaoSqlServer cuentasExpedientes;
        static DañosDaoSqlServer dañosDAO;
        static DatosSocialesDaoSqlServer datosSocialesDAO;
        static DerechosDaoSqlServer derechosDAO;
        static DiarioDaoSqlServer diarioDaoSqlServer;
        static DiremailDaoSqlServer diremailDaoSqlServer;
        static DocSignDaoSqlServer docSignDAO;
        static DocumentacionInternaDaoSqlServer documentacionInterna;
        static DocumentosDaoSqlServer documentosDAO;
        static DocumentosHistorialClientesDaoEntityFramework documentosHistorialClientesDAO;
        static DocumentosHistorialExpedientesDaoEntityFramework documentosHistorialExpedientesDAO;
        /// <summary>
        /// ElmeRelDao, like CliPersXDao, QueryPersoDao and VisualizacionDao, has no SqlServer or
        /// EntityFramework suffix, yet it is cached exactly like the others.
        /// </summary>
        static ElmeRelDao elmeRelDao;
        static EmailerDaoSqlServer emailerDAO;
        static EstadosCitaDaoSqlServer estadosCitaDaoSqlServer;
        static EvaluacionesDaoSqlServer evaluaciones;
        static ExpedientesDaoEntityFramework expedientesDAO;
        static Experso1DaoSqlServer experso1Dao;
        static FacturacionRecibidaDaoSqlServer facturacionRecibidaDAO;
        static FacturasDaoSqlServer facturasDAO;
        static FasesDaoSqlServer fasesDAO;
        static FaxAdjuntosDaoSqlServer faxAdjuntosDao;
        static FaxArbolCarpetasDaoSqlServer faxArbolCarpetasDao;
        static FaxCarpetasDaoSqlServer faxCarpetasDao;
        static FaxConfigDaoSqlServer faxConfigDao;
        static FaxDaoSqlServer faxDao;
        static FaxHistorialDaoSqlServer faxHistorialDao;
        static FaxHistorialExpedientesDaoSqlServer faxHistorialExpedientesDao;
        static FormacionBonificadaDaoSqlServer formacionBonificadaDAO;
        static FormulariosClientesDaoSqlServer formulariosClientesDaoSqlServer;
        static GestorConsultasDaoSqlServer gestorConsultasDAO;
        static GestorImagenesDaoSqlServer gestorImagenesDaoSqlServer;
        static GestorTareasDaoSqlServer gestorTareasDAO;
        static GoogleDocsDaoSqlServer googleDocsDAO;
        static HistorialClientesDaoSqlServer historialClientesDAO;
        static HistorialEstadoCitaDaoSqlServer historialEstadoCitaDaoSqlServer;
        static HistorialExpedientesDaoSqlServer historialExpedientesDAO;
        static JuzgadosDaoEntityFramework juzgadosDAO;
        static KitsDaoSqlServer kitsDaoSqlServer;
        static LogsDaoSqlServer logsDao;
        /// <summary>
        /// The field and its property carry the SqlServer suffix, while the stored type is
        /// MigracionesDao itself.
        /// </summary>
        static MigracionesDao migracionesDaoSqlServer;
        static MovimientosStockDaoSqlServer movimientosStockDAO;
        static NoticiasDaoSqlServer noticiasDAO;
        static NotificacionUsuarioDaoSqlServer notificacionUsuarioDaoSqlServer;
        static ObligacionesDaoSqlServer obligacionesDAO;
        static OdontogramasDaoSqlServer odontogramasDAO;
        static OneToOneDaoSqlServer oneToOneDaoSqlServer;
        static OperadorDaoSqlServer operadorDAO;
        static OportunidadesDaoSqlServer oportunidadesDAO;
        static PerfilDaoSqlServer perfilDAO;
        static PeriodontogramasDaoSqlServer periodontogramasDAO;
        static PeritosPersonalDaoSqlServer peritosPersonalDAO;
        static PerjudicadosDaoSqlServer perjudicadosDao;
        /// <summary>
        /// permisosDao is both the field name and the type name, as with cliecontPerso1Dao above;
        /// the public property is spelled PermisosDao.
        /// </summary>
        static permisosDao permisosDao;
        static PermisosEmpresaDaoSqlServer permisosEmpresaDaoSqlServer;
        static PersoCampoActuaciDaoSqlServer persoCampoActuaciDaoSqlServer;
        static PersoDaoSqlServer persoDAO;
        static PesosEstaturasDaoSqlServer pesosEstaturasDaoSqlServer;
        static pestanasActuMutuaDaoSqlServer pestanasActuMutuaDao;
        static PeticionCliDaoSqlServer peticionCliDaoSqlServer;
        static PeticionConfigDaoSqlServer peticionConfigDaoSqlServer;
        static PlantillasDaoSqlServer plantillasDao;
        static PlantillasHtmlDaoSqlServer plantillasHtmlDao;
        static PlantillasNotasDaoSqlServer plantillasNotasDao;
        static PlantillasNotasPorTipoDaoSqlServer plantillasNotasPorTipoDao;
        static PoderesDaoSqlServer poderesDAO;
        static PredefinidosDaoSqlServer predefinidosDaoSqlServer;
        static PrevcobrosExpalumnosDaoSqlServer prevcobrosExpalumnosDaoSqlServer;
        static PreviCliXDaoSqlServer previCliXDAO;
        static PreviExpXDaoSqlServer previExpXDAO;
        static ProcuradoresDaoEntityFramework procuradoresDAO;
        static ProformasDaoSqlServer proformasDAO;
        static PropiedadesAdjunDaoSqlServer propiedadesAdjunDaoSqlServer;
        static ProyectosDaoSqlServer proyectosDaoSqlServer;
        static QueryPersoDao queryPersoDao;
        static RecetasAdjuntosDaoSqlServer recetasAdjuntosDaoSqlServer;
        static RecetasMedicasDaoSqlServer recetasMedicasDaoSqlServer;
        static RecetasXMLDaoSqlServer recetasXMLDaoSqlServer;
        static RecibosDaoSqlServer recibosDaoSqlServer;
        static RecordatoriosDaoSqlServer recordatoriosDao;
        static SegCamasDaoSqlServer segCamasDao;
        static SegSofasDaoSqlServer segSofasDao;
        static SegexpAlumnosDaoSqlServer segexpAlumnosDaoSqlServer;
        static SkydriveDaoSqlServer skydriveDAO;
        static TipoPreviasDaoSqlServer tipoPreviasDaoSqlServer;
        static TurnoDaoSqlServer turnoDao;
        static TurnoPredefinidoDaoSqlServer turnoPredefinidoDao;
        static UsuariosAutoDaoSqlServer usuariosAutoDaoSqlServer;
        static UsuariosDaoSqlServer usuariosDAO;
        static VacunasDaoSqlServer vacunasDaoSqlServer;
        static ValoracionActuacionClienteDaoSqlServer valoracionActuacionClienteDaoSqlserver;
        /// <summary>
        /// vencimientosDAO and vencimientosDaoSqlServer have the same type but are separate fields.
        /// VencimientosDAO and VencimientosDaoSqlServer therefore hand out two different instances,
        /// and any state kept inside one is not visible through the other.
        /// </summary>
        static VencimientosDaoSqlServer vencimientosDAO;
        static VencimientosDaoSqlServer vencimientosDaoSqlServer;
        static VisualizacionDao visualizacionDao;
        /// <summary>
        /// The properties these fields back start with a lower-case letter, so the usual lower-case
        /// field spelling would collide with the property name. These fields take a leading
        /// underscore instead.
        /// </summary>
        static audiometriaDaoSqlServer _audiometriaDaoSqlServer;
        static configDMDaoSqlServer _configDMDao;
        static EtiquetasIniDaoSqlServer _etiquetasiniDaoSqlServer;
        static LinksDaoSqlServer _linksDao;
        static permisousuarioDaoSqlServer _permisousuarioDaoSqlServer;
        static tipoirpfDaoSqlServer _tipoirpfDaoSqlServer;
        static tipoivaDaoSqlServer _tipoivaDaoSqlServer;

        /// <summary>
        /// On the first read abogadosDAO is null, so an AbogadosDaoEntityFramework is built and
        /// stored. On the second read the field is already set, so the same object returns without
        /// any construction.
        /// </summary>
        public static AbogadosDaoEntityFramework AbogadosDAO
        {
            get
            {
                if (abogadosDAO == null)
                    abogadosDAO = new AbogadosDaoEntityFramework();
                return abogadosDAO;
            }
        }

        /// <summary>
        /// Returns the AdjuntosDaoSqlServer kept in the adjuntos field, creating it only on the
        /// first read.
        /// </summary>
        public static AdjuntosDaoSqlServer Adjuntos
        {
            get
            {
                if (adjuntos == null)
                    adjuntos = new AdjuntosDaoSqlServer();
                return adjuntos;
            }
        }

        /// <summary>
        /// Caches AdjuntosClientesDaoSqlServer in adjuntosClientesDAO, and every caller shares that
        /// one instance after the first access.
        /// </summary>
        public static AdjuntosClientesDaoSqlServer AdjuntosClientesDAO
        {
            get
            {
                if (adjuntosClientesDAO == null)
                    adjuntosClientesDAO = new AdjuntosClientesDaoSqlServer();
                return adjuntosClientesDAO;
            }
        }

        /// <summary>
        /// Builds AdjuntosContrariosDaoSqlServer once, while adjuntosContrariosDAO is null, and
        /// returns the stored object on later reads.
        /// </summary>
        public static AdjuntosContrariosDaoSqlServer AdjuntosContrariosDAO
        {
            get
            {
                if (adjuntosContrariosDAO == null)
                    adjuntosContrariosDAO = new AdjuntosContrariosDaoSqlServer();
                return adjuntosContrariosDAO;
            }
        }

        /// <summary>
        /// Returns the shared AdjuntosExpedientesDaoSqlServer, constructing it only while
        /// adjuntosExpedientesDAO is still null.
        /// </summary>
        public static AdjuntosExpedientesDaoSqlServer AdjuntosExpedientesDAO
        {
            get
            {
                if (adjuntosExpedientesDAO == null)
                    adjuntosExpedientesDAO = new AdjuntosExpedientesDaoSqlServer();
                return adjuntosExpedientesDAO;
            }
        }

        /// <summary>
        /// Hands out the single AdjuntosHistorialClientesDaoEntityFramework held in
        /// adjuntosHistorialClientesDAO, created on demand with its parameterless constructor.
        /// </summary>
        public static AdjuntosHistorialClientesDaoEntityFramework AdjuntosHistorialClientesDAO
        {
            get
            {
                if (adjuntosHistorialClientesDAO == null)
                    adjuntosHistorialClientesDAO = new AdjuntosHistorialClientesDaoEntityFramework();
                return adjuntosHistorialClientesDAO;
            }
        }

        /// <summary>
        /// Follows the same lazy pattern for AdjuntosHistorialExpedientesDaoEntityFramework. The
        /// instance is created at first use, not when the class is first touched, because no field
        /// has an initializer.
        /// </summary>
        public static AdjuntosHistorialExpedientesDaoEntityFramework AdjuntosHistorialExpedientesDAO
        {
            get
            {
                if (adjuntosHistorialExpedientesDAO == null)
                    adjuntosHistorialExpedientesDAO = new AdjuntosHistorialExpedientesDaoEntityFramework();
                return adjuntosHistorialExpedientesDAO;
            }
        }

        /// <summary>
        /// The property is named AdjuntosPersXadjDAO while the type is
        /// AdjuntosTablaPersXadjDaoSqlServer. The getter creates that type once and reuses it.
        /// </summary>
        public static AdjuntosTablaPersXadjDaoSqlServer AdjuntosPersXadjDAO
        {
            get
            {
                if (adjuntosPersXadjDAO == null)
                    adjuntosPersXadjDAO = new AdjuntosTablaPersXadjDaoSqlServer();
                return adjuntosPersXadjDAO;
            }
        }

        /// <summary>
        /// Lazily creates AdjuntosTablaAttachDaoSqlServer and keeps it in adjuntosTablaAttachDAO
        /// for all later calls.
        /// </summary>
        public static AdjuntosTablaAttachDaoSqlServer AdjuntosTablaAttachDAO
        {
            get
            {
                if (adjuntosTablaAttachDAO == null)
                    adjuntosTablaAttachDAO = new AdjuntosTablaAttachDaoSqlServer();
                return adjuntosTablaAttachDAO;
            }
        }

        /// <summary>
        /// Returns the one AgendaDaoSqlServer stored in agendaDAO, constructing it if no earlier
        /// read has done so.
        /// </summary>
        public static AgendaDaoSqlServer AgendaDAO
        {
            get
            {
                if (agendaDAO == null)
                    agendaDAO = new AgendaDaoSqlServer();
                return agendaDAO;
            }
        }

        /// <summary>
        /// The property and its type share the name ArancelesDaoSqlServer. Inside the getter, new
        /// resolves that name as the type, and the lower-case field holds the instance.
        /// </summary>
        public static ArancelesDaoSqlServer ArancelesDaoSqlServer
        {
            get
            {
                if (arancelesDaoSqlServer == null)
                    arancelesDaoSqlServer = new ArancelesDaoSqlServer();
                return arancelesDaoSqlServer;
            }
        }

        /// <summary>
        /// Caches ArticulosDaoSqlServer in articulosDAO, so repeated reads construct no further
        /// instances.
        /// </summary>
        public static ArticulosDaoSqlServer ArticulosDAO
        {
            get
            {
                if (articulosDAO == null)
                    articulosDAO = new ArticulosDaoSqlServer();
                return articulosDAO;
            }
        }

        /// <summary>
        /// Creates AuditCampoDaoSqlServer once and returns it from auditCampoDao thereafter. It is
        /// independent of the AuditTablaDao instance.
        /// </summary>
        public static AuditCampoDaoSqlServer AuditCampoDao
        {
            get
            {
                if (auditCampoDao == null)
                    auditCampoDao = new AuditCampoDaoSqlServer();
                return auditCampoDao;
            }
        }

        /// <summary>
        /// Lazily builds AuditTablaDaoSqlServer. Reading this property does not create the
        /// AuditCampoDao instance or any other DAO.
        /// </summary>
        public static AuditTablaDaoSqlServer AuditTablaDao
        {
            get
            {
                if (auditTablaDao == null)
                    auditTablaDao = new AuditTablaDaoSqlServer();
                return auditTablaDao;
            }
        }

        /// <summary>
        /// Returns the single BackupCloudDaoSqlServer held in backupCloudDaoSqlServer, built on the
        /// first read.
        /// </summary>
        public static BackupCloudDaoSqlServer BackupCloudDaoSqlServer
        {
            get
            {
                if (backupCloudDaoSqlServer == null)
                    backupCloudDaoSqlServer = new BackupCloudDaoSqlServer();
                return backupCloudDaoSqlServer;
            }
        }

        /// <summary>
        /// Constructs BaseDatosDaoSqlServer only when its field is null. Once set, the field is
        /// never cleared in this class.
        /// </summary>
        public static BaseDatosDaoSqlServer BaseDatosDaoSqlServer
        {
            get
            {
                if (baseDatosDaoSqlServer == null)
                    baseDatosDaoSqlServer = new BaseDatosDaoSqlServer();
                return baseDatosDaoSqlServer;
            }
        }

        /// <summary>
        /// Shares one BusquedaDaoSqlServer among all callers, kept in busquedaDAO after the first
        /// access.
        /// </summary>
        public static BusquedaDaoSqlServer BusquedaDAO
        {
            get
            {
                if (busquedaDAO == null)
                    busquedaDAO = new BusquedaDaoSqlServer();
                return busquedaDAO;
            }
        }

        /// <summary>
        /// Returns the cached CentrosDaoSqlServer from centrosDao, creating it on demand.
        /// </summary>
        public static CentrosDaoSqlServer CentrosDao
        {
            get
            {
                if (centrosDao == null)
                    centrosDao = new CentrosDaoSqlServer();
                return centrosDao;
            }
        }

        /// <summary>
        /// The property, the field type and the constructed type are all CliPersXDao. The field
        /// cliPersXDao caches the one instance handed out.
        /// </summary>
        public static CliPersXDao CliPersXDao
        {
            get
            {
                if (cliPersXDao == null)
                    cliPersXDao = new CliPersXDao();
                return cliPersXDao;
            }
        }

        /// <summary>
        /// Reads and writes the cliecontPerso1Dao field. When it is null, a new cliecontPerso1Dao
        /// is built and kept for later readers.
        /// </summary>
        public static cliecontPerso1Dao CliecontPerso1Dao
        {
            get
            {
                if (cliecontPerso1Dao == null)
                    cliecontPerso1Dao = new cliecontPerso1Dao();
                return cliecontPerso1Dao;
            }
        }

        /// <summary>
        /// Lazily creates ClientesDaoEntityFramework and stores it in clientesDAO, so every caller
        /// works with the same object.
        /// </summary>
        public static ClientesDaoEntityFramework ClientesDAO
        {
            get
            {
                if (clientesDAO == null)
                    clientesDAO = new ClientesDaoEntityFramework();
                return clientesDAO;
            }
        }

        /// <summary>
        /// Creates Clipers3SegcliDaoSqlServer once. The property name matches the type, while the
        /// lower-case field holds the instance.
        /// </summary>
        public static Clipers3SegcliDaoSqlServer Clipers3SegcliDaoSqlServer
        {
            get
            {
                if (clipers3SegcliDaoSqlServer == null)
                    clipers3SegcliDaoSqlServer = new Clipers3SegcliDaoSqlServer();
                return clipers3SegcliDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns CobroParcialOporcliDaoSqlServer, cached in cobroParcialOporcliDao after its
        /// first construction.
        /// </summary>
        public static CobroParcialOporcliDaoSqlServer CobroParcialOporcliDao
        {
            get
            {
                if (cobroParcialOporcliDao == null)
                    cobroParcialOporcliDao = new CobroParcialOporcliDaoSqlServer();
                return cobroParcialOporcliDao;
            }
        }

        /// <summary>
        /// Builds CobrosDaoSqlServer at first use and returns the stored instance on each later
        /// read.
        /// </summary>
        public static CobrosDaoSqlServer CobrosDAO
        {
            get
            {
                if (cobrosDAO == null)
                    cobrosDAO = new CobrosDaoSqlServer();
                return cobrosDAO;
            }
        }

        /// <summary>
        /// Keeps a lazy single instance of CobrosPolizasDaoSqlServer. If its constructor throws,
        /// the field stays null and the next read retries.
        /// </summary>
        public static CobrosPolizasDaoSqlServer CobrosPolizasDaoSqlServer
        {
            get
            {
                if (cobrosPolizasDaoSqlServer == null)
                    cobrosPolizasDaoSqlServer = new CobrosPolizasDaoSqlServer();
                return cobrosPolizasDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the shared CobrosTratamientosDaoSqlServer, created only when
        /// cobrosTratamientosDaoSqlServer is null.
        /// </summary>
        public static CobrosTratamientosDaoSqlServer CobrosTratamientosDaoSqlServer
        {
            get
            {
                if (cobrosTratamientosDaoSqlServer == null)
                    cobrosTratamientosDaoSqlServer = new CobrosTratamientosDaoSqlServer();
                return cobrosTratamientosDaoSqlServer;
            }
        }

        /// <summary>
        /// Constructs ColaboradoresDaoEntityFrameWork once and returns that instance from
        /// colaboradoresDAO afterwards.
        /// </summary>
        public static ColaboradoresDaoEntityFrameWork ColaboradoresDAO
        {
            get
            {
                if (colaboradoresDAO == null)
                    colaboradoresDAO = new ColaboradoresDaoEntityFrameWork();
                return colaboradoresDAO;
            }
        }

        /// <summary>
        /// Returns one ComisionesDaoSqlServer for all callers, created on the first read of this
        /// property.
        /// </summary>
        public static ComisionesDaoSqlServer ComisionesDaoSqlServer
        {
            get
            {
                if (comisionesDaoSqlServer == null)
                    comisionesDaoSqlServer = new ComisionesDaoSqlServer();
                return comisionesDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates ComisionistasDaoSqlServer lazily. It is a separate type and instance from
        /// ComisionesDaoSqlServer above.
        /// </summary>
        public static ComisionistasDaoSqlServer ComisionistasDaoSqlServer
        {
            get
            {
                if (comisionistasDaoSqlServer == null)
                    comisionistasDaoSqlServer = new ComisionistasDaoSqlServer();
                return comisionistasDaoSqlServer;
            }
        }

        /// <summary>
        /// Keeps a single ComunDaoSqlServer in comunDAO, building it only if no earlier call did.
        /// </summary>
        public static ComunDaoSqlServer ComunDAO
        {
            get
            {
                if (comunDAO == null)
                    comunDAO = new ComunDaoSqlServer();
                return comunDAO;
            }
        }

        /// <summary>
        /// Returns the cached ComunicacionesDaoSqlServer, constructed with its parameterless
        /// constructor on first access.
        /// </summary>
        public static ComunicacionesDaoSqlServer ComunicacionesDao
        {
            get
            {
                if (comunicacionesDao == null)
                    comunicacionesDao = new ComunicacionesDaoSqlServer();
                return comunicacionesDao;
            }
        }

        /// <summary>
        /// Lazily creates ConfigContadoresDaoSqlServer and returns the same object from then on.
        /// </summary>
        public static ConfigContadoresDaoSqlServer ConfigContadoresDaoSqlServer
        {
            get
            {
                if (configContadoresDaoSqlServer == null)
                    configContadoresDaoSqlServer = new ConfigContadoresDaoSqlServer();
                return configContadoresDaoSqlServer;
            }
        }

        /// <summary>
        /// The property ConfigCuentasContables returns a ConfigCuentasContablesDaoSqlServer, built
        /// once and kept in configCuentasContables.
        /// </summary>
        public static ConfigCuentasContablesDaoSqlServer ConfigCuentasContables
        {
            get
            {
                if (configCuentasContables == null)
                    configCuentasContables = new ConfigCuentasContablesDaoSqlServer();
                return configCuentasContables;
            }
        }

        /// <summary>
        /// Creates ConfigTpvDaoSqlServer when configTpvDao is null and otherwise hands back the
        /// stored instance.
        /// </summary>
        public static ConfigTpvDaoSqlServer ConfigTpvDao
        {
            get
            {
                if (configTpvDao == null)
                    configTpvDao = new ConfigTpvDaoSqlServer();
                return configTpvDao;
            }
        }

        /// <summary>
        /// Returns the one ContactosDaoSqlServer cached in contactosDAO, built on the first read.
        /// </summary>
        public static ContactosDaoSqlServer ContactosDAO
        {
            get
            {
                if (contactosDAO == null)
                    contactosDAO = new ContactosDaoSqlServer();
                return contactosDAO;
            }
        }

        /// <summary>
        /// Builds ContrariosDaoEntityFramework on the first read. Later reads skip construction and
        /// return contrariosDAO.
        /// </summary>
        public static ContrariosDaoEntityFramework ContrariosDAO
        {
            get
            {
                if (contrariosDAO == null)
                    contrariosDAO = new ContrariosDaoEntityFramework();
                return contrariosDAO;
            }
        }

        /// <summary>
        /// Lazily creates ControlesMedicosDaoSqlServer and reuses it for every later caller.
        /// </summary>
        public static ControlesMedicosDaoSqlServer ControlesMedicosDaoSqlServer
        {
            get
            {
                if (controlesMedicosDaoSqlServer == null)
                    controlesMedicosDaoSqlServer = new ControlesMedicosDaoSqlServer();
                return controlesMedicosDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the shared CorreoDaoSqlServer held in correoDAO, created on demand.
        /// </summary>
        public static CorreoDaoSqlServer CorreoDAO
        {
            get
            {
                if (correoDAO == null)
                    correoDAO = new CorreoDaoSqlServer();
                return correoDAO;
            }
        }

        /// <summary>
        /// The property CuentasClientes yields a CuentasClientesDaoSqlServer, constructed once and
        /// cached in cuentasClientes.
        /// </summary>
        public static CuentasClientesDaoSqlServer CuentasClientes
        {
            get
            {
                if (cuentasClientes == null)
                    cuentasClientes = new CuentasClientesDaoSqlServer();
                return cuentasClientes;
            }
        }

        /// <summary>
        /// CuentasContables returns CuentasContablesDaoSqlServer, a different type from
        /// ConfigCuentasContablesDaoSqlServer. Each is cached in its own field.
        /// </summary>
        public static CuentasContablesDaoSqlServer CuentasContables
        {
            get
            {
                if (cuentasContables == null)
                    cuentasContables = new CuentasContablesDaoSqlServer();
                return cuentasContables;
            }
        }

        /// <summary>
        /// CuentasExpedientes lazily builds CuentasExpedientesDaoSqlServer and returns the stored
        /// instance afterwards.
        /// </summary>
        public static CuentasExpedientesDaoSqlServer CuentasExpedientes
        {
            get
            {
                if (cuentasExpedientes == null)
                    cuentasExpedientes = new CuentasExpedientesDaoSqlServer();
                return cuentasExpedientes;
            }
        }

        /// <summary>
        /// Returns the cached DañosDaoSqlServer, created when dañosDAO is null. The identifiers use
        /// the letter ñ, which C# accepts in names.
        /// </summary>
        public static DañosDaoSqlServer DañosDAO
        {
            get
            {
                if (dañosDAO == null)
                    dañosDAO = new DañosDaoSqlServer();
                return dañosDAO;
            }
        }

        /// <summary>
        /// Creates DatosSocialesDaoSqlServer once and returns it from datosSocialesDAO on every
        /// later read.
        /// </summary>
        public static DatosSocialesDaoSqlServer DatosSocialesDAO
        {
            get
            {
                if (datosSocialesDAO == null)
                    datosSocialesDAO = new DatosSocialesDaoSqlServer();
                return datosSocialesDAO;
            }
        }

        /// <summary>
        /// Lazily builds DerechosDaoSqlServer and shares that one object among callers.
        /// </summary>
        public static DerechosDaoSqlServer DerechosDAO
        {
            get
            {
                if (derechosDAO == null)
                    derechosDAO = new DerechosDaoSqlServer();
                return derechosDAO;
            }
        }

        /// <summary>
        /// Returns DiarioDaoSqlServer, constructed only while diarioDaoSqlServer is null.
        /// </summary>
        public static DiarioDaoSqlServer DiarioDaoSqlServer
        {
            get
            {
                if (diarioDaoSqlServer == null)
                    diarioDaoSqlServer = new DiarioDaoSqlServer();
                return diarioDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates DiremailDaoSqlServer at first access and reuses it thereafter.
        /// </summary>
        public static DiremailDaoSqlServer DiremailDaoSqlServer
        {
            get
            {
                if (diremailDaoSqlServer == null)
                    diremailDaoSqlServer = new DiremailDaoSqlServer();
                return diremailDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the single DocSignDaoSqlServer cached in docSignDAO, created on the first read.
        /// </summary>
        public static DocSignDaoSqlServer DocSignDAO
        {
            get
            {
                if (docSignDAO == null)
                    docSignDAO = new DocSignDaoSqlServer();
                return docSignDAO;
            }
        }

        /// <summary>
        /// DocumentacionInterna returns a DocumentacionInternaDaoSqlServer, built once and stored
        /// in documentacionInterna.
        /// </summary>
        public static DocumentacionInternaDaoSqlServer DocumentacionInterna
        {
            get
            {
                if (documentacionInterna == null)
                    documentacionInterna = new DocumentacionInternaDaoSqlServer();
                return documentacionInterna;
            }
        }

        /// <summary>
        /// Lazily creates DocumentosDaoSqlServer and returns the same instance to every later
        /// caller.
        /// </summary>
        public static DocumentosDaoSqlServer DocumentosDAO
        {
            get
            {
                if (documentosDAO == null)
                    documentosDAO = new DocumentosDaoSqlServer();
                return documentosDAO;
            }
        }

        /// <summary>
        /// Builds DocumentosHistorialClientesDaoEntityFramework on the first read and keeps it in
        /// documentosHistorialClientesDAO.
        /// </summary>
        public static DocumentosHistorialClientesDaoEntityFramework DocumentosHistorialClientesDAO
        {
            get
            {
                if (documentosHistorialClientesDAO == null)
                    documentosHistorialClientesDAO = new DocumentosHistorialClientesDaoEntityFramework();
                return documentosHistorialClientesDAO;
            }
        }

        /// <summary>
        /// Returns the cached DocumentosHistorialExpedientesDaoEntityFramework, constructing it
        /// only when its field is null.
        /// </summary>
        public static DocumentosHistorialExpedientesDaoEntityFramework DocumentosHistorialExpedientesDAO
        {
            get
            {
                if (documentosHistorialExpedientesDAO == null)
                    documentosHistorialExpedientesDAO = new DocumentosHistorialExpedientesDaoEntityFramework();
                return documentosHistorialExpedientesDAO;
            }
        }

        /// <summary>
        /// The property and its type are both named ElmeRelDao. The getter caches one instance in
        /// the elmeRelDao field.
        /// </summary>
        public static ElmeRelDao ElmeRelDao
        {
            get
            {
                if (elmeRelDao == null)
                    elmeRelDao = new ElmeRelDao();
                return elmeRelDao;
            }
        }

        /// <summary>
        /// Creates EmailerDaoSqlServer once and returns it from emailerDAO afterwards.
        /// </summary>
        public static EmailerDaoSqlServer EmailerDAO
        {
            get
            {
                if (emailerDAO == null)
                    emailerDAO = new EmailerDaoSqlServer();
                return emailerDAO;
            }
        }

        /// <summary>
        /// Lazily builds EstadosCitaDaoSqlServer. The property name matches the type, and the
        /// lower-case field holds the instance.
        /// </summary>
        public static EstadosCitaDaoSqlServer EstadosCitaDaoSqlServer
        {
            get
            {
                if (estadosCitaDaoSqlServer == null)
                    estadosCitaDaoSqlServer = new EstadosCitaDaoSqlServer();
                return estadosCitaDaoSqlServer;
            }
        }

        /// <summary>
        /// Evaluaciones returns an EvaluacionesDaoSqlServer, created on first access and cached in
        /// evaluaciones.
        /// </summary>
        public static EvaluacionesDaoSqlServer Evaluaciones
        {
            get
            {
                if (evaluaciones == null)
                    evaluaciones = new EvaluacionesDaoSqlServer();
                return evaluaciones;
            }
        }

        /// <summary>
        /// Returns the shared ExpedientesDaoEntityFramework held in expedientesDAO, built on
        /// demand.
        /// </summary>
        public static ExpedientesDaoEntityFramework ExpedientesDAO
        {
            get
            {
                if (expedientesDAO == null)
                    expedientesDAO = new ExpedientesDaoEntityFramework();
                return expedientesDAO;
            }
        }

        /// <summary>
        /// Creates Experso1DaoSqlServer when experso1Dao is null. Later reads return the stored
        /// object.
        /// </summary>
        public static Experso1DaoSqlServer Experso1Dao
        {
            get
            {
                if (experso1Dao == null)
                    experso1Dao = new Experso1DaoSqlServer();
                return experso1Dao;
            }
        }

        /// <summary>
        /// Returns one FacturacionRecibidaDaoSqlServer, cached in facturacionRecibidaDAO after the
        /// first read.
        /// </summary>
        public static FacturacionRecibidaDaoSqlServer FacturacionRecibidaDAO
        {
            get
            {
                if (facturacionRecibidaDAO == null)
                    facturacionRecibidaDAO = new FacturacionRecibidaDaoSqlServer();
                return facturacionRecibidaDAO;
            }
        }

        /// <summary>
        /// Lazily creates FacturasDaoSqlServer and reuses it for all callers.
        /// </summary>
        public static FacturasDaoSqlServer FacturasDAO
        {
            get
            {
                if (facturasDAO == null)
                    facturasDAO = new FacturasDaoSqlServer();
                return facturasDAO;
            }
        }

        /// <summary>
        /// Returns the cached FasesDaoSqlServer, constructing it only if fasesDAO is still null.
        /// </summary>
        public static FasesDaoSqlServer FasesDAO
        {
            get
            {
                if (fasesDAO == null)
                    fasesDAO = new FasesDaoSqlServer();
                return fasesDAO;
            }
        }

        /// <summary>
        /// Each fax getter that follows caches a different type in its own field, so reading one
        /// never creates the others. This one builds FaxAdjuntosDaoSqlServer.
        /// </summary>
        public static FaxAdjuntosDaoSqlServer FaxAdjuntosDao
        {
            get
            {
                if (faxAdjuntosDao == null)
                    faxAdjuntosDao = new FaxAdjuntosDaoSqlServer();
                return faxAdjuntosDao;
            }
        }

        /// <summary>
        /// Creates FaxArbolCarpetasDaoSqlServer on the first read and keeps it in
        /// faxArbolCarpetasDao.
        /// </summary>
        public static FaxArbolCarpetasDaoSqlServer FaxArbolCarpetasDao
        {
            get
            {
                if (faxArbolCarpetasDao == null)
                    faxArbolCarpetasDao = new FaxArbolCarpetasDaoSqlServer();
                return faxArbolCarpetasDao;
            }
        }

        /// <summary>
        /// Returns the single FaxCarpetasDaoSqlServer, distinct from the
        /// FaxArbolCarpetasDaoSqlServer instance above.
        /// </summary>
        public static FaxCarpetasDaoSqlServer FaxCarpetasDao
        {
            get
            {
                if (faxCarpetasDao == null)
                    faxCarpetasDao = new FaxCarpetasDaoSqlServer();
                return faxCarpetasDao;
            }
        }

        /// <summary>
        /// Lazily builds FaxConfigDaoSqlServer and returns the stored instance afterwards.
        /// </summary>
        public static FaxConfigDaoSqlServer FaxConfigDao
        {
            get
            {
                if (faxConfigDao == null)
                    faxConfigDao = new FaxConfigDaoSqlServer();
                return faxConfigDao;
            }
        }

        /// <summary>
        /// Returns the one FaxDaoSqlServer held in faxDao, created on demand.
        /// </summary>
        public static FaxDaoSqlServer FaxDao
        {
            get
            {
                if (faxDao == null)
                    faxDao = new FaxDaoSqlServer();
                return faxDao;
            }
        }

        /// <summary>
        /// Creates FaxHistorialDaoSqlServer once and shares it with all later callers.
        /// </summary>
        public static FaxHistorialDaoSqlServer FaxHistorialDao
        {
            get
            {
                if (faxHistorialDao == null)
                    faxHistorialDao = new FaxHistorialDaoSqlServer();
                return faxHistorialDao;
            }
        }

        /// <summary>
        /// Returns FaxHistorialExpedientesDaoSqlServer, a separate type and instance from
        /// FaxHistorialDaoSqlServer.
        /// </summary>
        public static FaxHistorialExpedientesDaoSqlServer FaxHistorialExpedientesDao
        {
            get
            {
                if (faxHistorialExpedientesDao == null)
                    faxHistorialExpedientesDao = new FaxHistorialExpedientesDaoSqlServer();
                return faxHistorialExpedientesDao;
            }
        }

        /// <summary>
        /// Lazily creates FormacionBonificadaDaoSqlServer and caches it in formacionBonificadaDAO.
        /// </summary>
        public static FormacionBonificadaDaoSqlServer FormacionBonificadaDAO
        {
            get
            {
                if (formacionBonificadaDAO == null)
                    formacionBonificadaDAO = new FormacionBonificadaDaoSqlServer();
                return formacionBonificadaDAO;
            }
        }

        /// <summary>
        /// Returns the shared FormulariosClientesDaoSqlServer, constructed when its field is null.
        /// </summary>
        public static FormulariosClientesDaoSqlServer FormulariosClientesDaoSqlServer
        {
            get
            {
                if (formulariosClientesDaoSqlServer == null)
                    formulariosClientesDaoSqlServer = new FormulariosClientesDaoSqlServer();
                return formulariosClientesDaoSqlServer;
            }
        }

        /// <summary>
        /// Builds GestorConsultasDaoSqlServer on first access and returns it from
        /// gestorConsultasDAO thereafter.
        /// </summary>
        public static GestorConsultasDaoSqlServer GestorConsultasDAO
        {
            get
            {
                if (gestorConsultasDAO == null)
                    gestorConsultasDAO = new GestorConsultasDaoSqlServer();
                return gestorConsultasDAO;
            }
        }

        /// <summary>
        /// Creates GestorImagenesDaoSqlServer once. The property carries the type's own name.
        /// </summary>
        public static GestorImagenesDaoSqlServer GestorImagenesDaoSqlServer
        {
            get
            {
                if (gestorImagenesDaoSqlServer == null)
                    gestorImagenesDaoSqlServer = new GestorImagenesDaoSqlServer();
                return gestorImagenesDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached GestorTareasDaoSqlServer, creating it only on the first read.
        /// </summary>
        public static GestorTareasDaoSqlServer GestorTareasDAO
        {
            get
            {
                if (gestorTareasDAO == null)
                    gestorTareasDAO = new GestorTareasDaoSqlServer();
                return gestorTareasDAO;
            }
        }

        /// <summary>
        /// Lazily builds GoogleDocsDaoSqlServer and keeps it in googleDocsDAO for every later
        /// caller.
        /// </summary>
        public static GoogleDocsDaoSqlServer GoogleDocsDAO
        {
            get
            {
                if (googleDocsDAO == null)
                    googleDocsDAO = new GoogleDocsDaoSqlServer();
                return googleDocsDAO;
            }
        }

        /// <summary>
        /// Returns one HistorialClientesDaoSqlServer, constructed when historialClientesDAO is
        /// null.
        /// </summary>
        public static HistorialClientesDaoSqlServer HistorialClientesDAO
        {
            get
            {
                if (historialClientesDAO == null)
                    historialClientesDAO = new HistorialClientesDaoSqlServer();
                return historialClientesDAO;
            }
        }

        /// <summary>
        /// Creates HistorialEstadoCitaDaoSqlServer at first use and returns the same object
        /// afterwards.
        /// </summary>
        public static HistorialEstadoCitaDaoSqlServer HistorialEstadoCitaDaoSqlServer
        {
            get
            {
                if (historialEstadoCitaDaoSqlServer == null)
                    historialEstadoCitaDaoSqlServer = new HistorialEstadoCitaDaoSqlServer();
                return historialEstadoCitaDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the shared HistorialExpedientesDaoSqlServer cached in historialExpedientesDAO.
        /// </summary>
        public static HistorialExpedientesDaoSqlServer HistorialExpedientesDAO
        {
            get
            {
                if (historialExpedientesDAO == null)
                    historialExpedientesDAO = new HistorialExpedientesDaoSqlServer();
                return historialExpedientesDAO;
            }
        }

        /// <summary>
        /// Lazily creates JuzgadosDaoEntityFramework and reuses it across callers.
        /// </summary>
        public static JuzgadosDaoEntityFramework JuzgadosDAO
        {
            get
            {
                if (juzgadosDAO == null)
                    juzgadosDAO = new JuzgadosDaoEntityFramework();
                return juzgadosDAO;
            }
        }

        /// <summary>
        /// Returns KitsDaoSqlServer, built once and stored in kitsDaoSqlServer.
        /// </summary>
        public static KitsDaoSqlServer KitsDaoSqlServer
        {
            get
            {
                if (kitsDaoSqlServer == null)
                    kitsDaoSqlServer = new KitsDaoSqlServer();
                return kitsDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates LogsDaoSqlServer on the first read and later returns the cached instance from
        /// logsDao.
        /// </summary>
        public static LogsDaoSqlServer LogsDao
        {
            get
            {
                if (logsDao == null)
                    logsDao = new LogsDaoSqlServer();
                return logsDao;
            }
        }

        /// <summary>
        /// Although named MigracionesDaoSqlServer, this property constructs and returns a
        /// MigracionesDao, cached after the first call.
        /// </summary>
        public static MigracionesDao MigracionesDaoSqlServer
        {
            get
            {
                if (migracionesDaoSqlServer == null)
                    migracionesDaoSqlServer = new MigracionesDao();
                return migracionesDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the single MovimientosStockDaoSqlServer, created only when movimientosStockDAO
        /// is null.
        /// </summary>
        public static MovimientosStockDaoSqlServer MovimientosStockDAO
        {
            get
            {
                if (movimientosStockDAO == null)
                    movimientosStockDAO = new MovimientosStockDaoSqlServer();
                return movimientosStockDAO;
            }
        }

        /// <summary>
        /// Lazily builds NoticiasDaoSqlServer and shares it with every later reader.
        /// </summary>
        public static NoticiasDaoSqlServer NoticiasDAO
        {
            get
            {
                if (noticiasDAO == null)
                    noticiasDAO = new NoticiasDaoSqlServer();
                return noticiasDAO;
            }
        }

        /// <summary>
        /// Creates NotificacionUsuarioDaoSqlServer once. The property name repeats the type name.
        /// </summary>
        public static NotificacionUsuarioDaoSqlServer NotificacionUsuarioDaoSqlServer
        {
            get
            {
                if (notificacionUsuarioDaoSqlServer == null)
                    notificacionUsuarioDaoSqlServer = new NotificacionUsuarioDaoSqlServer();
                return notificacionUsuarioDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached ObligacionesDaoSqlServer from obligacionesDAO, built on demand.
        /// </summary>
        public static ObligacionesDaoSqlServer ObligacionesDAO
        {
            get
            {
                if (obligacionesDAO == null)
                    obligacionesDAO = new ObligacionesDaoSqlServer();
                return obligacionesDAO;
            }
        }

        /// <summary>
        /// Lazily creates OdontogramasDaoSqlServer and returns the stored object on later reads.
        /// </summary>
        public static OdontogramasDaoSqlServer OdontogramasDAO
        {
            get
            {
                if (odontogramasDAO == null)
                    odontogramasDAO = new OdontogramasDaoSqlServer();
                return odontogramasDAO;
            }
        }

        /// <summary>
        /// Returns one OneToOneDaoSqlServer, constructed at first access.
        /// </summary>
        public static OneToOneDaoSqlServer OneToOneDaoSqlServer
        {
            get
            {
                if (oneToOneDaoSqlServer == null)
                    oneToOneDaoSqlServer = new OneToOneDaoSqlServer();
                return oneToOneDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates OperadorDaoSqlServer when operadorDAO is null and otherwise returns the existing
        /// one.
        /// </summary>
        public static OperadorDaoSqlServer OperadorDAO
        {
            get
            {
                if (operadorDAO == null)
                    operadorDAO = new OperadorDaoSqlServer();
                return operadorDAO;
            }
        }

        /// <summary>
        /// Returns the shared OportunidadesDaoSqlServer, built once and cached.
        /// </summary>
        public static OportunidadesDaoSqlServer OportunidadesDAO
        {
            get
            {
                if (oportunidadesDAO == null)
                    oportunidadesDAO = new OportunidadesDaoSqlServer();
                return oportunidadesDAO;
            }
        }

        /// <summary>
        /// Lazily builds PerfilDaoSqlServer and keeps it in perfilDAO.
        /// </summary>
        public static PerfilDaoSqlServer PerfilDAO
        {
            get
            {
                if (perfilDAO == null)
                    perfilDAO = new PerfilDaoSqlServer();
                return perfilDAO;
            }
        }

        /// <summary>
        /// Returns the cached PeriodontogramasDaoSqlServer, separate from the
        /// OdontogramasDaoSqlServer instance.
        /// </summary>
        public static PeriodontogramasDaoSqlServer PeriodontogramasDAO
        {
            get
            {
                if (periodontogramasDAO == null)
                    periodontogramasDAO = new PeriodontogramasDaoSqlServer();
                return periodontogramasDAO;
            }
        }

        /// <summary>
        /// Creates PeritosPersonalDaoSqlServer on the first read and reuses it afterwards.
        /// </summary>
        public static PeritosPersonalDaoSqlServer PeritosPersonalDAO
        {
            get
            {
                if (peritosPersonalDAO == null)
                    peritosPersonalDAO = new PeritosPersonalDaoSqlServer();
                return peritosPersonalDAO;
            }
        }

        /// <summary>
        /// Returns one PerjudicadosDaoSqlServer, stored in perjudicadosDao after construction.
        /// </summary>
        public static PerjudicadosDaoSqlServer PerjudicadosDao
        {
            get
            {
                if (perjudicadosDao == null)
                    perjudicadosDao = new PerjudicadosDaoSqlServer();
                return perjudicadosDao;
            }
        }

        /// <summary>
        /// Checks and fills the permisosDao field. When it is null, a new permisosDao is built and
        /// kept for all later callers.
        /// </summary>
        public static permisosDao PermisosDao
        {
            get
            {
                if (permisosDao == null)
                    permisosDao = new permisosDao();
                return permisosDao;
            }
        }

        /// <summary>
        /// Lazily creates PermisosEmpresaDaoSqlServer, independent of the permisosDao and
        /// permisousuarioDaoSqlServer instances.
        /// </summary>
        public static PermisosEmpresaDaoSqlServer PermisosEmpresaDaoSqlServer
        {
            get
            {
                if (permisosEmpresaDaoSqlServer == null)
                    permisosEmpresaDaoSqlServer = new PermisosEmpresaDaoSqlServer();
                return permisosEmpresaDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached PersoCampoActuaciDaoSqlServer, created only on first access.
        /// </summary>
        public static PersoCampoActuaciDaoSqlServer PersoCampoActuaciDaoSqlServer
        {
            get
            {
                if (persoCampoActuaciDaoSqlServer == null)
                    persoCampoActuaciDaoSqlServer = new PersoCampoActuaciDaoSqlServer();
                return persoCampoActuaciDaoSqlServer;
            }
        }

        /// <summary>
        /// Builds PersoDaoSqlServer when persoDAO is null and returns it on every later read.
        /// </summary>
        public static PersoDaoSqlServer PersoDAO
        {
            get
            {
                if (persoDAO == null)
                    persoDAO = new PersoDaoSqlServer();
                return persoDAO;
            }
        }

        /// <summary>
        /// Creates PesosEstaturasDaoSqlServer once and shares that object.
        /// </summary>
        public static PesosEstaturasDaoSqlServer PesosEstaturasDaoSqlServer
        {
            get
            {
                if (pesosEstaturasDaoSqlServer == null)
                    pesosEstaturasDaoSqlServer = new PesosEstaturasDaoSqlServer();
                return pesosEstaturasDaoSqlServer;
            }
        }

        /// <summary>
        /// The type pestanasActuMutuaDaoSqlServer starts in lower case while the property starts in
        /// upper case. The getter caches one instance in pestanasActuMutuaDao.
        /// </summary>
        public static pestanasActuMutuaDaoSqlServer PestanasActuMutuaDao
        {
            get
            {
                if (pestanasActuMutuaDao == null)
                    pestanasActuMutuaDao = new pestanasActuMutuaDaoSqlServer();
                return pestanasActuMutuaDao;
            }
        }

        /// <summary>
        /// Returns one PeticionCliDaoSqlServer, built on the first read.
        /// </summary>
        public static PeticionCliDaoSqlServer PeticionCliDaoSqlServer
        {
            get
            {
                if (peticionCliDaoSqlServer == null)
                    peticionCliDaoSqlServer = new PeticionCliDaoSqlServer();
                return peticionCliDaoSqlServer;
            }
        }

        /// <summary>
        /// Lazily creates PeticionConfigDaoSqlServer, a separate instance from
        /// PeticionCliDaoSqlServer.
        /// </summary>
        public static PeticionConfigDaoSqlServer PeticionConfigDaoSqlServer
        {
            get
            {
                if (peticionConfigDaoSqlServer == null)
                    peticionConfigDaoSqlServer = new PeticionConfigDaoSqlServer();
                return peticionConfigDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the shared PlantillasDaoSqlServer cached in plantillasDao.
        /// </summary>
        public static PlantillasDaoSqlServer PlantillasDao
        {
            get
            {
                if (plantillasDao == null)
                    plantillasDao = new PlantillasDaoSqlServer();
                return plantillasDao;
            }
        }

        /// <summary>
        /// Creates PlantillasHtmlDaoSqlServer once and returns it from plantillasHtmlDao
        /// afterwards.
        /// </summary>
        public static PlantillasHtmlDaoSqlServer PlantillasHtmlDao
        {
            get
            {
                if (plantillasHtmlDao == null)
                    plantillasHtmlDao = new PlantillasHtmlDaoSqlServer();
                return plantillasHtmlDao;
            }
        }

        /// <summary>
        /// Lazily builds PlantillasNotasDaoSqlServer and reuses it for every caller.
        /// </summary>
        public static PlantillasNotasDaoSqlServer PlantillasNotasDao
        {
            get
            {
                if (plantillasNotasDao == null)
                    plantillasNotasDao = new PlantillasNotasDaoSqlServer();
                return plantillasNotasDao;
            }
        }

        /// <summary>
        /// Returns one PlantillasNotasPorTipoDaoSqlServer, separate from the
        /// PlantillasNotasDaoSqlServer instance.
        /// </summary>
        public static PlantillasNotasPorTipoDaoSqlServer PlantillasNotasPorTipoDao
        {
            get
            {
                if (plantillasNotasPorTipoDao == null)
                    plantillasNotasPorTipoDao = new PlantillasNotasPorTipoDaoSqlServer();
                return plantillasNotasPorTipoDao;
            }
        }

        /// <summary>
        /// Creates PoderesDaoSqlServer when poderesDAO is null and otherwise returns the stored
        /// object.
        /// </summary>
        public static PoderesDaoSqlServer PoderesDAO
        {
            get
            {
                if (poderesDAO == null)
                    poderesDAO = new PoderesDaoSqlServer();
                return poderesDAO;
            }
        }

        /// <summary>
        /// Returns the cached PredefinidosDaoSqlServer, built on demand.
        /// </summary>
        public static PredefinidosDaoSqlServer PredefinidosDaoSqlServer
        {
            get
            {
                if (predefinidosDaoSqlServer == null)
                    predefinidosDaoSqlServer = new PredefinidosDaoSqlServer();
                return predefinidosDaoSqlServer;
            }
        }

        /// <summary>
        /// Lazily creates PrevcobrosExpalumnosDaoSqlServer and keeps it for later reads.
        /// </summary>
        public static PrevcobrosExpalumnosDaoSqlServer PrevcobrosExpalumnosDaoSqlServer
        {
            get
            {
                if (prevcobrosExpalumnosDaoSqlServer == null)
                    prevcobrosExpalumnosDaoSqlServer = new PrevcobrosExpalumnosDaoSqlServer();
                return prevcobrosExpalumnosDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns one PreviCliXDaoSqlServer, constructed at first access and stored in
        /// previCliXDAO.
        /// </summary>
        public static PreviCliXDaoSqlServer PreviCliXDAO
        {
            get
            {
                if (previCliXDAO == null)
                    previCliXDAO = new PreviCliXDaoSqlServer();
                return previCliXDAO;
            }
        }

        /// <summary>
        /// Creates PreviExpXDaoSqlServer once, independent of the PreviCliXDaoSqlServer instance.
        /// </summary>
        public static PreviExpXDaoSqlServer PreviExpXDAO
        {
            get
            {
                if (previExpXDAO == null)
                    previExpXDAO = new PreviExpXDaoSqlServer();
                return previExpXDAO;
            }
        }

        /// <summary>
        /// Returns the shared ProcuradoresDaoEntityFramework cached in procuradoresDAO.
        /// </summary>
        public static ProcuradoresDaoEntityFramework ProcuradoresDAO
        {
            get
            {
                if (procuradoresDAO == null)
                    procuradoresDAO = new ProcuradoresDaoEntityFramework();
                return procuradoresDAO;
            }
        }

        /// <summary>
        /// Lazily builds ProformasDaoSqlServer and returns the same instance thereafter.
        /// </summary>
        public static ProformasDaoSqlServer ProformasDAO
        {
            get
            {
                if (proformasDAO == null)
                    proformasDAO = new ProformasDaoSqlServer();
                return proformasDAO;
            }
        }

        /// <summary>
        /// Creates PropiedadesAdjunDaoSqlServer on the first read and reuses it.
        /// </summary>
        public static PropiedadesAdjunDaoSqlServer PropiedadesAdjunDaoSqlServer
        {
            get
            {
                if (propiedadesAdjunDaoSqlServer == null)
                    propiedadesAdjunDaoSqlServer = new PropiedadesAdjunDaoSqlServer();
                return propiedadesAdjunDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns one ProyectosDaoSqlServer, constructed only when its field is null.
        /// </summary>
        public static ProyectosDaoSqlServer ProyectosDaoSqlServer
        {
            get
            {
                if (proyectosDaoSqlServer == null)
                    proyectosDaoSqlServer = new ProyectosDaoSqlServer();
                return proyectosDaoSqlServer;
            }
        }

        /// <summary>
        /// The property, the field type and the constructed type are all QueryPersoDao. One
        /// instance lives in queryPersoDao.
        /// </summary>
        public static QueryPersoDao QueryPersoDao
        {
            get
            {
                if (queryPersoDao == null)
                    queryPersoDao = new QueryPersoDao();
                return queryPersoDao;
            }
        }

        /// <summary>
        /// Lazily creates RecetasAdjuntosDaoSqlServer and returns the stored object afterwards.
        /// </summary>
        public static RecetasAdjuntosDaoSqlServer RecetasAdjuntosDaoSqlServer
        {
            get
            {
                if (recetasAdjuntosDaoSqlServer == null)
                    recetasAdjuntosDaoSqlServer = new RecetasAdjuntosDaoSqlServer();
                return recetasAdjuntosDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached RecetasMedicasDaoSqlServer, built on demand.
        /// </summary>
        public static RecetasMedicasDaoSqlServer RecetasMedicasDaoSqlServer
        {
            get
            {
                if (recetasMedicasDaoSqlServer == null)
                    recetasMedicasDaoSqlServer = new RecetasMedicasDaoSqlServer();
                return recetasMedicasDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates RecetasXMLDaoSqlServer once, as a separate instance from the other Recetas DAOs
        /// here.
        /// </summary>
        public static RecetasXMLDaoSqlServer RecetasXMLDaoSqlServer
        {
            get
            {
                if (recetasXMLDaoSqlServer == null)
                    recetasXMLDaoSqlServer = new RecetasXMLDaoSqlServer();
                return recetasXMLDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns one RecibosDaoSqlServer, stored in recibosDaoSqlServer after the first read.
        /// </summary>
        public static RecibosDaoSqlServer RecibosDaoSqlServer
        {
            get
            {
                if (recibosDaoSqlServer == null)
                    recibosDaoSqlServer = new RecibosDaoSqlServer();
                return recibosDaoSqlServer;
            }
        }

        /// <summary>
        /// Lazily builds RecordatoriosDaoSqlServer and shares it with later callers.
        /// </summary>
        public static RecordatoriosDaoSqlServer RecordatoriosDao
        {
            get
            {
                if (recordatoriosDao == null)
                    recordatoriosDao = new RecordatoriosDaoSqlServer();
                return recordatoriosDao;
            }
        }

        /// <summary>
        /// Returns the cached SegCamasDaoSqlServer, created when segCamasDao is null.
        /// </summary>
        public static SegCamasDaoSqlServer SegCamasDao
        {
            get
            {
                if (segCamasDao == null)
                    segCamasDao = new SegCamasDaoSqlServer();
                return segCamasDao;
            }
        }

        /// <summary>
        /// Creates SegSofasDaoSqlServer once, separate from the SegCamasDaoSqlServer instance.
        /// </summary>
        public static SegSofasDaoSqlServer SegSofasDao
        {
            get
            {
                if (segSofasDao == null)
                    segSofasDao = new SegSofasDaoSqlServer();
                return segSofasDao;
            }
        }

        /// <summary>
        /// Returns one SegexpAlumnosDaoSqlServer, built on first access.
        /// </summary>
        public static SegexpAlumnosDaoSqlServer SegexpAlumnosDaoSqlServer
        {
            get
            {
                if (segexpAlumnosDaoSqlServer == null)
                    segexpAlumnosDaoSqlServer = new SegexpAlumnosDaoSqlServer();
                return segexpAlumnosDaoSqlServer;
            }
        }

        /// <summary>
        /// Lazily creates SkydriveDaoSqlServer and keeps it in skydriveDAO.
        /// </summary>
        public static SkydriveDaoSqlServer SkydriveDAO
        {
            get
            {
                if (skydriveDAO == null)
                    skydriveDAO = new SkydriveDaoSqlServer();
                return skydriveDAO;
            }
        }

        /// <summary>
        /// Returns the shared TipoPreviasDaoSqlServer, constructed on demand.
        /// </summary>
        public static TipoPreviasDaoSqlServer TipoPreviasDaoSqlServer
        {
            get
            {
                if (tipoPreviasDaoSqlServer == null)
                    tipoPreviasDaoSqlServer = new TipoPreviasDaoSqlServer();
                return tipoPreviasDaoSqlServer;
            }
        }

        /// <summary>
        /// Creates TurnoDaoSqlServer once and returns it from turnoDao afterwards.
        /// </summary>
        public static TurnoDaoSqlServer TurnoDao
        {
            get
            {
                if (turnoDao == null)
                    turnoDao = new TurnoDaoSqlServer();
                return turnoDao;
            }
        }

        /// <summary>
        /// Returns one TurnoPredefinidoDaoSqlServer, separate from the TurnoDaoSqlServer instance.
        /// </summary>
        public static TurnoPredefinidoDaoSqlServer TurnoPredefinidoDao
        {
            get
            {
                if (turnoPredefinidoDao == null)
                    turnoPredefinidoDao = new TurnoPredefinidoDaoSqlServer();
                return turnoPredefinidoDao;
            }
        }

        /// <summary>
        /// Lazily builds UsuariosAutoDaoSqlServer and reuses it.
        /// </summary>
        public static UsuariosAutoDaoSqlServer UsuariosAutoDaoSqlServer
        {
            get
            {
                if (usuariosAutoDaoSqlServer == null)
                    usuariosAutoDaoSqlServer = new UsuariosAutoDaoSqlServer();
                return usuariosAutoDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached UsuariosDaoSqlServer, distinct from the UsuariosAutoDaoSqlServer
        /// instance.
        /// </summary>
        public static UsuariosDaoSqlServer UsuariosDAO
        {
            get
            {
                if (usuariosDAO == null)
                    usuariosDAO = new UsuariosDaoSqlServer();
                return usuariosDAO;
            }
        }

        /// <summary>
        /// Creates VacunasDaoSqlServer at first read and returns the same object afterwards.
        /// </summary>
        public static VacunasDaoSqlServer VacunasDaoSqlServer
        {
            get
            {
                if (vacunasDaoSqlServer == null)
                    vacunasDaoSqlServer = new VacunasDaoSqlServer();
                return vacunasDaoSqlServer;
            }
        }

        /// <summary>
        /// The property and its field end in Sqlserver while the type ends in SqlServer. The getter
        /// builds that type once.
        /// </summary>
        public static ValoracionActuacionClienteDaoSqlServer ValoracionActuacionClienteDaoSqlserver
        {
            get
            {
                if (valoracionActuacionClienteDaoSqlserver == null)
                    valoracionActuacionClienteDaoSqlserver = new ValoracionActuacionClienteDaoSqlServer();
                return valoracionActuacionClienteDaoSqlserver;
            }
        }

        /// <summary>
        /// This getter fills only vencimientosDAO. Reading VencimientosDaoSqlServer below builds a
        /// second VencimientosDaoSqlServer, so one read of each property leaves two live instances.
        /// </summary>
        public static VencimientosDaoSqlServer VencimientosDAO
        {
            get
            {
                if (vencimientosDAO == null)
                    vencimientosDAO = new VencimientosDaoSqlServer();
                return vencimientosDAO;
            }
        }

        /// <summary>
        /// Checks vencimientosDaoSqlServer, not vencimientosDAO, so its result is never the object
        /// that VencimientosDAO returns.
        /// </summary>
        public static VencimientosDaoSqlServer VencimientosDaoSqlServer
        {
            get
            {
                if (vencimientosDaoSqlServer == null)
                    vencimientosDaoSqlServer = new VencimientosDaoSqlServer();
                return vencimientosDaoSqlServer;
            }
        }

        /// <summary>
        /// The property and its type are both VisualizacionDao. One instance is cached in
        /// visualizacionDao.
        /// </summary>
        public static VisualizacionDao VisualizacionDao
        {
            get
            {
                if (visualizacionDao == null)
                    visualizacionDao = new VisualizacionDao();
                return visualizacionDao;
            }
        }

        /// <summary>
        /// Returns _audiometriaDaoSqlServer, creating an audiometriaDaoSqlServer there when it is
        /// null. The property shares its type's name.
        /// </summary>
        public static audiometriaDaoSqlServer audiometriaDaoSqlServer
        {
            get
            {
                if (_audiometriaDaoSqlServer == null)
                    _audiometriaDaoSqlServer = new audiometriaDaoSqlServer();
                return _audiometriaDaoSqlServer;
            }
        }

        /// <summary>
        /// configDMDao returns a configDMDaoSqlServer cached in _configDMDao, created on the first
        /// read.
        /// </summary>
        public static configDMDaoSqlServer configDMDao
        {
            get
            {
                if (_configDMDao == null)
                    _configDMDao = new configDMDaoSqlServer();
                return _configDMDao;
            }
        }

        /// <summary>
        /// etiquetasiniDaoSqlServer returns an EtiquetasIniDaoSqlServer. The property and the type
        /// differ in capitalisation, and the instance lives in _etiquetasiniDaoSqlServer.
        /// </summary>
        public static EtiquetasIniDaoSqlServer etiquetasiniDaoSqlServer
        {
            get
            {
                if (_etiquetasiniDaoSqlServer == null)
                    _etiquetasiniDaoSqlServer = new EtiquetasIniDaoSqlServer();
                return _etiquetasiniDaoSqlServer;
            }
        }

        /// <summary>
        /// linksDao lazily builds LinksDaoSqlServer and keeps it in _linksDao.
        /// </summary>
        public static LinksDaoSqlServer linksDao
        {
            get
            {
                if (_linksDao == null)
                    _linksDao = new LinksDaoSqlServer();
                return _linksDao;
            }
        }

        /// <summary>
        /// Creates a permisousuarioDaoSqlServer once in _permisousuarioDaoSqlServer, separate from
        /// the PermisosDao and PermisosEmpresaDaoSqlServer instances.
        /// </summary>
        public static permisousuarioDaoSqlServer permisousuarioDaoSqlServer
        {
            get
            {
                if (_permisousuarioDaoSqlServer == null)
                    _permisousuarioDaoSqlServer = new permisousuarioDaoSqlServer();
                return _permisousuarioDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached tipoirpfDaoSqlServer from _tipoirpfDaoSqlServer, built on demand.
        /// </summary>
        public static tipoirpfDaoSqlServer tipoirpfDaoSqlServer
        {
            get
            {
                if (_tipoirpfDaoSqlServer == null)
                    _tipoirpfDaoSqlServer = new tipoirpfDaoSqlServer();
                return _tipoirpfDaoSqlServer;
            }
        }

        /// <summary>
        /// Returns the cached tipoivaDaoSqlServer from _tipoivaDaoSqlServer. As with every getter
        /// here, a successful read never yields null, since new cannot produce null.
        /// </summary>
        public static tipoivaDaoSqlServer tipoivaDaoSqlServer
        {
            get
            {
                if (_tipoivaDaoSqlServer == null)
                    _tipoivaDaoSqlServer = new tipoivaDaoSqlServer();
                return _tipoivaDaoSqlServer;
            }
        }
    }
}
