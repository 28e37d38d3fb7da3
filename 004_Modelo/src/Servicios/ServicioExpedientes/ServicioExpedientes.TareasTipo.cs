using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using TipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad;

namespace Modelo.Servicios.ServicioExpedientes
{
    /// <summary>
    /// Tareas relacionadas con un tipo de expediente (config.bTareasRelacionadasExp): los ítems predefinidos (productos) de tipo
    /// tarea enlazados con el tipo en la tabla tareastipoexp (itipoexp, icodproducto). Al dar de alta un expediente de ese tipo
    /// cada ítem se vuelca como una tarea del expediente.
    /// </summary>
    public partial class ServicioExpedientes
    {
        public bool tieneTareasAsociadasTipoExpedien(string instancia, int numEmpresa, int itipoexp)
        {
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "itipoexp", itipoexp) };
            object total = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT COUNT(*) FROM tareastipoexp WHERE itipoexp = @itipoexp", parametros);
            return Convert.ToInt32(total) > 0;
        }

        public DataTable ObtenerTareasAsociadasATipoExp(string instancia, int numEmpresa, int itipoexp)
        {
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "itipoexp", itipoexp) };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT p.* FROM tareastipoexp t JOIN productos p ON p.icodproducto = t.icodproducto WHERE t.itipoexp = @itipoexp ORDER BY p.nombre", parametros);
        }

        /// <summary>
        /// Crea en el expediente una tarea por cada ítem enlazado con el tipo (nombre, etapa, precio y unidades del ítem, para el
        /// cliente y el usuario dados). Devuelve los códigos de las tareas creadas.
        /// </summary>
        public List<int> añadirTareasDesdeTipo(string instancia, int numEmpresa, int itipoexp, bool mostrarConceptosEnTareas, int codcliente, int inumexp, int iyear, int codusu)
        {
            List<int> creadas = new List<int>();
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            foreach (DataRow fila in ObtenerTareasAsociadasATipoExp(instancia, numEmpresa, itipoexp).Rows)
            {
                productos producto = Factorias.Servicios.ServicioProductos.buscarProducto(instancia, numEmpresa, Convert.ToInt32(fila["icodproducto"]));
                if (producto == null) continue;
                oporcli tarea = new oporcli();
                tarea.tipooportunidad = (int)TipoOportunidad.Tarea;
                tarea.etapa = producto.etapa;
                tarea.inumexp = inumexp;
                tarea.iyear = iyear;
                tarea.icodcli = codcliente;
                tarea.dfecha = DateTime.Today;
                tarea.oportunidad = producto.nombre;
                tarea.precio = producto.precio;
                tarea.unidades = producto.unidades;
                tarea.icodusu = codusu;
                creadas.Add(Factorias.Servicios.ServicioOportunidades.crearOportunidad(instancia, numEmpresa, tarea, false, configuracion));
            }
            return creadas;
        }
    }
}
