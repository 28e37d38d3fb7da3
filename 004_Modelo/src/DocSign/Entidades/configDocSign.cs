using Modelo.DocSign.Servicios;
using static Modelo.Factorias.Servicios;
using ModeloServicios.DocumentosSign;

namespace Modelo.DocSign.Entidades
{
    /// <summary>
    /// Entidad que guarda la configuración activa de DocSign de una empresa.
    /// </summary>
    public  class configDocSign
    {
        /// <summary>
        /// Section name under which guardarConfiguracionDocSign stores each option.
        /// </summary>
        public const string SECCION_CONFIGURACION = "docsign";
        /// <summary>
        /// Used for caducidad when nothing has been saved.
        /// </summary>
        public const int CADUCIDAD_DEFECTO = 24;

        /// <summary> Elemento que se envía a firmar </summary>
        public enum tipoElementoFirmado
        {
            _SinIdentificador = -1,
            ninguno = 0,
            adjunto,
            correo,
            documento,
            pdf,
            presupuesto,
            cliente,
            Expediente,
            Notificacion,
            HTML,
            Direct,
            CONFIGURABLE,
            NoNecesaria,
            TodosTiposFicheros,
            Ninguno = ninguno,
            NINGUNO = ninguno,
            Correo = correo,
            Documento = documento,
            PDF = pdf
        }

        public int caducidad { get; set; }
        public bool mostrarAceptacion { get; set; }
        public bool mostrarNombre { get; set; }
        public bool mostrarNif { get; set; }
        public bool mostrarFirma { get; set; }

        public static configDocSign obtenerConfiguracionDocSign(string instancia)
        {
            configDocSign config = Modelo.DocSign.Servicios.ServicioDocSign.obtenerConfiguracionDocSign(instancia);
            // A missing or failed configuration read falls back to the defaults, so this never
            // returns null.
            if (config == null) config = ConfiguracionDefecto();
            return config;
        }
        /// <summary>
        /// Método que convierte la configuración actual en un entero legible mediante
        /// base de datos.
        /// </summary>
        public int SerializarOpciones()
        {
            // Bit flags. For example, aceptación, nombre and firma with no NIF give 1 | 2 | 8 =
            // 11.
            opciones ops =
                (this.mostrarAceptacion ? opciones.mostrarAceptacion : 0) |
              (this.mostrarNombre ? opciones.mostrarNombre : 0) |
              (this.mostrarNif ? opciones.mostrarNif : 0) |
              (this.mostrarFirma ? opciones.mostrarFirma : 0);
            return (int)ops;
        }
        /// <summary>
        /// The numeric values are stored in the database. Changing one breaks configurations that
        /// are already saved.
        /// </summary>
        private enum opciones
        {
            mostrarAceptacion = 1,
            mostrarNombre = 2,
            mostrarNif = 4,
            mostrarFirma = 8
        }
        /// <summary>
        /// Deserializa el entero (de base de datos) para setear la configuración
        /// actual.
        /// </summary>
        public void DeserializarOpciones(int opcion)
        {
            
            // For example, 11 sets aceptación, nombre and firma and clears NIF. Unknown higher
            // bits are ignored.
            mostrarAceptacion = (opcion & (int) opciones.mostrarAceptacion) == (int) opciones.mostrarAceptacion;
            mostrarNombre = (opcion & (int)opciones.mostrarNombre) == (int)opciones.mostrarNombre;
            mostrarNif = (opcion & (int)opciones.mostrarNif) == (int)opciones.mostrarNif;
            mostrarFirma = (opcion & (int)opciones.mostrarFirma) == (int)opciones.mostrarFirma;
        }
        /// <summary>
        /// Devuelve la configuración por defecto que se utiliza para crear la.
        /// Usar una vez para la creación.
        /// </summary>
        public static configDocSign ConfiguracionDefecto()
        {
            configDocSign config = new configDocSign();
            config.caducidad = CADUCIDAD_DEFECTO;
            config.mostrarAceptacion = true;
            config.mostrarNombre = true;
            config.mostrarNif = false;
            config.mostrarFirma = true;
            return config;
        }
        public void Guardar(string instancia)
        {
            // Goes through the shared service instance, so a save failure reaches the caller as an
            // exception.
            Servicios.Servicios.ServicioDocSign.guardarConfiguracionDocSign(instancia, this);
        }
    }
}
