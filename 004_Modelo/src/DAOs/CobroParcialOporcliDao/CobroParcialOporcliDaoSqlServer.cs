/*
 * Creates, updates, deletes and fetches cobroParcialOporcli records in the company database chosen
 * by instance and company number. Each call goes straight to GenericDao with a connection string
 * built for that call.
 */
using System;
using System.Data;

using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;


namespace Modelo.DAOs.CobroParcialOporcliDao
{
    public class CobroParcialOporcliDaoSqlServer
    {

        //CREATE
        public void crearCobroparcialoporcli(string instancia, int numEmpresa, cobroParcialOporcli cobroParcialOporcli)
        {
            GenericDao.Crear<cobroParcialOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cobroParcialOporcli);
        }
        //UPDATE
        public void actualizarCobroparcialoporcli(string instancia, int numEmpresa, Entidades.cobroParcialOporcli cobroParcialOporcli)
        {
            GenericDao.Actualizar<cobroParcialOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cobroParcialOporcli);
        }
        //DELETE
        public void eliminarCobroparcialoporcli(string instancia, int numEmpresa, int id)
        {
            // Deletes the record whose key equals id.
            GenericDao.Eliminar<cobroParcialOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        //SELECT
        public Modelo.Entidades.cobroParcialOporcli buscarCobroparcialoporcli(string instancia, int numEmpresa, int id)
        {
            // A single AND condition on id, so GetFirst returns the record with this id.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);

            return GenericDao.GetFirst<cobroParcialOporcli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }
    }
}
