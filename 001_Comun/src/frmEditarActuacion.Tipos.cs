/*
 * Declares three enums nested in this partial form class, for modules, month names and tabs; the
 * file holds no logic of its own.
 */
#region USING

using Controles;
using DevExpress.XtraEditors;
using LumiSoft.Net.MIME;
using Microsoft.VisualBasic;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;

#endregion

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
        public enum módulo
        {
            GestorConsultas,
            AltaActuacion,
            Calendario,
            Historial
        }

        public enum Meses
        {
            /// <summary>
            /// Enero starts at 1, so each member's value equals its month number, Diciembre being
            /// 12.
            /// </summary>
            Enero = 1, Febrero, Marzo, Abril, Mayo, Junio, Julio, Agosto, Septiembre, Octubre, Noviembre, Diciembre
        }

        private enum pestañas
        {
            /// <summary>
            /// Ninguna is -1, so Notas1 takes 0 and each later member counts up by one until
            /// Personalizada, which is fixed at 100000.
            /// </summary>
            Ninguna = -1, Notas1, Notas2, Notas3, Notas4, Notas5, Notas6, Documentacion, Oportunidad, OtrosDatos1, OtrosDatos2, OtrosDatos3, Costes, Contactos, Conceptos, Alumnos, Pacientes, Terceros, Plazos, Relacionados, PersoX1, EnviosAutomaticos, Clientes, Personalizada = 100000
        }
    }
}
