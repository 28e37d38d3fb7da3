/*
 * Explicit values 0 to 2; ANEXO is 0, so an unset field reads as ANEXO.
 */
using System.ComponentModel;

namespace Modelo.Lexnet.Entidades
{
    public enum EsPrincipal
    {
        [Description("Anexo")]
        ANEXO = 0,
        [Description("Principal")]
        PRINCIPAL = 1,
        [Description("Acuse de exceso de cabida")]
        EXCESO_CABIDA = 2
    }
}
