// Namespaces that the files name in using directives and whose types they do not use.
namespace DalsaZa.Auxiliares { }
namespace Modelo.DocSign.Constantes { }
namespace ModeloServicios.DocumentosSign
{
    public static partial class ServiciosDocSign
    {
    }
}
