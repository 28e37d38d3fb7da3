/*
 * Ties an activity, a worker and a notification kind into one record, filled either field by field
 * or through the three-value constructor.
 */
using System;

namespace Modelo.Entidades
{
    public class actuoperadores
    {
        /// <summary>
        /// Members take implicit values from 0: usuario is 0, CLI is 1, and
        /// RecordatorioAutomaticoUsuariosSeleccionadosPlantillaWord is 9. Reordering or inserting
        /// members changes their numbers.
        /// </summary>
        public enum TipoUsu
        {
            usuario, CLI, interno, usuarioword, Comercial, TecnicoComercial, CorreoConAsunto, CorreoPlantillaSiPdf,
            RecordatorioAutomaticoUsuariosSeleccionadosNotificaciónActuación, RecordatorioAutomaticoUsuariosSeleccionadosPlantillaWord
        }

        public int? codactu { get; set; }
        public int? codoperador { get; set; }
        public int? CodSubUsu { get; set; }
        public int id { get; set; }
        public int? idRecordatorio { get; set; }
        public TipoUsu? itipo { get; set; }

        /// <summary>
        /// Declaring the three-argument constructor removes the implicit parameterless one, so this
        /// explicit one keeps new actuoperadores() working.
        /// </summary>
        public actuoperadores() { }

        /// <summary>
        /// A reminder of kind itipo for worker codoperador on the activity codactu.
        /// </summary>
        public actuoperadores(int codoperador, TipoUsu itipo, int codactu)
        {
            // The constructor leaves id at 0 and CodSubUsu and idRecordatorio at null.
            this.codoperador = codoperador;
            this.itipo = itipo;
            this.codactu = codactu;
        }
    }
}
