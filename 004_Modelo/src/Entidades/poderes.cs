using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Row de la tabla Poderes.
    /// </summary>
    public class poderes
    {
        #region Campos
        /// <summary>
        /// Número de poder
        /// </summary>
        public int inumpoder { get; set; }
        /// <summary>
        /// Código
        /// </summary>
        public string codigo { get; set; }
        /// <summary>
        /// Fecha del poder
        /// </summary>
        public DateTime? dfechapoder { get; set; }
        /// <summary>
        /// Nombre Notario
        /// </summary>
        public string snotario { get; set; }
        /// <summary>
        /// Tipo de poder
        /// </summary>
        public string stipopoder { get; set; }
        /// <summary>
        /// Si es un poder de un abogado
        /// </summary>
        public short? bapodabogado { get; set; }
        /// <summary>
        /// Si es un poder de un Procurador
        /// </summary>
        public short? bapodprocurador { get; set; }
        /// <summary>
        /// Numero de protocolo en la vigilancia de contratación
        /// </summary>
        public int? numproto { get; set; }
        /// <summary>
        /// Uses a nullable short like the other flags, so null, 0 and 1 are three distinct states.
        /// </summary>
        public short? notarial { get; set; }
        /// <summary>
        /// Notas
        /// </summary>
        public string notas { get; set; }
        /// <summary>
        /// perso1 to perso10, persofecha, personum and persologic are generic extra columns whose
        /// meaning is not set in this class.
        /// </summary>
        public string perso1 { get; set; }
        public string perso2 { get; set; }
        public string perso3 { get; set; }
        public string perso4 { get; set; }
        public string perso5 { get; set; }
        public string perso6 { get; set; }
        public string perso7 { get; set; }
        public string perso8 { get; set; }
        public string perso9 { get; set; }
        public string perso10 { get; set; }
        public DateTime? persofecha1 { get; set; }
        public DateTime? persofecha2 { get; set; }
        public DateTime? persofecha3 { get; set; }
        public double? personum1 { get; set; }
        public double? personum2 { get; set; }
        public double? personum3 { get; set; }
        public double? personum4 { get; set; }
        public double? personum5 { get; set; }
        /// <summary>
        /// The persologic fields keep flags as nullable shorts, matching the other flag columns of
        /// this record.
        /// </summary>
        public short? persologic1 { get; set; }
        public short? persologic2 { get; set; }
        public short? persologic3 { get; set; }
        public short? persologic4 { get; set; }
        public short? persologic5 { get; set; }
        public string ubicacionpoder { get; set; }
        #endregion
        #region Opcionales
        /// <summary>
        /// These links to client, lawyer and procurator are outside the Campos region and stay null
        /// unless a caller fills them.
        /// </summary>
        public int? icodcli { get; set; }
        public int? icodabo { get; set; }
        public int? icodpro { get; set; }
        #endregion

        public poderes()
        {
        }
    }
}
