using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using System;
using static Modelo.Servicios.ServicioReglasAutomaticas.ServicioReglasAutomaticas;

namespace Modelo.Entidades
{
    /// <summary>
    /// Esta clase la utiliza el servicio correspondiente
    /// </summary>
    public class reglasautomaticas
    {
        /// <summary>
        /// Id del registro (auto)
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Id del grupo al que pertenece esta regla.
        /// </summary>
        public EGrupo idgrupo { get; set; }
        /// <summary>
        /// Condición para ejecutar la acción de esta regla.
        /// </summary>
        public Int16 idcondicion { get; set; }
        /// <summary>
        /// Si la condición es variable, éste es el valor con el que se tiene que actuar.
        /// </summary>
        public string valorcondicion { get; set; }

        /// <summary>
        /// Acción a realizar por esta regla si se cumple la condición.
        /// </summary>
        public EAcciones idaccion { get; set; }

        /// <summary>
        /// Indice de la actuación a añadir cuando el grupo es "Nuevo expediente".
        /// </summary>
        public int? actuaci_indice { get; set; }

        /// <summary>
        /// Orden de la actuación a añadir cuando el grupo es "Nuevo expediente".
        /// </summary>
        public string actuaci_orden { get; set; }

        /// <summary>
        /// Descripción de la actuación a añadir cuando el grupo es "Nuevo expediente".
        /// </summary>
        public string actuaci_descripcion { get; set; }
        /// <summary>
        /// Indica si el registro es nuevo
        /// </summary>
        public bool EsNueva { get { return id <= 0; } }

    }
}
