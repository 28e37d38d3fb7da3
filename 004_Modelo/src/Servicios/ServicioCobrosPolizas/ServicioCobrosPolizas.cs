using System;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using System.Data;

namespace Modelo.Servicios.ServicioCobrosPolizas
{
    /// <summary>
    /// Service for insurance receipts (cobrosPolizaVen). Every method logs the real exception and
    /// rethrows a generic Exception naming only the operation.
    /// </summary>
    public class ServicioCobrosPolizas
    {

        #region METODOS
        /// <summary>
        /// Inserta de manera estándar un registro de cobrospolizaven en base de datos
        /// </summary>
        /// <param name="cobrospolizaven">registro a insertar</param>
        /// <returns>El id del registro insertado</returns>
        public int crearCobrospolizaven(String instancia, int numEmpresa, cobrosPolizaVen cobrosPolizaVen)
        {
            try
            {
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.crearCobrospolizaven(instancia, numEmpresa, cobrosPolizaVen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Actualiza los datos de un registro de cobrospolizaven en base de datos
        /// </summary>
        /// <param name="cobrospolizaven">registro a actualizar</param>     
        public void actualizarCobrospolizaven(String instancia, int numEmpresa, cobrosPolizaVen cobrosPolizaVen)
        {
            try
            {
                FactoriaDAOs.CobrosPolizasDaoSqlServer.actualizarCobrospolizaven(instancia, numEmpresa, cobrosPolizaVen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Elimina de manera estándar un registro de cobrospolizaven en base de datos.
        /// Si tiene registros relacionados, habrá que eliminarlos antes que el registro padre.
        /// </summary>
        /// <param name="id">El identificador del registro a eliminar</param>   
        public void eliminarCobrospolizaven(String instancia, int numEmpresa, int id)
        {
            try
            {                               
                FactoriaDAOs.CobrosPolizasDaoSqlServer.eliminarCobrospolizaven(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Obtiene un registro de cobrospolizaven a través de su identificador
        /// </summary>
        /// <param name="id">El id de la cobrospolizaven a cargar</param>
        /// <returns>El objeto cobrospolizaven correspondiente a ese id</returns>
        public cobrosPolizaVen buscarCobrospolizaven(String instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.buscarCobrospolizaven(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Obtiene los registros de cobrospolizaven cuyo campo indicado coincide con el valor dado
        /// </summary>
        /// <param name="campo">El campo por el que buscar</param>
        /// <param name="valor">El valor a buscar</param>
        /// <returns>El contenido del objeto cobrospolizaven que cumple el criterio</returns>
        public DataTable buscarCobrospolizavenPorCampo(String instancia, int numEmpresa, DbType tipo, String campo, object valor)
        {
            try
            {
                // The DbType gives the type for the comparison value. The trim overload below
                // forwards an extra flag and otherwise behaves the same.
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.buscarCobrospolizavenPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cobrosPolizaVenPorCampo");
            }
        }
        /// <summary>
        /// Obtiene los registros de cobrospolizaven cuyo campo indicado coincide con el valor dado
        /// </summary>
        /// <param name="campo">El campo por el que buscar</param>
        /// <param name="valor">El valor a buscar</param>
        /// <returns>El contenido del objeto cobrospolizaven que cumple el criterio</returns>
        public DataTable buscarCobrospolizavenPorCampo(String instancia, int numEmpresa, DbType tipo, String campo, object valor, bool trim)
        {
            try
            {
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.buscarCobrospolizavenPorCampo(instancia, numEmpresa, tipo, campo, valor, trim);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cobrosPolizaVenPorCampo");
            }
        }

        /// <summary>
        /// Obtiene el listado de cobrospolizaven.
        /// </summary>
        /// <returns>El listado de los objetos cobrospolizaven</returns>
        public DataTable obtenerCobrospolizaven(String instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.obtenerCobrospolizaven(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Obtiene el listado de cobrospolizaven.
        /// </summary>
        /// <returns>El listado de los objetos cobrospolizaven</returns>
        public DataTable obtenerCobrospolizavenFiltro(String instancia, int numEmpresa, SqlFilter filtro)
        {
            try
            {
                return FactoriaDAOs.CobrosPolizasDaoSqlServer.obtenerCobrospolizavenFiltro(instancia, numEmpresa, filtro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Reverses a receipt by inserting a new copy with every listed amount and percentage
        /// negated. The original row is left unchanged.
        /// </summary>
        public cobrosPolizaVen abonarRecibo(String instancia, int numEmpresa, int id)
        {
            try
            {
                // If the lookup returns null, the field access below throws a
                // NullReferenceException, and that failure is reported as "Error al abonar
                // cobrosPolizaVen".
                cobrosPolizaVen cobro = buscarCobrospolizaven(instancia, numEmpresa, id);
                // The id is reset to 0 so that the copy is stored as a new row and not as an edit
                // of the original.
                cobro.id = 0;
                // Only the fields listed here are negated, and every other field is copied
                // unchanged. Example: primatotal 150.00 becomes -150.00, and porcomision 10
                // becomes -10.
                cobro.primatotal = obtenerValorOpuesto(cobro.primatotal);
                cobro.primanetaanterior = obtenerValorOpuesto(cobro.primanetaanterior);
                cobro.primatotalsplmtos = obtenerValorOpuesto(cobro.primatotalsplmtos);
                cobro.primanetaanteriorsplmtos = obtenerValorOpuesto(cobro.primanetaanteriorsplmtos);
                cobro.primaanterior = obtenerValorOpuesto(cobro.primaanterior);
                cobro.diferencia = obtenerValorOpuesto(cobro.diferencia);
                cobro.primaanteriorsplmtos = obtenerValorOpuesto(cobro.primaanteriorsplmtos);
                cobro.porvariacion = obtenerValorOpuesto(cobro.porvariacion);
                cobro.primaneta = obtenerValorOpuesto(cobro.primaneta);
                cobro.liquido = obtenerValorOpuesto(cobro.liquido);
                cobro.primanetasplmtos = obtenerValorOpuesto(cobro.primanetasplmtos);
                cobro.consorcio = obtenerValorOpuesto(cobro.consorcio);
                cobro.iva = obtenerValorOpuesto(cobro.iva);
                cobro.irpf = obtenerValorOpuesto(cobro.irpf);
                cobro.irpfaux = obtenerValorOpuesto(cobro.irpfaux);
                cobro.bonificacion = obtenerValorOpuesto(cobro.bonificacion);
                cobro.porcomision = obtenerValorOpuesto(cobro.porcomision);
                cobro.totalcomision = obtenerValorOpuesto(cobro.totalcomision);
                cobro.comauxiliar = obtenerValorOpuesto(cobro.comauxiliar);
                cobro.comliqauxiliar = obtenerValorOpuesto(cobro.comliqauxiliar);
                cobro.difcomision = obtenerValorOpuesto(cobro.difcomision);
                cobro.totalrecibo = obtenerValorOpuesto(cobro.totalrecibo);
                cobro.comisionpropia = obtenerValorOpuesto(cobro.comisionpropia);
                cobro.comisioncedida = obtenerValorOpuesto(cobro.comisioncedida);

                // The object that is returned is the negated copy, carrying the new row's id.
                cobro.id = crearCobrospolizaven(instancia, numEmpresa, cobro);

                return cobro;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al abonar cobrosPolizaVen");
            }
        }

        /// <summary>
        /// Null stays null, so blank amounts stay blank in the credit. Example: 12.50 gives -12.50,
        /// and 0 stays 0.
        /// </summary>
        private Nullable<decimal> obtenerValorOpuesto(Nullable<decimal> valor)
        {
            if (valor.HasValue)
                return valor.Value * -1;
            else
                return null;

        }

        #endregion
    }

}
