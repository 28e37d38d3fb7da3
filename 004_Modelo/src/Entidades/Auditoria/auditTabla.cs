/*
 * Plain record that pairs a table name with an audit flag and an id.
 */
namespace Modelo.Entidades.Auditoria
{
    public class auditTabla
    {
        public int id { get; set; }
        public string nomTabla { get; set; }
        public bool esAuditada { get; set; }
    }
}
