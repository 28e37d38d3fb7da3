using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioProductos
{
    /// <summary>
    /// Servicio de productos.
    /// </summary>
    public class ServicioProductos
    {
        /// <summary>
        /// La oportunidad predefinida (producto) con ese código; null si no existe y no se pide excepción.
        /// </summary>
        /// <summary> Enlaza el ítem (tarea predefinida) con el tipo de expediente, si no lo estaba (tabla tareastipoexp) </summary>
        public void añadirProductoATipoExpediente(string instancia, int numEmpresa, int icodproducto, int itipoexp)
        {
            System.Collections.Generic.List<DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<DAOs.Factorias.Parametro> { new DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodproducto", icodproducto), new DAOs.Factorias.Parametro(System.Data.DbType.Int32, "itipoexp", itipoexp) };
            string conexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            if (System.Convert.ToInt32(DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(conexion, "SELECT COUNT(*) FROM tareastipoexp WHERE itipoexp = @itipoexp AND icodproducto = @icodproducto", parametros)) == 0)
                DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "INSERT INTO tareastipoexp (itipoexp, icodproducto) VALUES (@itipoexp, @icodproducto)", parametros);
        }

        public void eliminarProductoATipoExpediente(string instancia, int numEmpresa, int icodproducto, int itipoexp)
        {
            System.Collections.Generic.List<DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<DAOs.Factorias.Parametro> { new DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodproducto", icodproducto), new DAOs.Factorias.Parametro(System.Data.DbType.Int32, "itipoexp", itipoexp) };
            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "DELETE FROM tareastipoexp WHERE itipoexp = @itipoexp AND icodproducto = @icodproducto", parametros);
        }

        public productos buscarProducto(string instancia, int numEmpresa, int icodproducto, bool throwIfNotExists = false)
        {
            productos producto = FactoriaDAOs.ProductosDAO.buscarProducto(instancia, numEmpresa, icodproducto);
            if (producto == null && throwIfNotExists)
                throw new System.Exception("No existe la oportunidad predefinida " + icodproducto);
            return producto;
        }

        public void eliminarOportunidad(string instancia, int numEmpresa, int icodproducto)
        {
            FactoriaDAOs.ProductosDAO.eliminar(instancia, numEmpresa, icodproducto);
        }

        /// <summary>
        /// Actuaciones predefinidas vinculadas a la oportunidad predefinida, con sus datos (actuaci).
        /// </summary>
        public DataTable obtenerActuacionesVinculadas(string instancia, int numEmpresa, int icodproducto)
        {
            return FactoriaDAOs.HistorialClientesDAO.obtenerActuacionesOporPredef(instancia, numEmpresa, icodproducto);
        }

        public void CrearActuacionVinculada(string instancia, int numEmpresa, int icodproducto, int icodactu)
        {
            FactoriaDAOs.ProductosDAO.crearActuacionVinculada(instancia, numEmpresa, icodproducto, icodactu);
        }

        public void EliminarActuacionVinculada(string instancia, int numEmpresa, int icodproducto, int icodactu)
        {
            FactoriaDAOs.ProductosDAO.eliminarActuacionesVinculadas(instancia, numEmpresa, icodproducto, icodactu);
        }

        public void EliminarActuacionesVinculadas(string instancia, int numEmpresa, int icodproducto)
        {
            FactoriaDAOs.ProductosDAO.eliminarActuacionesVinculadas(instancia, numEmpresa, icodproducto);
        }

        /// <summary>
        /// Los productos de la pestaña indice para el tipo de oportunidad.
        /// </summary>
        public DataTable obtenerProductos(string instancia, int numEmpresa, int indice, int? tipooportunidad)
        {
            return FactoriaDAOs.ProductosDAO.obtenerProductos(instancia, numEmpresa, indice, tipooportunidad);
        }

        /// <summary>
        /// Baja en uno la pestaña de los productos del tipo de oportunidad con pestaña mayor que indice.
        /// </summary>
        public void ReducirIndiceProductos(string instancia, int numEmpresa, int indice, int? tipooportunidad)
        {
            FactoriaDAOs.ProductosDAO.ReducirIndiceProductos(instancia, numEmpresa, indice, tipooportunidad);
        }

        public DataTable obtenerTodosLosProductosHabilitados(string instancia, int numEmpresa, int? tipooportunidad)
        {
            return FactoriaDAOs.ProductosDAO.obtenerTodosLosProductos(instancia, numEmpresa, tipooportunidad, true);
        }
    }
}
