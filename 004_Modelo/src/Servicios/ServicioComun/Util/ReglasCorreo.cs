/*
 * Defines the condition kinds and action kinds of a message rule and maps each member to its
 * Spanish description for display. Values that match no member of either enum map to an empty
 * string.
 */
using Modelo.Entidades;
using System;

namespace Modelo.Servicios.ServicioComun.Util
{
    public class ReglasCorreo
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, from ninguna = 0 to
        /// asuntoContiene = 5. Inserting or reordering members changes the number of every member
        /// after that point.
        /// </summary>
        public enum condiciones {
            ninguna,
            cuenta,
            remitenteContiene,
            paraContiene,
            ccContiene,
            asuntoContiene
        }

        /// <summary>
        /// Numbered implicitly from asociarloAuto = 0 to asociarAExpedienteRefPropia = 5. Appending
        /// a new member at the end keeps the existing numbers unchanged.
        /// </summary>
        public enum acciones {
            asociarloAuto,
            moverACarpeta,
            asociarAExpediente,
            respuestaAutomatica,
            reenviar,
            asociarAExpedienteRefPropia
        }
        
        /// <summary>
        /// The text for ninguna says the rule applies to every message. A cast value with no
        /// member, such as (condiciones)9, returns an empty string.
        /// </summary>
        public static String GetCondicion(condiciones condicion){
            switch (condicion)
            {
                case ReglasCorreo.condiciones.ninguna:
                    return "Ninguna (se aplicará a todos los mensajes)";
                case ReglasCorreo.condiciones.cuenta:
                    return "A través de la cuenta";
                case ReglasCorreo.condiciones.remitenteContiene:
                    return "El campo remitente contiene";
                case ReglasCorreo.condiciones.paraContiene:
                    return "El campo para contiene";
                case ReglasCorreo.condiciones.ccContiene:
                    return "El campo CC contiene";
                case ReglasCorreo.condiciones.asuntoContiene:
                    return "El campo asunto contiene";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Works like GetCondicion: one fixed description per action, and an empty string for a
        /// value with no member.
        /// </summary>
        public static String GetAccion(acciones accion)
        {
            switch (accion)
            {
                case ReglasCorreo.acciones.asociarloAuto:
                    return "Asociar automáticamente al cliente/potencial/tercero por dirección de correo";
                case ReglasCorreo.acciones.moverACarpeta:
                    return "Mover el mensaje a la carpeta";
                case ReglasCorreo.acciones.asociarAExpediente:
                    return "Asociar al expediente";
                case ReglasCorreo.acciones.respuestaAutomatica:
                    return "Enviar correo de respuesta automática";
                case ReglasCorreo.acciones.reenviar:
                    return "Reenviar automáticamente a otra dirección";
                case ReglasCorreo.acciones.asociarAExpedienteRefPropia:
                    return "Asociar automáticamente al expediente buscando la referencia propia en el asunto";
                default:
                    return "";
            }
        }
    }
}
