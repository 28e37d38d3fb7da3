/*
 * Defines the filter contract used by the filter manager and a basic filter that keeps a raw query
 * string as its whole filter. In FiltroBasico, Consulta is the single store: AsignarFiltro writes
 * it, Reiniciar empties it, and Datos reads it back.
 */
using Modelo.Entidades;
using System;

namespace Modelo.Gestor
{
    public interface IFiltro
    {
        String Consulta { get; set; }
        int IncluirVacios { get; set; }
        String ConsultaLegible { get; set; }
        String Campo { get; set; }
        String Nombre { get; set; }
        Boolean Activado { get; set; }
        Boolean Salvar { get; set; }
        String Grupo { get; set; }
        String Datos { get; set; } 
        String Agrupacion { get; }
        bool Negacion { get; set; }

        void AsignarFiltro(String filtro);

        void Reiniciar();

    }

    public class FiltroBasico : IFiltro
    {
        public string Consulta { get; set; }
        public int IncluirVacios { get; set; }
        public string ConsultaLegible { get; set; }
        public string Nombre { get; set; }
        public bool Activado { get; set; }
        public bool Salvar { get; set; }
        public string Grupo { get; set; }

        public void AsignarFiltro(string filtro)
        {
            Consulta = filtro;
        }

        public void Reiniciar()
        {
            Consulta = "";
        }

        public string Campo { get; set; }

        /// <summary>
        /// Datos mirrors Consulta, and its setter discards the value, so the stored query changes
        /// only through Consulta, AsignarFiltro or Reiniciar.
        /// </summary>
        public string Datos
        {
            get
            {
                return Consulta;
            }
            set{ }
        }

        /// <summary>
        /// Always empty, because this filter carries no grouping.
        /// </summary>
        public string Agrupacion
        {
            get
            {
                return "";
            }
        }

        public bool Negacion
        {
            get;
            set;
        }
    }
}
