using Modelo.DAOs.BloqueoComunicaciones;

namespace Modelo.Servicios.ServicioBloqueoComunicaciones
{
    public partial class ServicioBloqueoComunicaciones
    {
        private BloqueoComunicacionesSqlServer BloqueoComunicacionesDao => new BloqueoComunicacionesSqlServer();

        /// <summary>
        /// Indica si el valor (correo, móvil...) tiene bloqueadas las comunicaciones del tipo dado.
        /// </summary>
        public bool esValorBloqueado(string instancia, int numEmpresa, TipoBloqueoComunicaciones tipo, string valor)
        {
            if (string.IsNullOrWhiteSpace(valor)) return false;
            return BloqueoComunicacionesDao.BuscarBloqueoComunicaciones(instancia, numEmpresa, (int)tipo, valor.Trim(), null) != null;
        }

        public string TextoValorBloqueado(TipoBloqueoComunicaciones tipo, string valor, bool plural)
        {
            string medio = tipo == TipoBloqueoComunicaciones.E_Mail ? "correo electrónico" : tipo == TipoBloqueoComunicaciones.TelefonoMovil ? "teléfono móvil" : "destinatario";
            return plural ? string.Format("Los destinatarios {0} tienen bloqueadas las comunicaciones", valor)
                          : string.Format("El {0} {1} tiene bloqueadas las comunicaciones", medio, valor);
        }
    }
}
