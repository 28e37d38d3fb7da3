/*
 * Adds to the partial form class a shared text suffix and a private two-value enumeration that
 * tells tab kinds apart.
 */
using DevExpress.XtraRichEdit;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using Comun.Clientes.Auxiliar;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Microsoft.CSharp;

namespace Comun.Historial
{
    public partial class frmListaActuaciones : MNMultipleForm
    {
        /// <summary>
        /// Static and not readonly, so every instance of the form shares this one value and any
        /// code in the class can reassign it.
        /// </summary>
        static string TEXTOWORD = " de Word";

        /// <summary>
        /// Enumerado ETipoPestaña
        /// </summary>
        private enum ETipoPestaña
        {
            Actuacion,
            Fase
        }
    }
}
