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

        /// <summary>
        /// Los productos del tipo de oportunidad; con filtroProductos (expresión de filtro de DataTable sobre sus
        /// columnas, p. ej. "icodproducto IN (1, 2)"), sólo los que la cumplen.
        /// </summary>
        public DataTable obtenerTodosLosProductos(string instancia, int numEmpresa, int? tipooportunidad, string filtroProductos = null)
        {
            return FiltrarProductos(FactoriaDAOs.ProductosDAO.obtenerTodosLosProductos(instancia, numEmpresa, tipooportunidad), filtroProductos);
        }

        /// <summary>
        /// Los productos de la pestaña indice para el tipo de oportunidad, filtrados como en obtenerTodosLosProductos.
        /// </summary>
        public DataTable obtenerProductos(string instancia, int numEmpresa, int indice, int? tipooportunidad, string filtroProductos)
        {
            return FiltrarProductos(obtenerProductos(instancia, numEmpresa, indice, tipooportunidad), filtroProductos);
        }

        private static DataTable FiltrarProductos(DataTable productos, string filtroProductos)
        {
            if (string.IsNullOrEmpty(filtroProductos) || productos == null) return productos;
            DataTable filtrados = productos.Clone();
            foreach (DataRow fila in productos.Select(filtroProductos))
                filtrados.ImportRow(fila);
            return filtrados;
        }

        /// <summary>
        /// Fichero (Parametr) con los nombres de las pestañas de productos del tipo de oportunidad: pedidos en
        /// Pedidos.dat, tareas (oportunidades de servicio) en OportunidadesServicio.dat y el resto en Oportunidades.dat.
        /// </summary>
        public string obtenerNombreFichero(Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad)
        {
            switch (tipoOportunidad)
            {
                case Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedidos:
                    return Configuracion.Parametr.ObtenerNombreDeFichero(Configuracion.Parametr.TipoFicheroEnum.GruposPedidos);
                case Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas:
                    return Configuracion.Parametr.ObtenerNombreDeFichero(Configuracion.Parametr.TipoFicheroEnum.GruposOportunidadesServicio);
                default:
                    return Configuracion.Parametr.ObtenerNombreDeFichero(Configuracion.Parametr.TipoFicheroEnum.GruposOportunidades);
            }
        }

        /// <summary>
        /// Nombres de las pestañas de productos del tipo de oportunidad, leídos de su fichero; forzarRecarga no usa la caché.
        /// </summary>
        public System.Collections.Generic.List<string> obtenerListaTiposProductos(string instancia, bool forzarRecarga, Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad)
        {
            return Configuracion.Parametr.obtenerContenidoFichero(instancia, obtenerNombreFichero(tipoOportunidad), forzarRecarga);
        }
    }
}
