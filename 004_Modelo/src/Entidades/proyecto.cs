/*
 * Plain record with client, contact and user ids, status strings, many optional dates, time
 * counters and rating fields. Nothing is computed: tiempoprevistototal and tiemporealtotal are
 * stored plain ints, and no code in this class sums them.
 */
using System;

namespace Modelo.Entidades
{
    public class proyecto
    {
        public string canal { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// dfecha is a non-nullable DateTime, so an unset instance holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime dfecha { get; set; }
        /// <summary>
        /// eliminado and postit are bool?, while esProducto is a plain bool defaulting to false.
        /// </summary>
        public bool? eliminado { get; set; }
        public bool esProducto { get; set; }
        public string estado { get; set; }
        public string etapa { get; set; }
        public string fase { get; set; }
        public DateTime? fechaactualizado { get; set; }
        public DateTime? fechaalta { get; set; }
        public DateTime? fechacierreprevista { get; set; }
        public DateTime? fechaCorreo { get; set; }
        public DateTime? fechaeliminado { get; set; }
        public DateTime? fechaestado { get; set; }
        public DateTime? fechaInicio { get; set; }
        public string grupousuario { get; set; }
        /// <summary>
        /// icodcli and modusu are non-nullable ints defaulting to 0; the other user and contact ids
        /// are nullable and start null.
        /// </summary>
        public int icodcli { get; set; }
        public int? icodcon { get; set; }
        public int? icodpro { get; set; }
        public int? icodusu { get; set; }
        public int id { get; set; }
        public int? idCategoria { get; set; }
        public int? idProyectopredefinido { get; set; }
        public int modusu { get; set; }
        public string notas { get; set; }
        public int? numActuaciones { get; set; }
        public string opinion { get; set; }
        public bool? postit { get; set; }
        public string prioridad { get; set; }
        public decimal? puntuacion { get; set; }
        public int? tiempoencurso { get; set; }
        public int? tiempomaximo { get; set; }
        public int tiempoprevistototal { get; set; }
        public int? tiempopromedio { get; set; }
        public int tiemporealtotal { get; set; }
        public string tipo { get; set; }
        public string tipoStory { get; set; }
        public int? ultimoUsuario { get; set; }
        public int? valoracion { get; set; }
        public string version { get; set; }
        public int? votos { get; set; }
    }
}
