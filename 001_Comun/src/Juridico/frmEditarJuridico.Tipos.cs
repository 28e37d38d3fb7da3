/*
 * Adds a private enum, pestañas, to this partial form class, so only the class's own code can use
 * it.
 */
using System.Windows.Forms;
using Controles;


namespace Comun.Juridico
{
    public partial class frmEditarJuridico : Controles.IxraLix.MNMainForm
    {
        private enum pestañas
        {
            /// <summary>
            /// Ninguna is -1, so the implicit numbering that follows starts at zero: Notas is 0,
            /// Documentación 1, and so on through Contrarios at 9.
            /// </summary>
            Ninguna = -1,
            Notas,
            Documentación,
            Expedientes,
            Terceros,
            Contactos,
            Personal,
            OtrosDatos,
            PartidosJudiciales,
            InformacionLegal,
            Contrarios
        }
    }


}
