using System;
using Modelo.Servicios;

namespace Modelo.Entidades
{
    /// <summary>
    /// Calendar settings for one codope.
    /// </summary>
    public class confcalendario
    {
        /// <summary>
        /// Separate from the agenda enum of the same name; here the middle value is Recurso.
        /// </summary>
        public enum eAgruparPor : short
        {
            Usuario,
            Recurso,
            Ninguno
        }

        public int codope { get; set; }
        public short vista { get; set; }
        public DateTime horainiofic { get; set; }
        public DateTime horafinofic { get; set; }
        public bool horasfuerahorario { get; set; }
        public short intervalominutos { get; set; }
        public string zonaHoraria { get; set; }

        /// <summary>
        /// Filter lists are kept as strings.
        /// </summary>
        public string usuarios { get; set; }

        public string expedientes { get; set; }

        public string tiposactu { get; set; }

        public string aulas { get; set; }

        public string actuacion { get; set; }

        public eAgruparPor agruparpor { get; set; }

        /// <summary>
        /// 1 para ver el filtro de clientes en cada columna
        /// </summary>
        public bool verFiltroClientes { get; set; }
        /// <summary>
        /// 1 para ver las tareas en las columnas
        /// </summary>
        public bool verTareas { get; set; }
        /// <summary>
        /// 1 para ver si el alumno ha confirmado o no su asistencia a la clase
        /// </summary>
        public bool verAlumConfirmado { get; set; }

        /// <summary>
        /// Color que aparecerá para indicar que la clase aún no está completa
        /// </summary>
        public int? colorclasedisp { get; set; }
        /// <summary>
        /// Color con el que se indicará que la clase está completa
        /// </summary>
        public int? colorclasellena { get; set; }
    }
}
