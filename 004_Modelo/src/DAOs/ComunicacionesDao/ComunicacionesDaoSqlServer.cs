using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.ComunicacionesDao
{
    /// <summary>
    /// Data Access Object para realizar operaciones sobre la tabla de comunicaciones
    /// </summary>
    public class ComunicacionesDaoSqlServer
    {
        /// <summary>
        /// Crea una comunicacion
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="Comunicacion">La comunicacion a crear</param>
        public void crearComunicacion(string instancia, int numEmpresa, Comunicaciones Comunicacion)
        {
            // The connection depends on instancia and numEmpresa, so communications are stored per
            // company database.
            GenericDao.Crear<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), Comunicacion, false);
        }

        /// <summary>
        /// Actualiza una Comunicaciones
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="Comunicacion">La comunicacion a actualizar</param>
        public void actualizarComunicacion(string instancia, int numEmpresa, Comunicaciones Comunicacion)
        {
            // Which row is updated is decided by GenericDao from the entity, not by a separate id
            // argument.
            GenericDao.Actualizar<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), Comunicacion);
        }

        /// <summary>
        /// Elimina una comunicacion por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comunicación a eliminar</param>
        public void eliminarComunicacion(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// Busca una comunicacion por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comunicación a buscar</param>
        /// <returns> La comunicacion con ese id si existe, en caso contrario null </returns>
        public Comunicaciones buscarComunicacion(string instancia, int numEmpresa, int id)
        {
            // Lookup by id alone; GetFirst returns null when no row matches, per the documented
            // return.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Busca las comunicaciones de un icod específico y además de un tipo de implicado específico
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icod">el icod</param>
        /// <param name="tipoImplicado">el tipo de implicado</param>
        /// <returns>Un diccionario con las comunicaciones de la persona indexadas por sus tipos</returns>
        public Dictionary<Comunicaciones.TiposComunicacion, Comunicaciones> buscarComunicacionesPersona(string instancia, int numEmpresa, int icod, Comunicaciones.TiposImplicado tipoImplicado)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("icod", TipoComparacion.EQ, icod, DbType.Int32);
            // The enum is passed as a DbType.Int32 value, so the column holds the enum's numeric
            // value; renumbering TiposImplicado would break matches with stored rows.
            filtro.Add("tipoimplicado", TipoComparacion.EQ, tipoImplicado, DbType.Int32);
            List<Comunicaciones> listaComunicaciones = GenericDao.GetList<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
            // Keyed by communication type, so a person has at most one entry per type in the
            // result.
            Dictionary<Comunicaciones.TiposComunicacion, Comunicaciones> dicComunicaciones = new Dictionary<Comunicaciones.TiposComunicacion, Comunicaciones>();
            // If several rows share a type, the indexer overwrites and the last one returned by
            // GetList wins, with no exception for duplicates; no rows gives an empty dictionary,
            // not null.
            foreach(Comunicaciones comunicacion in listaComunicaciones)
                dicComunicaciones[comunicacion.TipoComunicacion] = comunicacion;
            return dicComunicaciones;
        }

        /// <summary>
        /// Busca una comunicacion específica de un icod específico y además de un tipo específico
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icod">el icod</param>
        /// <param name="tipoImplicado">el tipo de implicado</param>
        /// <param name="tipoComunicacion">el tipo de comunicacion</param>
        /// <returns>La comunicación de tipo y de implicado buscada</returns>
        public Comunicaciones buscarComunicacionPersona(string instancia, int numEmpresa, int icod, Comunicaciones.TiposImplicado tipoImplicado, Comunicaciones.TiposComunicacion tipoComunicacion)
        {
            // All three filters are ANDed; when duplicates exist for the same person, implicado
            // type and communication type, only the first row comes back.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("icod", TipoComparacion.EQ, icod, DbType.Int32);
            filtro.Add("tipoimplicado", TipoComparacion.EQ, tipoImplicado, DbType.Int32);
            filtro.Add("tipocomunicacion", TipoComparacion.EQ, tipoComunicacion, DbType.Int32);
            return GenericDao.GetFirst<Comunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }
    }
}
