using System;

namespace Modelo.Entidades
{
    public class DatoActuacion
    {
        public string Campo { get; set; }
        public System.Data.DbType Tipo { get; set; }
        public object Valor { get; set; }

        public DatoActuacion() { }

        /// <summary>
        /// The new value of column campo of an activity, sent as a parameter of type tipo.
        /// </summary>
        public DatoActuacion(string campo, System.Data.DbType tipo, object valor)
        {
            Campo = campo;
            Tipo = tipo;
            Valor = valor;
        }
    }
}
