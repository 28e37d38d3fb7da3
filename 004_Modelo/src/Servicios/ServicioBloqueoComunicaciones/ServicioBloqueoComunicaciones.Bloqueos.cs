/*
 * Checks whether a trimmed value such as an address or phone number is blocked for a communication
 * type, adds or removes that block, and builds the Spanish message shown for a blocked value. The
 * check and the toggle both look up the block through the DAO by company, numeric type and trimmed
 * value. Because of that, a value given with surrounding spaces matches the same block as the bare
 * value.
 */
using Modelo.DAOs.BloqueoComunicaciones;
using Modelo.Entidades.Generic;

namespace Modelo.Servicios.ServicioBloqueoComunicaciones
{
    public partial class ServicioBloqueoComunicaciones
    {
        /// <summary>
        /// Each access builds a new DAO object, so nothing is kept between calls.
        /// </summary>
        private BloqueoComunicacionesSqlServer BloqueoComunicacionesDao => new BloqueoComunicacionesSqlServer();

        /// <summary>
        /// Indica si el valor (correo, móvil...) tiene bloqueadas las comunicaciones del tipo dado.
        /// </summary>
        public bool esValorBloqueado(string instancia, int numEmpresa, TipoBloqueoComunicaciones tipo, string valor)
        {
            // Null or blank values are never treated as blocked, and no lookup is made for them.
            if (string.IsNullOrWhiteSpace(valor)) return false;
            return BloqueoComunicacionesDao.BuscarBloqueoComunicaciones(instancia, numEmpresa, (int)tipo, valor.Trim(), null) != null;
        }

        /// <summary>
        /// Bloquea (bloquear) o desbloquea las comunicaciones del tipo dado para el valor.
        /// </summary>
        public void BloquearValor(string instancia, int numEmpresa, TipoBloqueoComunicaciones tipo, string valor, bool bloquear)
        {
            if (string.IsNullOrWhiteSpace(valor)) return;
            bloqueoComunicaciones bloqueo = BloqueoComunicacionesDao.BuscarBloqueoComunicaciones(instancia, numEmpresa, (int)tipo, valor.Trim(), null);
            // State changes only when needed: blocking a value that is already blocked, or
            // unblocking one that has no block, does nothing.
            if (bloquear && bloqueo == null)
                BloqueoComunicacionesDao.crearBloqueoComunicaciones(instancia, numEmpresa, new bloqueoComunicaciones() { tipo = (int)tipo, valor = valor.Trim() });
            else if (!bloquear && bloqueo != null)
                BloqueoComunicacionesDao.eliminarBloqueoComunicaciones(instancia, numEmpresa, bloqueo.id);
        }

        public string TextoValorBloqueado(TipoBloqueoComunicaciones tipo, string valor, bool plural)
        {
            // Aliases of E_Mail and TelefonoMovil compare equal, so Emailer gets "correo
            // electrónico" and Movil gets "teléfono móvil"; SMS and Exp_Juridico fall through to
            // "destinatario".
            string medio = tipo == TipoBloqueoComunicaciones.E_Mail ? "correo electrónico" : tipo == TipoBloqueoComunicaciones.TelefonoMovil ? "teléfono móvil" : "destinatario";
            // The plural text leaves out the medium and inserts valor unchanged.
            return plural ? string.Format("Los destinatarios {0} tienen bloqueadas las comunicaciones", valor)
                          : string.Format("El {0} {1} tiene bloqueadas las comunicaciones", medio, valor);
        }
    }
}
