using System;

namespace Comun.Correo.Mensajes_Internos
{
    /// <summary>
    /// Los mensajes internos los redacta y envía el programa principal: se le pide la ventana de
    /// mensaje nuevo asociado a la ficha (codigo; con year, expediente codigo/year) y, si se indica,
    /// a la actuación (indice = línea, fecha).
    /// </summary>
    public static class AuxMensajesInternos
    {
        public static void EnviarNuevoMensaje(int codigo = -1, int year = -1, int idMensaje = -1, int indice = -1, DateTime? fecha = null)
        {
            Comun.Auxiliar.EnviarDatos.NuevoMensajeInterno(AppContext.AppContext.operador, codigo, year, idMensaje, indice, fecha);
        }
    }
}
