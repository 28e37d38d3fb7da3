/*
 * Stores one measurement record with no methods of its own. Three key properties are marked with
 * Campo attributes, and the rest are many nullable int readings named by zone and frequency.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class audioMetria : IGenericEntity
    {
        /// <summary>
        /// PrimaryKeyOrder 0 puts idCodcli first in the three-part key, ahead of dfechaact at 1 and
        /// linea at 2.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int idCodcli { get; set; }
        /// <summary>
        /// dfechaact is a full DateTime, so two records on the same day but at different times
        /// carry different key values.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public DateTime dfechaact { get; set; }
        /// <summary>
        /// linea completes the key and is the only member also marked CampoLinea. When idCodcli and
        /// dfechaact are equal, linea alone tells two key values apart.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 2, CampoLinea = true)]
        public int linea { get; set; }

        /// <summary>
        /// Umbrales (dB) por zona (aérea/ósea, oído derecho/izquierdo) y frecuencia: zona + HZ + frecuencia,
        /// como los nombra pnlMedidasAudiometria.
        /// </summary>
        public int? AODHZ125 { get; set; }
        /// <summary>
        /// Each reading is a nullable int, so an untested frequency stays null instead of reading
        /// 0. The AOD set covers nine frequencies, from 125 to 8000.
        /// </summary>
        public int? AODHZ250 { get; set; }
        public int? AODHZ500 { get; set; }
        public int? AODHZ1000 { get; set; }
        public int? AODHZ2000 { get; set; }
        public int? AODHZ3000 { get; set; }
        public int? AODHZ4000 { get; set; }
        public int? AODHZ6000 { get; set; }
        public int? AODHZ8000 { get; set; }
        /// <summary>
        /// The AOI, OOD and OOI sets repeat the same nine frequencies, giving 36 threshold
        /// properties in all.
        /// </summary>
        public int? AOIHZ125 { get; set; }
        public int? AOIHZ250 { get; set; }
        public int? AOIHZ500 { get; set; }
        public int? AOIHZ1000 { get; set; }
        public int? AOIHZ2000 { get; set; }
        public int? AOIHZ3000 { get; set; }
        public int? AOIHZ4000 { get; set; }
        public int? AOIHZ6000 { get; set; }
        public int? AOIHZ8000 { get; set; }
        public int? OODHZ125 { get; set; }
        public int? OODHZ250 { get; set; }
        public int? OODHZ500 { get; set; }
        public int? OODHZ1000 { get; set; }
        public int? OODHZ2000 { get; set; }
        public int? OODHZ3000 { get; set; }
        public int? OODHZ4000 { get; set; }
        public int? OODHZ6000 { get; set; }
        public int? OODHZ8000 { get; set; }
        public int? OOIHZ125 { get; set; }
        public int? OOIHZ250 { get; set; }
        public int? OOIHZ500 { get; set; }
        public int? OOIHZ1000 { get; set; }
        public int? OOIHZ2000 { get; set; }
        public int? OOIHZ3000 { get; set; }
        public int? OOIHZ4000 { get; set; }
        public int? OOIHZ6000 { get; set; }
        public int? OOIHZ8000 { get; set; }

        /// <summary>
        /// Pruebas (Rinne y enmascaramiento por oído, Weber) por frecuencia, como las nombra pnlPruebasAudiometria.
        /// </summary>
        public int? RINNEODHZ250 { get; set; }
        /// <summary>
        /// The test sets use only five frequencies: 250, 500, 1000, 2000 and 4000. None of them has
        /// 125, 3000, 6000 or 8000.
        /// </summary>
        public int? RINNEODHZ500 { get; set; }
        public int? RINNEODHZ1000 { get; set; }
        public int? RINNEODHZ2000 { get; set; }
        public int? RINNEODHZ4000 { get; set; }
        public int? RINNEOIHZ250 { get; set; }
        public int? RINNEOIHZ500 { get; set; }
        public int? RINNEOIHZ1000 { get; set; }
        public int? RINNEOIHZ2000 { get; set; }
        public int? RINNEOIHZ4000 { get; set; }
        /// <summary>
        /// The WEBERHZ names carry no ear letter, so there is one set of five here rather than a
        /// pair.
        /// </summary>
        public int? WEBERHZ250 { get; set; }
        public int? WEBERHZ500 { get; set; }
        public int? WEBERHZ1000 { get; set; }
        public int? WEBERHZ2000 { get; set; }
        public int? WEBERHZ4000 { get; set; }
        /// <summary>
        /// ENMASCOD and ENMASCOI complete 25 test properties: five sets of five frequencies each.
        /// </summary>
        public int? ENMASCODHZ250 { get; set; }
        public int? ENMASCODHZ500 { get; set; }
        public int? ENMASCODHZ1000 { get; set; }
        public int? ENMASCODHZ2000 { get; set; }
        public int? ENMASCODHZ4000 { get; set; }
        public int? ENMASCOIHZ250 { get; set; }
        public int? ENMASCOIHZ500 { get; set; }
        public int? ENMASCOIHZ1000 { get; set; }
        public int? ENMASCOIHZ2000 { get; set; }
        public int? ENMASCOIHZ4000 { get; set; }
    }
}
