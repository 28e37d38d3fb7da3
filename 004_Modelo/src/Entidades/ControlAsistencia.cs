/*
 * Plain data holder for one attendance record, with get/set properties and no logic. Only linea,
 * lineaCli, precio and unidad are nullable. The start and end times, tiempo and icodcli always
 * carry a value, even when none has been assigned.
 */
using System;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class ControlAsistencia
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public DateTime dfechaact { get; set; }
        public int? linea { get; set; }
        public int? lineaCli { get; set; }
        public int icodcli { get; set; }
        public string estado { get; set; }
        public string descripcionActuacion { get; set; }
        public DateTime horainiact { get; set; }
        public DateTime horafinact { get; set; }
        public string campo { get; set; }
        public decimal? precio { get; set; }
        public int tiempo { get; set; }
        public double? unidad { get; set; }
        public string comentario { get; set; }
    }
}
