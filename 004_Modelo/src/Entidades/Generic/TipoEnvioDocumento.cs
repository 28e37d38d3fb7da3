/*
 * Html is 0, Pdf 1 and Excel 2; the Description texts mark Html as the mail body and the other two
 * as attachments.
 */
using System.ComponentModel;

namespace Modelo.Entidades.Generic
{
    public enum TipoEnvioDocumento
    {
        [Description("Cuerpo del Correo")]
        Html,
        [Description("Adjunto PDF")]
        Pdf,
        [Description("Adjunto Excel")]
        Excel
    }
}
