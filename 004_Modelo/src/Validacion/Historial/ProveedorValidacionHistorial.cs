/*
 * Picks the history-entry validator named by the "validadorSegexp" app setting. The match is
 * case-sensitive. The one implementation is handed out as a single shared instance, built lazily
 * on first request.
 */
using System;
using System.Configuration;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using static Modelo.Factorias.Servicios;
using Modelo.Configuracion;
using Modelo.Conversores;

namespace Modelo.Validacion.Historial
{
    public class ProveedorValidacionHistorial
    {

        private static ValidadorSegexpDALVOMEX _validadorSegexpDALVOMEX;
        public static ValidadorSegexpDALVOMEX ValidadorSegexpDALVOMEX
        {
            get
            {
                // Created once and reused afterwards. Whatever the validator caches, such as its
                // lazily loaded hito lists, therefore lasts for the life of the process.
                if (_validadorSegexpDALVOMEX == null)
                    _validadorSegexpDALVOMEX = new ValidadorSegexpDALVOMEX();
                return _validadorSegexpDALVOMEX;
            }
        }

        /// <summary>
        /// Only the exact value "DALVOMEX" yields a validator. A missing or different setting
        /// returns null, so callers must handle null.
        /// </summary>
        public static IValidadorSegexp obtenerValidadorSegexp()
        {
            string tipoValidador = Convert.ToString(ConfigurationManager.AppSettings["validadorSegexp"]);
            switch (tipoValidador)
            {
                case "DALVOMEX":
                    return ValidadorSegexpDALVOMEX;
                default:
                    return null;
            }
        }
    }
}
