using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Auxiliar;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Citas de la agenda de una empresa para los usuarios y el periodo indicados.
        /// </summary>
        public DataTable ObtenerActuacionesAgendadas(string instancia, int numEmpresa, int[] codsSubUsu, DateTime fechaInicio, DateTime fechaFin)
        {
            return CompletarDatosAgenda(instancia, HistorialExpedientesDao.ObtenerActuacionesAgendadas(instancia, numEmpresa, codsSubUsu, fechaInicio, fechaFin), fechaInicio, fechaFin);
        }

        /// <summary>
        /// Citas de la agenda de varias empresas para los usuarios (por nombre) y el periodo indicados.
        /// </summary>
        public DataTable ObtenerActuacionesAgendadas(string instancia, int[] numsEmpresa, string[] nomsSubUsu, DateTime fechaInicio, DateTime fechaFin)
        {
            return CompletarDatosAgenda(instancia, HistorialExpedientesDao.ObtenerActuacionesAgendadas(instancia, numsEmpresa, nomsSubUsu, fechaInicio, fechaFin), fechaInicio, fechaFin);
        }

        /// <summary>
        /// Con acturealiz = 1 y diasacturealiz > 0, quita de la agenda de los usuarios indicados las
        /// actuaciones realizadas de hace más de diasacturealiz días.
        /// </summary>
        public void EliminarAgendaRzdAnterioresAConfig(string instancia, int numEmpresa, List<int> codsSubUsu, Entidades.config configuracion)
        {
            if (configuracion == null || configuracion.acturealiz != 1 || !(configuracion.diasacturealiz > 0)) return;
            HistorialExpedientesDao.QuitarDeAgendaRealizadasAnteriores(instancia, numEmpresa, codsSubUsu, DateTime.Today.AddDays(-configuracion.diasacturealiz.Value));
        }

        /// <summary>
        /// Asocia la actuación de cliente al bono indicado.
        /// </summary>
        public void AsociarBonoActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int idBono)
        {
            HistorialClientesDao.asociarBono(instancia, numEmpresa, icodcli, dfechaact, linea, idBono);
        }

        /// <summary>
        /// Quita el bono de la actuación de cliente.
        /// </summary>
        public void QuitarBonoActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            HistorialClientesDao.quitarAsociacionBono(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        /// <summary>
        /// Añade a cada cita la fecha de aviso guardada de su recordatorio (pospuesto; sin ella, la
        /// agenda calcula el aviso desde indexalven) y la marca privada de su evento de agenda; y las
        /// columnas icodclicon y tipoClase, que la agenda enlaza con sus citas y la consulta no lee
        /// (vacías: nada las lee en esta versión, y la cita nueva las llena desde su actuación).
        /// </summary>
        private DataTable CompletarDatosAgenda(string instancia, DataTable datos, DateTime fechaInicio, DateTime fechaFin)
        {
            if (datos == null) return datos;
            if (!datos.Columns.Contains("fechaReminder"))
                datos.Columns.Add("fechaReminder", typeof(DateTime));
            if (!datos.Columns.Contains("privada"))
                datos.Columns.Add("privada", typeof(bool));
            if (!datos.Columns.Contains("icodclicon"))
                datos.Columns.Add("icodclicon", typeof(int));
            if (!datos.Columns.Contains("tipoClase"))
                datos.Columns.Add("tipoClase", typeof(string));

            foreach (var filasEmpresa in datos.AsEnumerable().GroupBy(f => Convert.ToInt32(f["empresaBD"])))
            {
                var fechas = new Dictionary<string, DateTime>();
                foreach (DataRow fila in AuxReminders.ObtenerFechasRecordatorio(instancia, filasEmpresa.Key, fechaInicio, fechaFin).Rows)
                    fechas[fila["origen"] + "-" + fila["id"]] = Convert.ToDateTime(fila["fechaReminder"]);

                var privadas = new HashSet<string>();
                foreach (DataRow evento in servicioAgenda.ObtenerCitasPrivadas(instancia, filasEmpresa.Key, fechaInicio, fechaFin).Rows)
                {
                    bool esExpediente = Convert.ToInt32(evento["origen"]) == 1;
                    privadas.Add(ClaveCita(esExpediente, evento["inumexp"], esExpediente ? evento["iyear"] : null, evento["dfechaact"], evento["lineaact"]));
                }

                foreach (DataRow fila in filasEmpresa)
                {
                    if (fechas.TryGetValue(fila["origen"] + "-" + fila["id"], out DateTime fechaReminder))
                        fila["fechaReminder"] = fechaReminder;
                    bool esExpediente = fila["inumexp"] != DBNull.Value;
                    fila["privada"] = privadas.Contains(ClaveCita(esExpediente, esExpediente ? fila["inumexp"] : fila["icodcli"], esExpediente ? fila["iyear"] : null, fila["dfechaact"], fila["linea"]));
                }
            }
            return datos;
        }

        private static string ClaveCita(bool esExpediente, object codigo, object iyear, object dfechaact, object linea)
        {
            return string.Format("{0}-{1}-{2}-{3:yyyyMMdd}-{4}", esExpediente ? "e" : "c", codigo, iyear, Convert.ToDateTime(dfechaact), linea);
        }
    }
}
