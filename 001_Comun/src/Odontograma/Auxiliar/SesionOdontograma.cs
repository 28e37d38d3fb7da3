namespace Comun.Odontograma.Auxiliar
{
    using Modelo.Entidades;
    using Modelo.Odontogramas.Auxiliar;
    using Modelo.Odontogramas.Enums;
    using Modelo.Servicios;
    using TipoHistorialOdont = Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont;


    /// <summary>
    /// Esta clase guarda los datos para que puedan compartir entre los distintos programas que pudiera haber
    /// </summary>
    public class SesionOdontograma
    {
        /// <summary>
        /// Código del odontograma del paciente. Cuando llega a 0 es que se ha generado uno nuevo.
        /// </summary>
        public int IdOdontograma;

        /// <summary>
        /// Código del paciente
        /// </summary>
        public int IdPaciente;

        /// <summary>
        /// Operador que abre esta sesión del odontograma
        /// </summary>
        public Operador operador;

        /// <summary>
        /// Indica si se entra en el módulo de odontomama o el de periodontograma
        /// </summary>
        public ModuloOdontologico modulo;

        /// <summary>
        /// configuración general del programa
        /// </summary>
        public config configuracion;

        /// <summary>
        /// objeto que tiene todas las variables importantes locales del programa del odontograma para poder reutilizarlas
        /// </summary>
        public Modelo.Odontogramas.Auxiliar.Config configOdont;

        /// <summary>
        /// Distingue si la entrada es en modo Personal o en modo Omnipractice
        /// </summary>
        public TipoHistorialOdont tipo;

        /// <summary>
        /// código del paciente en el caso de que sea OmniPractice
        /// </summary>
        public int codusu;

        /// <summary>
        /// Mensaje a mostrar si existe un error el obtener la disponibilidad del odontólogo principal
        /// </summary>
        public string MensajeDisponibilidad { get; }

        /// <summary>
        /// Si es true indica que se abre para consultar y solo si el
        /// permisos del odontólogo es false
        /// </summary>
        public bool soloLectura;

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="configuracion">fichero de configuración ini general del programa</param>
        /// <param name="configOdont">fichero de configuración del odontograma</param>
        /// <param name="usuario">ficha de usuario de la base de datos que tiene lanzado el programa</param>
        /// <param name="modulo">indica qué módulo se ha abierto del odontograma o del periodontograma</param>
        /// <param name="IdOdontograma">código del odontograma en caso de entrar en el modo PlanningSoft (en otro caso sería 0)</param>
        /// <param name="IdPaciente">código del paciente en caso de entrar en el modo PlanningSoft (en otro caso sería 0)</param>
        /// <param name="tipo">indica si el odontograma se abre desde PlanningSoft o desde Omnipractice</param>
        /// <param name="codusu">código del usuario en caso de entrar en el modo Omnipractice (en otro caso sería 0)</param>
        /// <param name="soloLectura">si el odontólogo no tiene permiso, pero lo quiere mirar</param>
        public SesionOdontograma(config configuracion, Operador operador,
            Config configOdont, ModuloOdontologico modulo = ModuloOdontologico.Odontograma,
            int IdOdontograma = 0, int IdPaciente = 0, TipoHistorialOdont tipo = TipoHistorialOdont.Personal,
            int codusu = 0, bool soloLectura = false)
        {
            // Every argument is stored as given and none is checked, so a null configuracion,
            // operador or configOdont is kept as it is.
            this.configuracion = configuracion;
            this.operador = operador;
            this.configOdont = configOdont;
            // Defaults to Odontograma when the caller leaves it out.
            this.modulo = modulo;
            // Both ids default to 0. The field comment reads IdOdontograma 0 as a newly generated
            // odontogram.
            this.IdOdontograma = IdOdontograma;
            this.IdPaciente = IdPaciente;
            // tipo defaults to Personal. codusu is filled only for the Omnipractice entry and
            // stays 0 otherwise.
            this.tipo = tipo;
            this.codusu = codusu;
            // Defaults to false, so a session can be edited unless the caller asks for read-only.
            this.soloLectura = soloLectura;
        }
    }
}
