using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.DañosDao
{
    /// <summary>
    /// Clase que realiza las operaciones de acceso a los datos de la tabla de descripcion danos sobre una base de datos SQL SERVER.
    /// </summary>
    public class DañosDaoSqlServer
    {
        #region Métodos Privados

        /// <summary>
        /// Recoger campos de entrada de datos de la entidad descripcion danos.
        /// </summary>
        /// <param name="daño">objeto de entrada a recoger</param>
        /// <returns>lista de parámetros</returns>
        private List<Parametro> crearParametros (daños daño)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", daño.id));
            parametros.Add(new Parametro(DbType.String, "actividad", daño.actividad));
            parametros.Add(new Parametro(DbType.String, "trabajosrealizar", daño.trabajosrealizar));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", daño.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", daño.yearfact));
            // codsubusu and tipoprof are sent even when null. Together with yearfact and
            // inumfactura, they form the lookup key used by obtenerListaDaños.
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", daño.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", daño.tipoprof));

            return parametros;
        }
        
        #endregion

        #region Metodos Públicos

        /// <summary>
        /// Crear un daño.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="daño">objeto de entrada</param>
        public int crearDaño (string instancia, int numEmpresa, daños daño)
        {
            string sqlConsulta = "INSERT INTO descripcionDanos (actividad, trabajosrealizar, inumfactura, yearfact, codsubusu, tipoprof) " +
                                 "VALUES (@actividad, @trabajosrealizar, @inumfactura, @yearfact, @codsubusu, @tipoprof); " +
                                 "SELECT CAST(SCOPE_IDENTITY() AS int) AS id";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, crearParametros(daño));
            daño.id = (int)tabla.Rows[0]["id"];
            return daño.id;
        }

        /// <summary>
        /// Actualizar un daño
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="daño">objeto de entrada</param>
        public void actualizarDaño(string instancia, int numEmpresa, daños daño)
        {
            string sqlConsulta = "UPDATE descripcionDanos SET actividad = @actividad, trabajosrealizar = @trabajosrealizar, inumfactura = @inumfactura, yearfact = @yearfact, " +
                                 "codsubusu = @codsubusu, tipoprof = @tipoprof WHERE id = @id";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, crearParametros(daño));

            if (resultado == 0) throw new InstanceNotFoundException(daño.id.ToString() + " daño");
        }

        /// <summary>
        /// Eliminar un daño
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="id">id del daño a eliminar</param>
        public void eliminarDaño(string instancia, int numEmpresa, int id)
        {
            string sqlConsulta = "DELETE descripcionDanos WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);

            if (resultado < 1) throw new InstanceNotFoundException(id + " descripcionDanos");
        }

        /// <summary>
        /// método para obtener una lista de los daños que cumplan las siguientes condiciones.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="inumfactura">número de factura</param>
        /// <param name="yearfact">año de la factura</param>
        /// <param name="codsubusu">código de subusuario</param>
        /// <param name="tipoprof">tipo de profesional</param>
        /// <returns>Una tabla con el resultado de la consulta.</returns>
        public DataTable obtenerListaDaños(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string sqlConsulta = " SELECT " +
                                 "   yearfact, inumfactura, codsubusu, tipoprof, trabajosrealizar, actividad, id " +
                                 " FROM " +
                                 "   descripcionDanos " +
                                 " WHERE " +
                                 "   yearfact = @yearfact and inumfactura = @inumfactura " +
                                 " and " +
                                 "   codsubusu = @codsubusu and tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Buscar un daño por el id de la tabla.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="id">Id del daño a buscar.</param>
        /// <returns>El daño encontrado.</returns>
        public daños buscarDaño(string instancia, int numEmpresa, int id)
        {
            string sqlConsulta = "SELECT " +
                "id, actividad, trabajosrealizar, inumfactura, yearfact, codsubusu, tipoprof " +
                "FROM descripcionDanos WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura (ObtenerConfiguracion.getConexionEmpresa (instancia, numEmpresa), sqlConsulta, parametros);

            if (tabla.Rows.Count > 0)
            {
                daños daño = parsearFilaDaño(tabla.Rows[0]);
                return daño;
            }
            else throw new InstanceNotFoundException(id.ToString() + " daño");
        }

        /// <summary>
        /// Método privado para parsear fila en datos de daño.
        /// </summary>
        /// <param name="fila">fila de donde extraer el valor</param>
        /// <returns>instancia de daño</returns>
        private daños parsearFilaDaño(DataRow fila)
        {
            daños daño = new daños();
            daño.id = (int)fila["id"];
            daño.actividad = fila["actividad"].ToString(); 
            daño.trabajosrealizar = fila["trabajosrealizar"].ToString();
            daño.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
            daño.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            daño.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            daño.tipoprof = FactoriaConexionSqlServer.getNullableInt(fila["tipoprof"]);

            return daño;
        }
        #endregion
    }
}
