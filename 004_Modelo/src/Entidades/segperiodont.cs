/*
 * Plain record of one entry with diente, codGrafico, concepto, a dato string and optional start
 * and end times. diente, codusu, idPeriodontograma and tipoHistorial are non-nullable ints that
 * default to 0.
 */
using System;

namespace Modelo.Entidades
{
    public class segperiodont
    {
        public string codGrafico { get; set; }
        public int codusu { get; set; }
        public string concepto { get; set; }
        public string dato { get; set; }
        public string descripcion { get; set; }
        public int diente { get; set; }
        public DateTime fechaAlta { get; set; }
        public DateTime? horaFinal { get; set; }
        public DateTime? horaInicio { get; set; }
        public int? icodcli { get; set; }
        public int idPeriodontograma { get; set; }
        public int tipoHistorial { get; set; }
    }
}
