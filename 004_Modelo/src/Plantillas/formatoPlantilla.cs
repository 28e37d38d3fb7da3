/*
 * Lists four template formats, HTML, RTF, Rtf2Pdf and MHT, numbered 0 to 3.
 */
namespace Modelo.Plantillas
{
    public enum formatoPlantilla
    {
        HTML = 0 , RTF = 1, Rtf2Pdf = 2, MHT = 3
    }
}
