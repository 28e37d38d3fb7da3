using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Outcome of a batch task, reported to the user through MostrarResultado.
    /// </summary>
    public class ResultadoProceso
    {
        /// <summary>
        /// Error que ha impedido la ejecución satisfactoria de la tarea. Si se indica, se ignorará el resto de propiedades.
        /// </summary>
        public string Error { get; set; }

        private List<string> elementosProcesados;
        /// <summary>
        /// Relación de elementos que se han procesado satisfactoriamente. No tiene por qué rellenarse siempre.
        /// </summary>
        public List<string> ElementosProcesados
        {
            get
            {
                // Created on first access so callers can add to the list without a null check; the
                // getter never returns null.
                elementosProcesados = elementosProcesados ?? new List<string>();
                return elementosProcesados;
            }
        }

        private List<string> elementosConErrores;
        /// <summary>
        /// Relación de elementos que no se han procesado satisfactoriamente.
        /// </summary>
        public List<string> ElementosConErrores
        {
            get
            {
                elementosConErrores = elementosConErrores ?? new List<string>();
                return elementosConErrores;
            }
        }

        /// <summary>
        /// By default nothing is shown when every element succeeded; pass false to show a success
        /// message.
        /// </summary>
        public void MostrarResultado(bool noMostrarSiNoHayErrores = true)
        {
            // Error takes priority: when it is set, neither element list is reported.
            if (!Cadenas.strVacio(Error))
                MessageBoxHelper.ShowError(Error);
            else if (ElementosConErrores.Count > 0)
            {
                string texto;
                // Only fewer than 15 failures are listed by name. For example, 14 names are
                // listed, while 15 produce only the general warning.
                if (ElementosConErrores.Count < 15)
                {
                    string errores = string.Join(Environment.NewLine, ElementosConErrores.ToArray());
                    texto = string.Format("Se han producido errores al procesar los siguientes elementos:{0}{1}", Environment.NewLine, errores);
                }
                else
                    texto = "Se han producido errores en un gran número de elementos.";
                MessageBoxHelper.ShowWarning(texto);
            }
            else if (!noMostrarSiNoHayErrores)
                MessageBoxHelper.ShowInfo("Se han procesado correctamente todos los elementos.");
        }
    }
}
