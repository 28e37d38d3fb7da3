/*
 * Nine read-write properties: six short?, one int? and two strings (infPlantillaEmailUsu and
 * plantillaemailusu). Every numeric property may therefore be null.
 */
namespace Modelo.Entidades
{
    public interface InformesAutomaticosUsuario
    {
        short? infEmailUsu { get; set; }

        string infPlantillaEmailUsu { get; set; }

        int? InfIdPlantillaEmailUsu { get; set; }

        short? infEmailUsuRealizarActu { get; set; }

        short? concodopeemail { get; set; }

        short? codopeemailenaltas { get; set; }

        short? concodopeemailword { get; set; }

        string plantillaemailusu { get; set; }

        short? emailwordenaltas { get; set; }
    }
}
