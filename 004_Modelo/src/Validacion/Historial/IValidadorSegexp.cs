using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Validacion.Historial
{
    public interface IValidadorSegexp
    {
        /// <summary>
        /// Salvo que se indique lo contrario, el correo solo se enazará a la actuación si se es segua una de las
        /// actuaciones predefinidas que indican ENEVIAR O RECIBIR EMAIL
        /// </summary>
        bool EnlazarAdjuntosCorreoSoloEnPredef { get; }

        /// <summary>
        /// Every member takes instancia and numEmpresa as its first two arguments.
        /// </summary>
        bool esActuacionValidable(string instancia, int numEmpresa, segexp actuacion);
        bool esActuPredefValidable(string instancia, int numEmpresa, actuaci actuPredef);
        string obtenerFiltroActuPredefSeleccionables(string instancia, int numEmpresa, int inumexp, int iyear);
        /// <summary>
        /// Returns the extra data as a dictionary and a message through mensajeSalida.
        /// </summary>
        Dictionary<string, object> obtenerDatosExtraActuPredef(string instancia, int numEmpresa, int inumexp, int iyear, actuaci actuPredef, out string mensajeSalida);
        /// <summary>
        /// Reports through the bool result and through errores; as an out parameter, errores is
        /// always assigned on normal return.
        /// </summary>
        bool datosValidosActuacion(string instancia, int numEmpresa, segexp actuacion, out List<string> errores);
        bool segexprelexpValidos(string instancia, int numEmpresa, segexp actuacion, DataTable datosRelaciones, out List<string> errores);
        bool segexprelexpperd1Validos(string instancia, int numEmpresa, segexp actuacion, DataTable datosRelaciones, out List<string> errores);
    }
}
