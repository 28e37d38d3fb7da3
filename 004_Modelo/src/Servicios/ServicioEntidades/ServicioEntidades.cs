/*
 * Reads, updates and deletes single rows of the table mapped to entity type T, and inserts a
 * default row, by building SQL text around a key. The table name comes from EntidadesReflector
 * once and is cached. The key pairs become both the WHERE clause and its parameters, so the two
 * helpers must walk the same Key<T>. Every query runs through FactoriaConexionSqlServer with the
 * connection string for the given instance and company number.
 */
using Modelo.Auxiliar.Extensiones;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.KeyManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Servicios.ServicioEntidades
{
    public class ServicioEntidades<T>
    {
        /// <summary>
        /// Null until ObtenerNombreTabla first runs; after that it holds the resolved table name
        /// for the life of this instance.
        /// </summary>
        private string tabla;

        public string ObtenerNombreTabla()
        {
            return tabla ?? (tabla = EntidadesReflector.ObtenerNombreTabla(typeof(T)));
        }

        public object ObtenerCampo(string instancia, int numEmpresa, Key<T> clave, string campo)
        {
            string consulta = string.Format("SELECT {0} FROM {1} WHERE {2}",
                                            delimitarCampo(campo), ObtenerNombreTabla(), getWhereQuery(clave));
            List<Parametro> parametros = getKeyParams(clave);
            return FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros);
        }

        public void ActualizarCampo(string instancia, int numEmpresa, Key<T> clave, string campo, object valor)
        {
            string consulta = string.Format("UPDATE {0} SET {1}=@dato WHERE {2}", ObtenerNombreTabla(), delimitarCampo(campo), getWhereQuery(clave));
            List<Parametro> parametros = getKeyParams(clave);
            parametros.Add(new Parametro("dato", valor));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros.ToList());
        }

        public void EliminarRegistro(string instancia, int numEmpresa, Key<T> clave)
        {
            string consulta = string.Format("DELETE FROM {0} WHERE {1}", ObtenerNombreTabla(), getWhereQuery(clave));
            List<Parametro> parametros = getKeyParams(clave);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros.ToList());
        }

        public Key<T> CrearRegistroDefecto(string instancia, int numEmpresa)
        {
            Type tipo = EntidadesReflector.ObtenerTipoTabla(ObtenerNombreTabla());
            object entidad = EntidadesReflector.ObtenerEntidadDefecto(tipo);
            EntidadCreacion delegado = EntidadesReflector.ObtenerDelegadoCreacion(tipo);
            // A type with no creation delegate cannot be inserted, and the ArgumentException then
            // names 'tabla' as its parameter.
            if (delegado == null)
                throw new ArgumentException("No se puede insertar en la tabla", "tabla");
            delegado(instancia, numEmpresa, entidad);
            // The key is read back from the entity object after the delegate has run, using the
            // key field names of T.
            return getEntidadKey(entidad);
        }

        private static string delimitarCampo(string campo)
        {
            if (string.IsNullOrWhiteSpace(campo))
                throw new ArgumentException("Nombre de campo no válido", "campo");
            // Wraps the name in brackets and doubles any closing bracket, so 'a]b' becomes
            // '[a]]b]'; blank names are rejected before any SQL is built.
            return "[" + campo.Replace("]", "]]") + "]";
        }

        private string getWhereQuery(Key<T> clave)
        {
            // Each key field becomes 'name=@name', joined by ' and '; a key with id and linea
            // gives 'id=@id and linea=@linea', matching the parameter names produced by
            // getKeyParams.
            return string.Join(" and ", clave.Select(x => string.Format("{0}=@{0}", x.Key)).ToArray());
        }

        private List<Parametro> getKeyParams(Key<T> clave)
        {
            return clave.Select(x => new Parametro { nombre = x.Key, valor = x.Value }).ToList();
        }

        private Key<T> getEntidadKey(object entidad)
        {
            string[] campos = EntidadesReflector.ObtenerCamposClave(typeof(T));
            // Values are read by property name in the same order as campos, so the Key<T> pairs
            // each field with its own value.
            object[] valores = campos.Select(x => entidad.GetProp(x)).ToArray();
            return new Key<T>(campos, valores);
        }
    }
}
