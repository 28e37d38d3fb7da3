namespace Modelo
{
    /// <summary>
    /// Datos del seguro de un expediente (compañía, póliza, siniestro y personas), por inumexp, iyear
    /// y linea. ciapropia: 1 si la compañía es la del cliente.
    /// </summary>
    public class seguros
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public string ciaseguros { get; set; }
        public string ciatelefono { get; set; }
        public string ciadireccion { get; set; }
        public string ciareclamacion { get; set; }
        public string tomador { get; set; }
        public string propietario { get; set; }
        public string asegurado { get; set; }
        public string conductor { get; set; }
        public string numpoliza { get; set; }
        public string numsiniestro { get; set; }
        public string matricula { get; set; }
        public string observaciones { get; set; }
        public string tramitador { get; set; }
        public short? ciapropia { get; set; }
    }
}
