using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Data.Common;
using System.Linq;

namespace Modelo.Factorias
{
    /// <summary>
    /// Factoria de <see cref="DbDataAdapter"/> sobre una entidad del modelo.
    /// Ver métodos que obtienen el <see cref="DbDataAdapter"/> de un <see cref="IEntidad"/>
    /// </summary>
    public class FactoriaDataAdapter
    {
        private static FactoriaDataAdapter _instance;

        private FactoriaDataAdapter() { }

        /// <summary>
        /// Created on first access and reused by every later call.
        /// </summary>
        public static FactoriaDataAdapter Instance => _instance ?? (_instance = new FactoriaDataAdapter());

        /// <summary>
        /// Obtiene el <see cref="DbDataAdapter"/> para una consulta(command).
        /// Factoria de <see cref="DbDataAdapter"/> sobre una entidad del modelo
        /// </summary>
        /// <param name="instancia">La instancia del repositorio Scp</param>.
        /// <param name="numEmpresa">El número de la empresa dentro del repositorio Scp</param>.
        /// <param name="consulta">Consulta SQL</param>
        /// <param name="filtro">Filtro (no se aplica a la consulta)</param>
        /// <returns><see cref="DbDataAdapter"/></returns>
        public DbDataAdapter GetDataAdapter(string instancia,int numEmpresa,string consulta, SqlFilter filtro)
        {
            // Obtenemos los datos necesarios para crear el dataadapter
            var providerFactory = Configuracion.ObtenerConfiguracion.ProviderFactory;
            var connection = providerFactory.CreateConnection();
        
            // Each company has its own database, so the connection string depends on both the
            // repository instance and the company number.
            connection.ConnectionString = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DbCommand command = providerFactory.CreateCommand();
            // The connection is left closed; Fill opens it and closes it again when it finds it
            // closed.
            command.Connection = connection;
            command.CommandText = consulta;

            // Creamos el dataadapter
            var dataAdapter = providerFactory.CreateDataAdapter();

            dataAdapter.SelectCommand = command;

            // Devolvemos el dataadapter
            return dataAdapter;
        }

        /// <summary>
        /// Same as the overload below, but also passes the field list campos on to the entity.
        /// </summary>
        public DbDataAdapter GetDataAdapter<T>(string instancia, int numEmpresa, string[] campos,SqlFilter filtro)
        {
            var entidad = typeof(T);

            // GetInterfaces also lists interfaces inherited from base types. T needs a public
            // parameterless constructor, and the new instance is used only to build the adapter.
            if (entidad.GetInterfaces().Any(x => x == typeof(IEntidad)))
            {
                IEntidad entidadObject = (IEntidad)Activator.CreateInstance(entidad);
                return entidadObject.GetDataAdapter(instancia, numEmpresa,campos,filtro);
            }
            
            throw new ArgumentException("El tipo especificado no es una entidad");
            
        }

        public DbDataAdapter GetDataAdapter<T>(string instancia,int numEmpresa, SqlFilter filtro)
        {
            var entidad = typeof(T);

            if (entidad.GetInterfaces().Any(x => x == typeof(IEntidad)))
            {
                IEntidad entidadObject = (IEntidad)Activator.CreateInstance(entidad);
                return entidadObject.GetDataAdapter(instancia,numEmpresa,filtro);
            }
            throw new ArgumentException("El tipo especificado no es una entidad");

        }

    }
}
