/*
 * Declares two enumerations, shared static constants and a set of data-access fields for the rest
 * of this partial class. The static list and folder names belong to the type, so any code can read
 * them without an instance. Each DAO field is an instance field, set from a FactoriaDAOs property
 * when a ServicioAdjuntos object is created. The other parts of the class can therefore use these
 * fields without any setup call.
 */
using DevExpress.Pdf;
using DevExpress.Pdf.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using Google.GData.Client;
using Modelo.DAOs;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.AdjuntosContrariosDao;
using Modelo.DAOs.AdjuntosExpedientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.Adjuntos;
using Modelo.DAOs.AdjuntosTablaAttachDao;
using Modelo.DAOs.AdjuntosTablaPersXadjDao;
using Modelo.DAOs.ArticulosDao;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.DatosSocialesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.DAOs.ObligacionesDao;
using Modelo.DAOs.OportunidadesDao;
using Modelo.DAOs.PoderesDao;
using Modelo.DAOs.VencimientosDao;
using Modelo.DocSign.DAOs;
using Modelo.DTOs;
using Modelo.DTOs.Actuaciones;
using Modelo.DTOs.CobrosDTO;
using Modelo.DTOs.HistoricoHonorariosDTO;
using Modelo.DTOs.Obligaciones;
using Modelo.DTOs.OBJetosTablas;
using Modelo.DTOs.Oportunidades;
using Modelo.DTOs.Outlook;
using Modelo.DTOs.TablasAttach;
using Modelo.DTOs.Tareas;
using Modelo.Factorias;
using Modelo.Servicios.ServicioExpedientes;
using NCalc;
using Newtonsoft.Json;
using Org.BouncyCastle.Utilities;
using System.Collections.Generic;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        #region Enumeraciones
        /// <summary>
        /// Ninguno is 0, so an AdjuntosEmailer that was never assigned, which holds default 0,
        /// means no e-mail is forwarded.
        /// </summary>
        public enum AdjuntosEmailer
        {
            Ninguno = 0,            /* No reenvía ningún adjunto */
            Todos = 1,              /* Reenvía todos los correos que contienen cualquier adjunto */
            MasReciente = 2,        /* Reenvía sólo los correos que contengan el último adjunto modificado */
            ConAdjuntos = Todos,
        }

        /// <summary>
        /// Numbering starts at 1, so default(TipoAdjDatosSoc), which is 0, matches no named member.
        /// A value cast from an integer outside 1 to 5 is also accepted by the cast without error,
        /// so check with Enum.IsDefined when the number comes from outside.
        /// </summary>
        public enum TipoAdjDatosSoc
        {
            Socios = 1,
            Admin = 2,
            Miembros = 3,
            Consejeros = 4,
            Apoderados = 5
        }
        #endregion

        #region Propiedades
        // Lista con formatos de imagen
        public static List<string> FORMATOS_IMAGENES = new List<string> { "jpg", "emf", "wmf", "jpe", "jfif", "jpeg", "png", "gif", "ico", "bmp", "dib", "tif", "tiff", "exif" };
        // Subdirectorios Generales
        public static string SUBDIRECTORIO_DEFAULT { get; } = "Adjuntos";
        /// <summary>
        /// These get-only values are set once when the type is initialized and cannot be
        /// reassigned. Each holds a bare folder name with no path separator, so it has to be joined
        /// to a base folder, for example with Path.Combine.
        /// </summary>
        public static string SUBDIRECTORIO_ADJ_HISTO { get; } = "Imagenes";
        public static string SUBDIRECTORIO_DOC_HISTO { get; } = "Dctos";
        public static string SUBDIRECTORIO_LEXNET { get; } = "LexNET";
        public static string SUBDIRECTORIO_ACTU { get; } = "Actuaciones";
        #endregion Propiedades

        /// <summary>
        /// Field initializers run when the object is created, before any constructor body, so every
        /// method of the class sees these fields already assigned. Whether two service objects
        /// share a DAO depends on what the FactoriaDAOs property returns.
        /// </summary>
        private AdjuntosClientesDaoSqlServer AdjuntosClientesDao = FactoriaDAOs.AdjuntosClientesDAO;
        private DocumentosHistorialClientesDaoEntityFramework DocumentosHistorialClientesDao = FactoriaDAOs.DocumentosHistorialClientesDAO;
        private AdjuntosHistorialClientesDaoEntityFramework AdjuntosHistorialClientesDao = FactoriaDAOs.AdjuntosHistorialClientesDAO;
        private ClientesDaoEntityFramework ClientesDao = FactoriaDAOs.ClientesDAO;
        private HistorialClientesDaoSqlServer HistorialClientesDao = FactoriaDAOs.HistorialClientesDAO;
        private DocumentosHistorialExpedientesDaoEntityFramework DocumentosHistorialExpedientesDao = FactoriaDAOs.DocumentosHistorialExpedientesDAO;
        private OportunidadesDaoSqlServer OportunidadesDao = FactoriaDAOs.OportunidadesDAO;
        private ObligacionesDaoSqlServer ObligacionesDao = FactoriaDAOs.ObligacionesDAO;
        private ArticulosDaoSqlServer ArticulosDao = FactoriaDAOs.ArticulosDAO;
        private AdjuntosHistorialExpedientesDaoEntityFramework AdjuntosHistorialExpedientesDao = FactoriaDAOs.AdjuntosHistorialExpedientesDAO;
        private AdjuntosExpedientesDaoSqlServer AdjuntosExpedientesDao = FactoriaDAOs.AdjuntosExpedientesDAO;
        private ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;
        private HistorialExpedientesDaoSqlServer HistorialExpedientesDao = FactoriaDAOs.HistorialExpedientesDAO;
        private AdjuntosTablaAttachDaoSqlServer AdjuntosTablaAttachDao = FactoriaDAOs.AdjuntosTablaAttachDAO;
        /// <summary>
        /// The field is named AdjuntosDatosSociales but holds the value of
        /// FactoriaDAOs.DatosSocialesDAO.
        /// </summary>
        private DatosSocialesDaoSqlServer AdjuntosDatosSociales = FactoriaDAOs.DatosSocialesDAO;
        private AdjuntosContrariosDaoSqlServer AdjuntosContrariosDao = FactoriaDAOs.AdjuntosContrariosDAO;
        private PoderesDaoSqlServer PoderesDao = FactoriaDAOs.PoderesDAO;
        private VencimientosDaoSqlServer vencimientosDao = FactoriaDAOs.VencimientosDAO;
        /// <summary>
        /// This field reads the same factory property as AdjuntosClientesDao. Each field gets
        /// whatever that property returned when it was read during creation.
        /// </summary>
        private AdjuntosClientesDaoSqlServer adjuntosClientesDaoSqlServer = FactoriaDAOs.AdjuntosClientesDAO;
        /// <summary>
        /// The field is named PrevisionesCobroDao but holds the value of FactoriaDAOs.CobrosDAO.
        /// </summary>
        private CobrosDaoSqlServer PrevisionesCobroDao = FactoriaDAOs.CobrosDAO;
        private AdjuntosDaoSqlServer AdjuntosDao = FactoriaDAOs.Adjuntos;
        private AdjuntosTablaPersXadjDaoSqlServer AdjuntosPersXadjDAO = FactoriaDAOs.AdjuntosPersXadjDAO;
        private DocSignDaoSqlServer DocSignDao = FactoriaDAOs.DocSignDAO;
        private CuentasClientesDaoSqlServer CuentasClientesDao = FactoriaDAOs.CuentasClientes;

    }
}
