/*
 * Serializable record implementing IActuacion, keyed by the non-nullable inumexp and iyear. It
 * holds settings for two kinds of plazo (Sen and Ven), court ids, rate and exchange values, and
 * reminder options by SMS and Word for Abo and Pro. It has no behavior.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable]
    public class segexp : IActuacion
    {
        /// <summary>
        /// The enum names dfechaact, inumexp, iyear and linea, which take the implicit values 0 to
        /// 3 in that order.
        /// </summary>
        public enum _Fields { dfechaact, inumexp, iyear, linea }

        public short? alarmaPlazoSen { get; set; }
        public short? alarmaPlazoVen { get; set; }
        /// <summary>
        /// bEsPlazoSen, bEsPlazoVen, comunicadoMn and diasHabilPlazoVen are non-nullable shorts
        /// defaulting to 0, while the alarm fields beside them are nullable.
        /// </summary>
        public short bEsPlazoSen { get; set; }
        public short bEsPlazoVen { get; set; }
        public int? codjuzga { get; set; }
        public short comunicadoMn { get; set; }
        public string descPlazoSen { get; set; }
        public string descPlazoVen { get; set; }
        public DateTime? dfechaActPlazoSen { get; set; }
        public DateTime? dfechaActPlazoVen { get; set; }
        public short diasHabilPlazoVen { get; set; }
        public int? diasNotifPlazoVen { get; set; }
        /// <summary>
        /// fcambio, preciome, tarifa and tarifame are double?, not decimal.
        /// </summary>
        public double? fcambio { get; set; }
        public DateTime? horaIniPlazoSen { get; set; }
        public int? icodcli { get; set; }
        public int? id_plantillaSMSAbo { get; set; }
        public int? id_plantillaSMSPro { get; set; }
        public int? indexAlarmaPlazoSen { get; set; }
        public int? indexAlarmaPlazoVen { get; set; }
        public int? IndexTimeRecSMSAbo { get; set; }
        public int? IndexTimeRecSMSPro { get; set; }
        public int? IndexTimeRecWordAbo { get; set; }
        public int? IndexTimeRecWordPro { get; set; }
        public int inumexp { get; set; }
        /// <summary>
        /// inumexp_per and iyear_per are nullable companions to the non-nullable inumexp and iyear.
        /// </summary>
        public int? inumexp_per { get; set; }
        public int? iusuariotarifa { get; set; }
        public int iyear { get; set; }
        public int? iyear_per { get; set; }
        public int? lineajuzga { get; set; }
        public string me { get; set; }
        public double? preciome { get; set; }
        /// <summary>
        /// Each Abo and Pro pair has its own RecCon short? flag, IndexTimeRec value and, for Word,
        /// a RecPlantilla string.
        /// </summary>
        public short? RecConSMSAbo { get; set; }
        public short? RecConSMSPro { get; set; }
        public short? RecConWordAbo { get; set; }
        public short? RecConWordPro { get; set; }
        public string RecPlantillaWordAbo { get; set; }
        public string RecPlantillaWordPro { get; set; }
        public double? tarifa { get; set; }
        public double? tarifame { get; set; }
        public string tipoClase { get; set; }
        public int? numPlazas { get; set; }
    }
}
