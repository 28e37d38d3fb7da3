/*
 * Enum of other application modules and a static class holding the Spanish error texts shown when
 * action, power or case data fails validation.
 */
using Google.Apis.Calendar.v3.Data;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// NoSeleccionado is set to -1, so the following members count up from 0: InformesAutomaticos
    /// is 0, Oportunidades is 1 and FichaCliente is 4.
    /// </summary>
    public enum OtrosModulos { NoSeleccionado = -1, InformesAutomaticos, Oportunidades, ReglasAutomaticas, TimeReport, FichaCliente, FichaExpediente, HistorialCliente, HistorialExpediente, Disponibilidad, AltaPaciente, BonosPredefinidos, BajaActuCli, BajaActuExp, ResumenLopd }

    /// <summary>
    /// Fixed user-facing messages for missing descriptions, records, codes, case numbers or case
    /// dates.
    /// </summary>
    public static class MensajesError
    {
        public const string COMPROBAR_DATOS_ACTUACION_DESCRIPCION = "No se puede dejar la descripción en blanco.";
        public const string COMPROBAR_DATOS_ACTUACION_FICHA = "Seleccione una ficha para la actuación.";
        public const string COMPROBAR_DATOS_PODER_CODIGO = "No se puede dejar el código de poder en blanco";
        public const string COMPROBAR_DATOS_EXPEDIENTE_NUMERO = "No se puede dejar él número de expediente en blanco.";
        public const string COMPROBAR_DATOS_EXPEDIENTE_FECHA = "No se puede dejar la fecha de expediente en blanco.";
    }
}
