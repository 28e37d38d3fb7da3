/*
 * Eight read-write properties. conemail and emailenaltas are non-nullable short, so unlike the
 * short? and int? members they always hold a number.
 */
namespace Modelo.Entidades
{
    public interface InformesAutomaticosCliente
    {
        short? InfConEmailCli { get; set; }

        int? InfIdPlantillaEmailCli { get; set; }

        string InfPlantillaEmailCli { get; set; }

        int? InfEmailCorreoenaltas { get; set; }

        short conemail { get; set; }
        string plantillaemail { get; set; }

        short emailenaltas { get; set; }

        short? incluiractufechatipo { get; set; }
    }
}
