/*
 * Plain data row with two separate DateTime values, HoraActuacion and FechaActuacion. Each is
 * DateTime.MinValue until it is set.
 */
using System;

namespace Modelo.Gestor.Informes.ClasesInformes
{
    public class VistaAgenda
    {
        public string CodigoCliente { get; set; }
        public DateTime HoraActuacion { get; set; }
        public DateTime FechaActuacion { get; set; }
        public string NombreClienteUsuario { get; set; }
        public string UsuarioActuacion { get; set; }
    }
}
