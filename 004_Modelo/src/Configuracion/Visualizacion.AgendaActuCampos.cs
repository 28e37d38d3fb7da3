/*
 * Defines the ids of the appointment fields the agenda can show, plus a shared table that gives
 * each id its display settings as a CampoFicha.
 */
using Modelo.Entidades;
using System.Collections.Generic;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// IDs de los campos de la cita que la agenda muestra en el texto de cada cita (panel ACTIVIDADES__MTO_)
        /// </summary>
        public enum IdCamposAgendaActuCampos
        {
            /// <summary>
            /// The ids run consecutively from 1400001 to 1400008. The same values key
            /// DatosActuCampos, so a new member needs an entry there too.
            /// </summary>
            Paciente = 1400001,
            Actuacion = 1400002,
            CodigoFicha = 1400003,
            Telefono = 1400004,
            Movil = 1400005,
            Horario = 1400006,
            Mutua = 1400007,
            notas = 1400008
        }

        public partial class VisualizacionAgenda
        {
            /// <summary>
            /// This is a public static field, so any change made through it is seen by every caller
            /// in the process. The fourth constructor argument runs from 0 to 7 in enum order, and
            /// only Paciente and Actuación pass true as the last argument.
            /// </summary>
            public static Dictionary<IdCamposAgendaActuCampos, CampoFicha> DatosActuCampos = new Dictionary<IdCamposAgendaActuCampos, CampoFicha>
            {
                { IdCamposAgendaActuCampos.Paciente, new CampoFicha("Paciente", TipoCampo.texto, 0, 0, true) },
                { IdCamposAgendaActuCampos.Actuacion, new CampoFicha("Actuación", TipoCampo.texto, 0, 1, true) },
                { IdCamposAgendaActuCampos.CodigoFicha, new CampoFicha("Código ficha", TipoCampo.texto, 0, 2, false) },
                { IdCamposAgendaActuCampos.Telefono, new CampoFicha("Teléfono", TipoCampo.texto, 0, 3, false) },
                { IdCamposAgendaActuCampos.Movil, new CampoFicha("Móvil", TipoCampo.texto, 0, 4, false) },
                { IdCamposAgendaActuCampos.Horario, new CampoFicha("Horario", TipoCampo.texto, 0, 5, false) },
                { IdCamposAgendaActuCampos.Mutua, new CampoFicha("Mutua", TipoCampo.texto, 0, 6, false) },
                { IdCamposAgendaActuCampos.notas, new CampoFicha("Notas", TipoCampo.texto, 0, 7, false) },
            };
        }
    }
}
