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
        /// <summary> Permisos por pestaña del operador en la tabla indicada; vacía sin operador </summary>
        public System.Collections.Generic.List<permisosTablas> PermisosTablas(int tipotabla) => operador != null ? Factorias.Servicios.ServicioPermisos.obtenerPermisosTablaOperador(instancia, operador.CodOpe, tipotabla) : new System.Collections.Generic.List<permisosTablas>();

        public ContextoUsu(string instancia, int numEmpresa, Operador operador = null, config configuracion = null, configgenerales confGeneral = null)
            : base(instancia, operador)
        {
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;
            if (confGeneral != null) this.confGeneral = confGeneral;
        }

        /// <summary>
        /// Vuelve a leer la configuración, con los contadores, antes de numerar un alta.
        /// </summary>
        public void RecargarContadores()
        {
            ForzarRecargaConfig();
        }

        public void ForzarRecargaConfig()
        {
            _configuracion = null;
            _tiposExp = null;
        }

        /// <summary> Tipo de ficha de cliente (tipoficherocli) del tipobd indicado </summary>
        public tipoficherocli tipoficherocli(int tipobd) => Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, tipobd);

        private System.Collections.Generic.List<tipoexp> _tiposExp;
        /// <summary> Tipo de expediente por su código; null sin tipo o si no existe </summary>
        public tipoexp TipoExp(int? itipoexp)
        {
            if (itipoexp == null) return null;
            if (_tiposExp == null) _tiposExp = Factorias.Servicios.ServicioExpedientes.obtenerTiposExpediente(instancia, numEmpresa);
            return _tiposExp.Find(t => t.codigo == itipoexp.Value);
        }

        public void ForzarRecargaTiposExp()
        {
            _tiposExp = null;
        }

        protected override void RecargarConfiguracion()
        {
            base.RecargarConfiguracion();
            _configuracion = null;
            _tiposExp = null;
        }
    }
}
