// Stand-in for the cloud server library's reservaPredefinida: the online-booking data of a predefined item.
namespace ModeloCloudClienteServidor.CitaOnline
{
    public enum tipoReservaPredefinida
    {
    }

    public class reservaPredefinida
    {
        public int id { get; set; }
        public tipoReservaPredefinida Tipo { get; set; }
        public int idOrigen { get; set; }
        public string descripcion { get; set; }
        public string rutaImagen { get; set; }
    }
}
