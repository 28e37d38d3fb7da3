/*
 * Reads and writes per-operator documentation settings through ServicioComun, keyed by parameter
 * name. The two-argument constructor stores the instance and operator code and then loads every
 * stored setting into an in-memory dictionary, which GetValor reads. The save methods write
 * straight through the service for the same instance and operator. Booleans are stored as "1" or
 * "0" so that GetValor's integer parsing can turn them back into true or false.
 */
using System;
using System.Collections.Generic;

namespace Comun.Configuracion
{
    public class GestionConfiguracion
    {
        public string Instancia
        {
            get;
            set;
        }

        public int CodigoOperador
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by each entry's parametro, so a repeated name in the loaded list makes Add throw.
        /// It stays empty when the parameterless constructor is used.
        /// </summary>
        Dictionary<string, Modelo.Entidades.configDocumentacion> config = new Dictionary<string, Modelo.Entidades.configDocumentacion>();

        public GestionConfiguracion()
        {

        }

        public GestionConfiguracion(string instancia, int codigoOperador)
        {
            this.Instancia = instancia;
            this.CodigoOperador = codigoOperador;
            CargarConfiguracion();
        }

        private void CargarConfiguracion()
        {
            var lista = Modelo.Factorias.Servicios.ServicioComun.buscarConfigDocumentacionOperador(Instancia, CodigoOperador);

            foreach(var parametro in lista)
            {
                config.Add(parametro.parametro, parametro);
            }
        }

        /// <summary>
        /// Returns -1 converted to T when the key is missing or its text is not an integer. For
        /// bool, a missing key returns false and text that is not an integer converts -1 to true.
        /// </summary>
        public T GetValor<T>(string parametro)
        {
            Modelo.Entidades.configDocumentacion valor;
            if (config.ContainsKey(parametro))
                valor = config[parametro];
            else if (typeof(T) == typeof(bool))
                return (T)(object)false;
            else
                return (T)Convert.ChangeType(-1, typeof(T));

            // Only integer text is understood. "5" read as int gives 5, and "1" read as bool goes
            // through ChangeType(1, bool) to give true.
            bool ok;
            int ret;
            ok = int.TryParse(valor.valor, out ret);
            if (ok)
                return (T)Convert.ChangeType(ret, typeof(T));

            return (T)Convert.ChangeType(-1, typeof(T));
        }

        public void GuardarConfiguración<T>(string parametro, T valor)
        {
            // A null or empty name saves nothing.
            if (!String.IsNullOrEmpty(parametro))
            {
                string strValor;
                if (valor is bool)
                {
                    strValor = System.Convert.ToBoolean(valor) ? "1" : "0";
                }
                else { 
                    strValor = valor.ToString();
                }

                Modelo.Factorias.Servicios.ServicioComun.guardarValorConfigDocumentacion(Instancia, CodigoOperador, parametro, strValor);
            }
        }

        /// <summary>
        /// Saves each entry separately through the single-value overload, in the dictionary's
        /// enumeration order.
        /// </summary>
        public void GuardarConfiguración<T>(Dictionary<string, T> parametrosConfiguracion)
        {
            foreach(var parametro in parametrosConfiguracion)
            {
                GuardarConfiguración(parametro.Key, parametro.Value);
            }
        }
    }
}
