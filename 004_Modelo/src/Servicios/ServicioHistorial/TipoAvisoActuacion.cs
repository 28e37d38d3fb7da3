/*
 * Lists reminder lead times, from on time to four weeks before, as values 0 to 27 with short
 * Description labels for display. The value is a position in the list, not a length of time:
 * DOS_HORAS is 7 but stands for 120 minutes. Any conversion to minutes must therefore map the
 * members one by one.
 */
using System.ComponentModel;

namespace Modelo.Servicios.ServicioHistorial
{
    public enum TipoAvisoActuacion
    {
        [Description("En punto")] CERO_MINUTOS = 0, 
        [Description("5 min antes")] CINCO_MINUTOS =1,
        [Description("10 min antes")] DIEZ_MINUTOS =2, 
        [Description("15 min antes")] QUINCE_MINUTOS=3, 
        [Description("30 min antes")] TREINTA_MINUTOS =4,
        [Description("45 min antes")] CUARENTAYCINCO_MINUTOS =5, 
        [Description("1 hor antes")] UNA_HORA =6,
        [Description("2 hor antes")] DOS_HORAS = 7,
        [Description("3 hor antes")] TRES_HORAS = 8,
        [Description("4 hor antes")] CUATRO_HORAS = 9,
        [Description("5 hor antes")] CINCO_HORAS = 10,
        [Description("6 hor antes")] SEIS_HORAS = 11,
        [Description("7 hor antes")] SIETE_HORAS = 12,
        [Description("8 hor antes")] OCHO_HORAS = 13,
        [Description("9 hor antes")] NUEVE_HORAS = 14,
        [Description("10 hor antes")] DIEZ_HORAS = 15,
        [Description("11 hor antes")] ONCE_HORAS = 16,
        [Description("12 hor antes")] DOCE_HORAS = 17,
        /// <summary>
        /// Day options 1 to 6 take values 18 to 23, and the week options follow at 24 to 27.
        /// </summary>
        [Description("1 día antes")] UN_DIA = 18,
        [Description("2 días antes")] DOS_DIAS =19,
        [Description("3 días antes")] TRES_DIAS = 20,
        [Description("4 días antes")] CUATRO_DIAS =21,
        [Description("5 días antes")] CINCO_DIAS =22,
        [Description("6 días antes")] SEIS_DIAS = 23,
        [Description("1 sem antes")] UNA_SEMANA =24,
        [Description("2 sem antes")] DOS_SEMANAS=25,
        [Description("3 sem antes")] TRES_SEMANAS =26,
        [Description("4 sem antes")] CUATRO_SEMANAS=27
    }
}
