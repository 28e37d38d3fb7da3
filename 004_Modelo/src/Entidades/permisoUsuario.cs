/*
 * Represents one row of user permissions and maps cloud user types to the template categories used
 * to label them. convertToTplantilla turns a TipoUsuarioCloud into a Tplantilla, and
 * TplantillaToString turns a Tplantilla into display text, so chaining the two gives a label for a
 * cloud user type. The two constructors keep the numeric permiso and the enum permisoE in step:
 * one starts from the database number, the other from the enum. The properties themselves do not
 * do this, so a later set on one leaves the other unchanged.
 */
namespace Modelo.Entidades
{
    /// <summary>
    /// Clase de entidad de la tabla permiso_usuario.
    /// </summary>
    public class permisoUsuario
    {
        public int ipermisousuario { get; set; }

        public int? codusu { get; set; }

        public int? codusuauto { get; set; }

        public int? codplantilla { get; set; }

        public int permiso { get; set; }

        /// <summary>
        /// El permiso de forma enumerada.
        /// </summary>
        public TpermisoUsuario permisoE { get; set; }

        public int? valor { get; set; }

        /// <summary>
        /// A null input and any value without a case both give Tplantilla.NULL. INMOBILIARIA is
        /// never produced here, although TplantillaToString has a label for it.
        /// </summary>
        public static Tplantilla convertToTplantilla(TipoUsuarioCloud? tipoUsuarioCloud)
        {
            if (tipoUsuarioCloud == null)
                return Tplantilla.NULL;
            switch (tipoUsuarioCloud)
            {
                case TipoUsuarioCloud.ClientePropio:
                    return Tplantilla.CLIENTE_PROPIO;
                case TipoUsuarioCloud.ClienteContrario:
                    return Tplantilla.CLIENTE_CONTRARIO;
                case TipoUsuarioCloud.AbogadoContrario:
                    return Tplantilla.ABOGADO_CONTRARIO;
                case TipoUsuarioCloud.ProcuradorPropio:
                    return Tplantilla.PROCURADOR_PROPIO;
                case TipoUsuarioCloud.ProcuradorContrario:
                    return Tplantilla.PROCURADOR_CONTRARIO;
                case TipoUsuarioCloud.Colaborador:
                    return Tplantilla.COLABORADOR;
                case TipoUsuarioCloud.Organismo:
                    return Tplantilla.ORGANISMO;
                case TipoUsuarioCloud.Paciente:
                    return Tplantilla.PACIENTE;
                case TipoUsuarioCloud.Alumno:
                    return Tplantilla.ALUMNO;
                default:
                    return Tplantilla.NULL;
            }
        }

        /// <summary>
        /// Returns null for Tplantilla.NULL and for any unlisted value, so callers must allow a
        /// null label. Two labels depend on configuration: CLIENTE_PROPIO uses the configured
        /// client label, and PROCURADOR_PROPIO reads "Abogado Propio" when the program runs as the
        /// procuradores version and "Procurador Propio" otherwise.
        /// </summary>
        public static string TplantillaToString(Tplantilla tipo)
        {
            switch (tipo)
            {
                case Tplantilla.CLIENTE_PROPIO:
                    return Configuracion.EtiquetasIni.EtiqClientes(false);
                case Tplantilla.CLIENTE_CONTRARIO:
                    return "Contrario";
                case Tplantilla.ABOGADO_CONTRARIO:
                    return "Abogado Contrario";
                case Tplantilla.PROCURADOR_PROPIO:
                    return Configuracion.ObtenerConfiguracion.versionPrograma == Configuracion.ObtenerConfiguracion.version.procuradores
                        ? "Abogado Propio" : "Procurador Propio";
                case Tplantilla.PROCURADOR_CONTRARIO:
                    return "Procurador Contrario";
                case Tplantilla.COLABORADOR:
                    return "Colaborador";
                case Tplantilla.ORGANISMO:
                    return "Organismo";
                case Tplantilla.PACIENTE:
                    return "Paciente";
                case Tplantilla.ALUMNO:
                    return "Alumno";
                case Tplantilla.INMOBILIARIA:
                    return "Inmobiliaria";
                case Tplantilla.NULL:
                default:
                    return null;
            }
        }

        public permisoUsuario(int ipermisousuario, int? codusu, int? codusuauto, int? codplantilla, int permiso, int? valor)
        {
            this.ipermisousuario = ipermisousuario;
            this.codusu = codusu;
            this.codusuauto = codusuauto;
            this.codplantilla = codplantilla;
            this.permiso = permiso;
            // Casting an int to the enum never checks it, so a number with no named member still
            // yields an enum value.
            this.permisoE = (TpermisoUsuario)this.permiso;
            this.valor = valor;
        }
        /// <summary>
        /// Crea un nuevo permiso. Este constructor no añade en la base de datos la nueva línea.
        /// </summary>
        public permisoUsuario(int? codusu, int? codusuauto, int? codplantilla, TpermisoUsuario permisoE, int? valor)
        {
            // The id stays at zero because no row exists yet; a real id only arrives through the
            // other constructor.
            this.ipermisousuario = 0;
            this.codusu = codusu;
            this.codusuauto = codusuauto;
            this.codplantilla = codplantilla;
            this.permisoE = permisoE;
            this.permiso = (int)permisoE;
            this.valor = valor;
        }
    }
}
