using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioModelosEAT
{
    /// <summary>
    /// Servicio de las declaraciones de los modelos de la AEAT.
    /// </summary>
    public class ServicioModeloEAT
    {
        /// <summary>
        /// El valor es el número del modelo, que se guarda en modelosEAT.tipomodelo.
        /// </summary>
        public enum TipoModelosEAT
        {
            Modelo111 = 111,
            Modelo115 = 115,
            Modelo130 = 130,
            Modelo347 = 347,
            Modelo696 = 696,
            modelo111 = Modelo111,
            modelo115 = Modelo115,
            modelo130 = Modelo130,
            modelo347 = Modelo347,
            M347 = Modelo347
        }

        /// <summary>
        /// Guarda una declaración nueva y devuelve su id.
        /// </summary>
        public int crearModeloEAT(ContextoUsu contexto, modelosEAT modelo)
        {
            try
            {
                GenericDao.Crear<modelosEAT>(ObtenerConfiguracion.getConexionEmpresa(((ContextoCom)contexto).instancia, contexto.numEmpresa), modelo);
                return modelo.id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el modelo");
            }
        }

        public void actualizarModeloEAT(ContextoUsu contexto, modelosEAT modelo)
        {
            try
            {
                GenericDao.Actualizar<modelosEAT>(ObtenerConfiguracion.getConexionEmpresa(((ContextoCom)contexto).instancia, contexto.numEmpresa), modelo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el modelo");
            }
        }

        /// <summary>
        /// Fechas de inicio y fin de un período del ejercicio: trimestres "1T" a "4T" o meses "01" a "12".
        /// Un período no reconocido da el ejercicio entero.
        /// </summary>
        public void ObtenerFechasPeriodo(string periodo, int ejercicio, out DateTime fechaInicial, out DateTime fechaFinal)
        {
            int mes;
            if (!string.IsNullOrEmpty(periodo) && periodo.Length == 2 && periodo[1] == 'T' && char.IsDigit(periodo[0]) && periodo[0] >= '1' && periodo[0] <= '4')
            {
                fechaInicial = new DateTime(ejercicio, (periodo[0] - '1') * 3 + 1, 1);
                fechaFinal = fechaInicial.AddMonths(3).AddDays(-1);
            }
            else if (int.TryParse(periodo, out mes) && mes >= 1 && mes <= 12)
            {
                fechaInicial = new DateTime(ejercicio, mes, 1);
                fechaFinal = fechaInicial.AddMonths(1).AddDays(-1);
            }
            else
            {
                fechaInicial = new DateTime(ejercicio, 1, 1);
                fechaFinal = new DateTime(ejercicio, 12, 31);
            }
        }
    }
}
