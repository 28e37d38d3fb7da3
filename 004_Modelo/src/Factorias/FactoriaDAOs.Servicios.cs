// DAO instances the services use that FactoriaDAOs.Pendientes.cs does not list.
using Modelo.DAOs.AseguradosDao;
using Modelo.DAOs.BancosDao;
using Modelo.DAOs.BicBancosDao;
using Modelo.DAOs.LesionadDao;
using Modelo.DAOs.SegurosDao;
using Modelo.DAOs.BloqueoFichaDao;
using Modelo.DAOs.BusquedaDao.BrimeTiaDao;
using Modelo.DAOs.CamposObligatoriosDao;
using Modelo.DAOs.CarpetasDocDao;
using Modelo.DAOs.CloudClienteServidorDao;
using Modelo.DAOs.ClientesResumenDao;
using Modelo.DAOs.ColitigantesDao;
using Modelo.DAOs.ConfigValoresDao;
using Modelo.DAOs.DañosDao;
using Modelo.DAOs.DiagnosticosDao;
using Modelo.DAOs.DireccionesDao;
using Modelo.DAOs.DispositivoDao;
using Modelo.DAOs.FicherosPersonalesDao;
using Modelo.DAOs.GruposContactosDao;
using Modelo.DAOs.InformesAutoDao;
using Modelo.DAOs.IntranetArbolDao;
using Modelo.DAOs.MandrillDao;
using Modelo.DAOs.MensajesIntDao;
using Modelo.DAOs.OporPredefConceptosPermitidosDao;
using Modelo.DAOs.OporPredefCuentasDao;
using Modelo.DAOs.OporResumenDao;
using Modelo.DAOs.OrganismosDao;
using Modelo.DAOs.RemesasDao;
using Modelo.DAOs.RepartoAutomatico;
using Modelo.DAOs.SegCliDerDao;
using Modelo.DAOs.TipoFactPetDao;
using Modelo.DAOs.ValoresPerfilDao;

namespace Modelo.Factorias
{
    public static partial class FactoriaDAOs
    {
        /// <summary>
        /// Each static field caches one DAO for the whole process. It has no initializer, so it
        /// stays null until its matching property below is first read, and no DAO constructor runs
        /// when the class itself loads.
        /// </summary>
        static BancosDaoSqlServer bancosDAO;
        static BicBancosDaoSqlServer bicBancosDAO;
        static LesionadDaoSqlServer lesionadDAO;
        static SegurosDaoSqlServer segurosDAO;
        static BloqueoFichaDaoSqlServer bloqueoFichaDAO;
        static BrimeTiaDaoSqlServer brimeTiaDAO;
        /// <summary>
        /// Unlike its neighbours, this field is named dañosDao2, and only the DañosDao property
        /// reads or assigns it. Renaming either one must keep the two paired.
        /// </summary>
        static DañosDaoSqlServer dañosDao2;
        static FicherosPersonalesDaoSqlServer ficherosPersonalesDAO;
        static GruposContactosDaoSqlServer gruposContactosDAO;
        static IntranetArbolDaoSqlServer intranetArbolDAO;
        static OporResumenDaoSqlServer oporResumenDAO;
        /// <summary>
        /// Organismos, and Colitigantes further down, are held as their EntityFramework classes
        /// rather than a SqlServer class. The property exposes that concrete type, so callers
        /// compile against it directly.
        /// </summary>
        static OrganismosDaoEntityFramework organismosDAO;
        static RemesasDaoSqlServer remesasDAO;
        static RepartoAutomaticoDaoSqlServer repartoAutomaticoDAO;
        static TipoFactPetDaoSqlServer tipoFactPetDAO;
        /// <summary>
        /// ValoresPerfilDao, ClientesResumenDao and the two Mandrill types are stored under their
        /// own class names. As with every field here, the declared type is exactly what the public
        /// property hands out.
        /// </summary>
        static ValoresPerfilDao valoresPerfilDAO;
        static SegCliDerDaoSqlServer segCliDerDaoSqlServer;
        static DispositivoDaoSqlServer dispositivoDaoSqlServer;
        static MandrillOpcionesDAO mandrillOpcionesDAO;
        static MandrillBlacklistDAO mandrillBlacklistDAO;
        static AseguradosDaoSqlServer aseguradosDAO;
        static ColitigantesDaoEntityFrameWork colitigantesDAO;
        static ClientesResumenDao clientesResumenDAO;
        static CarpetasDocDaoSqlServer carpetasDocDAO;
        static ConfigValoresDaoSqlServer configValoresDaoSqlServer;
        static DireccionesDaoSqlServer direccionesDAO;
        static DiagnosticosDaoSqlServer diagnosticosDaoSqlServer;
        static OporPredefCuentasDaoSqlServer oporPredefCuentasDaoSqlServer;
        static OporPredefConceptosPermitidosDaoSqlServer oporPredefConceptosPermitidosDaoSqlServer;
        static InformesAutoDaoSqlServer informesAutoDao;
        static MensajesIntDaoSqlServer mensajesIntDaoSqlServer;
        static CamposObligatoriosDaoSqlServer camposObligatoriosDAO;
        static CloudClienteServidorDaoSqlServer cloudClienteServidorDAO;

        /// <summary>
        /// Every property follows the same steps: read the field, construct the DAO if it is still
        /// null, store it, and return the stored reference. After the first successful read, each
        /// later call returns that same object. If a constructor throws, nothing is stored, the
        /// field stays null, and the next read tries again.
        /// </summary>
        public static BancosDaoSqlServer BancosDAO { get { if (bancosDAO == null) bancosDAO = new BancosDaoSqlServer(); return bancosDAO; } }
        public static BicBancosDaoSqlServer BicBancosDAO { get { if (bicBancosDAO == null) bicBancosDAO = new BicBancosDaoSqlServer(); return bicBancosDAO; } }
        public static LesionadDaoSqlServer LesionadDAO { get { if (lesionadDAO == null) lesionadDAO = new LesionadDaoSqlServer(); return lesionadDAO; } }
        public static SegurosDaoSqlServer SegurosDAO { get { if (segurosDAO == null) segurosDAO = new SegurosDaoSqlServer(); return segurosDAO; } }
        public static BloqueoFichaDaoSqlServer BloqueoFichaDAO { get { if (bloqueoFichaDAO == null) bloqueoFichaDAO = new BloqueoFichaDaoSqlServer(); return bloqueoFichaDAO; } }
        public static BrimeTiaDaoSqlServer BrimeTiaDAO { get { if (brimeTiaDAO == null) brimeTiaDAO = new BrimeTiaDaoSqlServer(); return brimeTiaDAO; } }
        /// <summary>
        /// Reads and writes dañosDao2, so this is the one place where the property name and the
        /// field name differ in more than case.
        /// </summary>
        public static DañosDaoSqlServer DañosDao { get { if (dañosDao2 == null) dañosDao2 = new DañosDaoSqlServer(); return dañosDao2; } }
        public static FicherosPersonalesDaoSqlServer FicherosPersonalesDAO { get { if (ficherosPersonalesDAO == null) ficherosPersonalesDAO = new FicherosPersonalesDaoSqlServer(); return ficherosPersonalesDAO; } }
        public static GruposContactosDaoSqlServer GruposContactosDAO { get { if (gruposContactosDAO == null) gruposContactosDAO = new GruposContactosDaoSqlServer(); return gruposContactosDAO; } }
        public static IntranetArbolDaoSqlServer IntranetArbolDAO { get { if (intranetArbolDAO == null) intranetArbolDAO = new IntranetArbolDaoSqlServer(); return intranetArbolDAO; } }
        public static OporResumenDaoSqlServer OporResumenDAO { get { if (oporResumenDAO == null) oporResumenDAO = new OporResumenDaoSqlServer(); return oporResumenDAO; } }
        /// <summary>
        /// Returns the EntityFramework class. Swapping in another implementation changes this
        /// property's public type for every caller that relies on it.
        /// </summary>
        public static OrganismosDaoEntityFramework OrganismosDAO { get { if (organismosDAO == null) organismosDAO = new OrganismosDaoEntityFramework(); return organismosDAO; } }
        public static RemesasDaoSqlServer RemesasDAO { get { if (remesasDAO == null) remesasDAO = new RemesasDaoSqlServer(); return remesasDAO; } }
        public static RepartoAutomaticoDaoSqlServer RepartoAutomaticoDAO { get { if (repartoAutomaticoDAO == null) repartoAutomaticoDAO = new RepartoAutomaticoDaoSqlServer(); return repartoAutomaticoDAO; } }
        public static TipoFactPetDaoSqlServer TipoFactPetDAO { get { if (tipoFactPetDAO == null) tipoFactPetDAO = new TipoFactPetDaoSqlServer(); return tipoFactPetDAO; } }
        /// <summary>
        /// Built with the parameterless constructor like every other DAO here, so any setup a DAO
        /// needs must happen inside its own class rather than in this factory.
        /// </summary>
        public static ValoresPerfilDao ValoresPerfilDAO { get { if (valoresPerfilDAO == null) valoresPerfilDAO = new ValoresPerfilDao(); return valoresPerfilDAO; } }
        /// <summary>
        /// Here the property has the same name as its type, which C# permits. Inside the getter,
        /// the new expression still binds to the type, while callers reach the cached instance
        /// through FactoriaDAOs.SegCliDerDaoSqlServer. Dispositivo, ConfigValores, Diagnosticos,
        /// both OporPredef properties and MensajesInt follow the same pattern.
        /// </summary>
        public static SegCliDerDaoSqlServer SegCliDerDaoSqlServer { get { if (segCliDerDaoSqlServer == null) segCliDerDaoSqlServer = new SegCliDerDaoSqlServer(); return segCliDerDaoSqlServer; } }
        public static DispositivoDaoSqlServer DispositivoDaoSqlServer { get { if (dispositivoDaoSqlServer == null) dispositivoDaoSqlServer = new DispositivoDaoSqlServer(); return dispositivoDaoSqlServer; } }
        /// <summary>
        /// Each Mandrill property fills only its own field, so reading MandrillOpcionesDAO never
        /// creates the blacklist DAO, and reading MandrillBlacklistDAO never creates the options
        /// DAO.
        /// </summary>
        public static MandrillOpcionesDAO MandrillOpcionesDAO { get { if (mandrillOpcionesDAO == null) mandrillOpcionesDAO = new MandrillOpcionesDAO(); return mandrillOpcionesDAO; } }
        public static MandrillBlacklistDAO MandrillBlacklistDAO { get { if (mandrillBlacklistDAO == null) mandrillBlacklistDAO = new MandrillBlacklistDAO(); return mandrillBlacklistDAO; } }
        public static AseguradosDaoSqlServer AseguradosDAO { get { if (aseguradosDAO == null) aseguradosDAO = new AseguradosDaoSqlServer(); return aseguradosDAO; } }
        /// <summary>
        /// The second EntityFramework-backed DAO in this class. Like OrganismosDAO, it is created
        /// once and shared by every caller of the factory.
        /// </summary>
        public static ColitigantesDaoEntityFrameWork ColitigantesDAO { get { if (colitigantesDAO == null) colitigantesDAO = new ColitigantesDaoEntityFrameWork(); return colitigantesDAO; } }
        public static ClientesResumenDao ClientesResumenDAO { get { if (clientesResumenDAO == null) clientesResumenDAO = new ClientesResumenDao(); return clientesResumenDAO; } }
        public static CarpetasDocDaoSqlServer CarpetasDocDAO { get { if (carpetasDocDAO == null) carpetasDocDAO = new CarpetasDocDaoSqlServer(); return carpetasDocDAO; } }
        /// <summary>
        /// Uses the same-name pattern as SegCliDerDaoSqlServer: callers write
        /// FactoriaDAOs.ConfigValoresDaoSqlServer and get the cached instance, not the type.
        /// </summary>
        public static ConfigValoresDaoSqlServer ConfigValoresDaoSqlServer { get { if (configValoresDaoSqlServer == null) configValoresDaoSqlServer = new ConfigValoresDaoSqlServer(); return configValoresDaoSqlServer; } }
        public static DireccionesDaoSqlServer DireccionesDAO { get { if (direccionesDAO == null) direccionesDAO = new DireccionesDaoSqlServer(); return direccionesDAO; } }
        public static DiagnosticosDaoSqlServer DiagnosticosDaoSqlServer { get { if (diagnosticosDaoSqlServer == null) diagnosticosDaoSqlServer = new DiagnosticosDaoSqlServer(); return diagnosticosDaoSqlServer; } }
        public static OporPredefCuentasDaoSqlServer OporPredefCuentasDaoSqlServer { get { if (oporPredefCuentasDaoSqlServer == null) oporPredefCuentasDaoSqlServer = new OporPredefCuentasDaoSqlServer(); return oporPredefCuentasDaoSqlServer; } }
        public static OporPredefConceptosPermitidosDaoSqlServer OporPredefConceptosPermitidosDaoSqlServer { get { if (oporPredefConceptosPermitidosDaoSqlServer == null) oporPredefConceptosPermitidosDaoSqlServer = new OporPredefConceptosPermitidosDaoSqlServer(); return oporPredefConceptosPermitidosDaoSqlServer; } }
        /// <summary>
        /// The property name InformesAutoDao drops the SqlServer suffix, but it still returns the
        /// InformesAutoDaoSqlServer instance stored in informesAutoDao.
        /// </summary>
        public static InformesAutoDaoSqlServer InformesAutoDao { get { if (informesAutoDao == null) informesAutoDao = new InformesAutoDaoSqlServer(); return informesAutoDao; } }
        public static MensajesIntDaoSqlServer MensajesIntDaoSqlServer { get { if (mensajesIntDaoSqlServer == null) mensajesIntDaoSqlServer = new MensajesIntDaoSqlServer(); return mensajesIntDaoSqlServer; } }
        public static CamposObligatoriosDaoSqlServer CamposObligatoriosDAO { get { if (camposObligatoriosDAO == null) camposObligatoriosDAO = new CamposObligatoriosDaoSqlServer(); return camposObligatoriosDAO; } }
        /// <summary>
        /// The last of the lazily built DAOs. A DAO added to this class needs both a field above,
        /// left null, and a getter of this same shape. Without the field it is never cached, and a
        /// getter that skips the assignment builds a new instance on every read.
        /// </summary>
        public static CloudClienteServidorDaoSqlServer CloudClienteServidorDAO { get { if (cloudClienteServidorDAO == null) cloudClienteServidorDAO = new CloudClienteServidorDaoSqlServer(); return cloudClienteServidorDAO; } }
    }
}
