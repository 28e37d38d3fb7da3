namespace Modelo.Correo
{
    /// <summary>
    /// Registro seleccionado en una campaña de mailing: el código de la ficha y, según el módulo, el resto de su clave
    /// (año, subusuario y serie de las facturas; adjunto y tabla de los documentos).
    /// </summary>
    public class codigosCampana
    {
        public int codigo { get; set; }
        public int? iyear { get; set; }
        public int codsubusu { get; set; }
        public string serie { get; set; }
        public int idAdjunto { get; set; }
        public int idTabla { get; set; }
    }
}
