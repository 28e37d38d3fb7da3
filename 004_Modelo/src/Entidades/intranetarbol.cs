/*
 * Property holder for one tree node, linked to its parent by idPadre and classified by tipo into
 * folder or document kinds for three groups.
 */
using System;
namespace Modelo.Entidades
{
    public class intranetarbol
    {
        /// <summary>
        /// Non-negative members are concrete kinds, each even folder value followed by its odd
        /// document value (0/1, 2/3, 4/5); the negative members stand for a whole group (-1, -2,
        /// -3) or for all of them (-100).
        /// </summary>
        public enum Tipos
        {
            Todos = -100,
            CualquieraEmpresa = -1,
            CarpetaEmpresa = 0,
            DocumentoEmpresa = 1,
            CualquieraCliente = -2,
            CarpetaCliente = 2,
            DocumentoCliente = 3,
            CualquierFicha = -3,
            CarpetaFichas = 4,
            DocumentoFichas = 5
        }
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a node can be stored with no parent link.
        /// </summary>
        public Nullable<int> idPadre
        {
            get;
            set;
        }
        public string ruta
        {
            get;
            set;
        }
        public string nombre
        {
            get;
            set;
        }
        public string html
        {
            get;
            set;
        }
        public bool publico
        {
            get;
            set;
        }
        public string operador
        {
            get;
            set;
        }
        public intranetarbol.Tipos tipo
        {
            get;
            set;
        }
        public Nullable<short> nivelseguridad
        {
            get;
            set;
        }


    }
}
