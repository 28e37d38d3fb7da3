/*
 * Plain record that pairs a table name and a column name with an audit flag and an id.
 */
namespace Modelo.Entidades.Auditoria
{
    public class auditCampo
    {
        public int id { get; set; }
        public string nomTabla { get; set; }
        public string nomCampo { get; set; }
        public bool esAuditado { get; set; }
    }
}
