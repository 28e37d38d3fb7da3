using Modelo.Entidades;

namespace Modelo.Contexto
{
    /// <summary>
    /// Contexto de trabajo de un usuario: instancia, empresa, operador y configuraciones.
    /// </summary>
    public class ContextoUsu : ContextoCom
    {
        private int _numEmpresa;
        public int numEmpresa
        {
            get { return _numEmpresa; }
            set
            {
                if (_numEmpresa != value)
                {
                    _numEmpresa = value;
                    ForzarRecargaConfig();
                }
            }
        }

        private config _configuracion;
        public config configuracion
        {
            get
            {
                if (_configuracion == null && numEmpresa > 0) _configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                return _configuracion;
            }
            set { _configuracion = value; }
        }

        /// <summary> Código de usuario del operador </summary>
        public int Codusu => operador?.CodOpe ?? -1;
        /// <summary> Subusuario asignado al operador, -1 si no tiene </summary>
        public int CodSubUsuario => operador?.SubUsuario ?? -1;
        /// <summary> Etiqueta del NIF/CIF de la empresa </summary>
        public string EtiquetaNif => Configuracion.EtiquetasIni.NifCif(instancia, numEmpresa);

        public ContextoUsu(string instancia, int numEmpresa, Operador operador = null, config configuracion = null, configgenerales confGeneral = null)
            : base(instancia, operador)
        {
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;
            if (confGeneral != null) this.confGeneral = confGeneral;
        }

        public void ForzarRecargaConfig()
        {
            _configuracion = null;
        }

        protected override void RecargarConfiguracion()
        {
            base.RecargarConfiguracion();
            _configuracion = null;
        }
    }
}
