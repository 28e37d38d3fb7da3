/*
 * Plain record for one change entry. It holds optional ids that point at the table and column
 * audit settings, the key, table and entity names, and the old and new values as text. It also
 * records a timestamp, the application and machine, a nullable operator and authorization flag,
 * two Guids and a client-mode flag.
 */
using System;

namespace Modelo.Entidades.Auditoria
{
    public class log
    {
        public int id { get; set; }
        /// <summary>
        /// Both audit ids are nullable, so an entry can exist without a matching table or column
        /// setting.
        /// </summary>
        public int? idAuditTabla { get; set; }
        public int? idAuditCampo { get; set; }
        public string tipo { get; set; }
        public string clave { get; set; }
        public string tabla { get; set; }
        public string valorAnterior { get; set; }
        public string valorNuevo { get; set; }
        public DateTime timestamp { get; set; }
        public string aplicacion { get; set; }
        public string equipo { get; set; }
        /// <summary>
        /// The operator is a nullable short, so a missing operator stays null rather than becoming
        /// zero.
        /// </summary>
        public short? operador { get; set; }
        public bool? autorizado { get; set; }
        public Guid idTransaccion { get; set; }
        public Guid guidObjeto { get; set; }
        public bool modoCliente { get; set; }
        public string entidad { get; set; }
    }
}
