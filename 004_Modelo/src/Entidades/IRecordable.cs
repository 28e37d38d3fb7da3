namespace Modelo.Entidades
{
    using System;

    /// <summary>
    /// Every member is marked Obsolete, so any use outside this class raises a compiler warning;
    /// the class stays serializable, so removing or renaming a member can break stored or
    /// transmitted instances that still carry these fields.
    /// </summary>
    [Serializable]
    public class IRecordable
    {
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<short> RecConUsu { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<short> RecConWordCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<short> RecConWordUsu { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public String RecPlantillaWordCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public String RecPlantillaWordUsu { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexTimeRecWordCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<short> RecConSmsCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>        
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> id_plantillasms { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexTimeRecSmsCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexTimeRecUsu { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexTimeRecWordUsu { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<short> RecConPlantillaCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public String RecPlantillaCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexTiempoRecordaCli { get; set; }
        /// <summary>
        /// Se usa ahora la tabla recordatorio
        /// </summary>
        [Obsolete("Se usa ahora la tabla recordatorio")]
        public Nullable<int> IndexIncluirRecordaCli { get; set; }
    }
}
