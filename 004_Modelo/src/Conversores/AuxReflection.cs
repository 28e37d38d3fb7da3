using System;
using System.Linq;
using System.Reflection;

namespace Modelo.Conversores
{
    public static class AuxReflection
    {
        /// <summary>
        /// Invoca los métodos en func de el objeto y los parámetros
        /// </summary>
        /// <param name="nombreMetodo"></param>
        /// <param name="objeto"></param>
        /// <param name="parametrosMetodo"></param>
        public static void InvokeMethod(Object objeto, string nombreMetodo, Object[] parametrosMetodo)
        {
            // An empty array is allowed and matches methods that have no parameters.
            if (objeto == null || string.IsNullOrEmpty(nombreMetodo) || parametrosMetodo == null) throw new Exception("Los parametros pasados a InvokeMethod no pueden estar vacíos");

            // Obtener las funciones del gestor.
            MethodInfo[] metodos = objeto.GetType().GetMethods();

            // Busca el método pasado por parámetro usando LINQ
            var misMetodos = from m in metodos
                             where m.Name == nombreMetodo
                             select m;
            foreach (MethodInfo metodo in misMetodos)
            {
                // Buscar los parámetros de cada método de la clase.
                ParameterInfo[] parametros = metodo.GetParameters();

                // Comprobar que el numero de parametros sea igual.
                if (parametros.Length == parametrosMetodo.Length)
                {
                    // Comprobar los tipos de los parámetros de cada método con los pasados.
                    bool todoOk = true;
                    // A null argument only matches a reference-type parameter; any other argument
                    // must have exactly the parameter type, so subclasses and boxed conversions do
                    // not match.
                    for (int i = 0; i < parametros.Length; i++)
                        if (parametrosMetodo[i] == null && !parametros[i].ParameterType.IsValueType){
                            ;
                        }else if (parametrosMetodo[i] == null || parametros[i].ParameterType != parametrosMetodo[i].GetType()){
                            todoOk = false; break;
                        }
                    
                    // The first overload that fits is called and its return value is dropped.
                    if (todoOk) { metodo.Invoke(objeto, parametrosMetodo); return; }
                }
            }
            throw new Exception(String.Format("Método '{0}' no encontrado en la clase '{1}'", nombreMetodo, objeto.GetType().Name));
        }

    }
}
