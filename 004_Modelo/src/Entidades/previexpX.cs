using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Forecast line of a case, keyed by case number, year and line. Income and outgoing amounts
    /// are nullable, so a missing amount is distinct from zero.
    /// </summary>
    public class previexpX
    {
        public int inumexp { get; set; }

        public int iyear { get; set; }

        public DateTime dfecha { get; set; }

        public int linea { get; set; }


        public string sdescripcion { get; set; }


        public decimal? fentradaseuro { get; set; }


        public decimal? fsalidaseuro { get; set; }


        /// <summary>
        /// Stored as short, not bool. Any mapping must convert it explicitly.
        /// </summary>
        public short previrealizada { get; set; }

        /// <summary>
        /// Variable de control para saber cuando se meten las previsiones
        /// Se usa para leer las visibles en la ficha de cada expediente
        /// </summary>
        public DateTime fecharealizada { get; set; }


        public int subusu { get; set; }

        /// <summary>
        /// Comentarios sobre la previsión
        /// </summary>
        public string Observaciones { get; set; }
        /// <summary>
        /// Fecha del proximo seguimiento del expediente
        /// </summary>
        public DateTime FechaSeg { get; set; }
        /// <summary>
        /// Linea de la fecha de seguimiento:
        /// Para visualizar las fechas de seguimiento de los expedientes 
        /// Pendientes y la linea de la fecha de seguimiento
        /// </summary>
        public int? LineaSeg { get; set; }
        /// <summary>
        /// x.inumexp, x.iyear
        /// </summary>
        public string numero { get; set; }
        public previexpX()
        {
            this.linea = 0;
        }
    }
}
