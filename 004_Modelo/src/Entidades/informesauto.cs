/*
 * Data holder for a scheduled report. It has an activation flag, a validity window, a next-run
 * date, a template id, a time, a frequency with repeat settings, and one flag for each weekday.
 */
namespace Modelo.Entidades {
    using System;
    using Modelo.DAOs.Factorias;

    public class informesauto
    {
        /// <summary>
        /// The explicit values 0 to 3 let the enum be cast to and from a plain int such as
        /// frecuencia.
        /// </summary>
        public enum Enfrecuencia { diario = 0, semanal = 1, mensual = 2, cadaX = 3 }

        public int id { get; set; }
        public string descripcion { get; set; }
        public bool activado { get; set; }
        public DateTime fechaalta { get; set; }
        public DateTime fechainicio { get; set; }
        public DateTime fechafin { get; set; }
        public DateTime fechaproximo { get; set; }
        public int? codsubusu { get; set; }
        public int idPlantilla { get; set; }
        public DateTime hora { get; set; }
        public int frecuencia { get; set; }
        /// <summary>
        /// The repeat settings are nullable ints, while the seven weekday flags are plain bools
        /// that default to false.
        /// </summary>
        public int? repetircada { get; set; }
        public int? repetirmeses { get; set; }
        public int? mesrepeticion { get; set; }
        public bool lunes { get; set; }
        public bool martes { get; set; }
        public bool miercoles { get; set; }
        public bool jueves { get; set; }
        public bool viernes { get; set; }
        public bool sabado { get; set; }
        public bool domingo { get; set; }

    }
}
