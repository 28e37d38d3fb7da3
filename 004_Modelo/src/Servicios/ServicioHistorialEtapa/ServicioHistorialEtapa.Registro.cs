using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioHistorialEtapa
{
    public partial class ServicioHistorialEtapa
    {
        /// <summary>
        /// Anota el paso de la tarea por sus etapas (historialEtapa): cierra el tramo abierto con los
        /// segundos pasados en él y, si la etapa cambia, abre uno para la nueva. Sin etapa nueva
        /// (etapa null) solo se cierra el tramo abierto. Un fallo se registra y no detiene el guardado.
        /// </summary>
        public void RegistrarHistorialEtapa(string instancia, int numEmpresa, oporcli oportunidad, combovalores etapa)
        {
            try
            {
                string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
                DateTime ahora = DateTime.Now;

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idOpor", oportunidad.icodopor));
                DataTable abierto = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion,
                    "SELECT TOP 1 id, idEtapa, fecha FROM historialEtapa WHERE idOpor = @idOpor AND tiempo IS NULL ORDER BY fecha DESC", parametros);

                if (abierto.Rows.Count > 0)
                {
                    DataRow tramo = abierto.Rows[0];
                    if (etapa != null && Convert.ToInt32(tramo["idEtapa"]) == etapa.id)
                        return;

                    List<Parametro> cierre = new List<Parametro>();
                    cierre.Add(new Parametro(DbType.Int32, "id", Convert.ToInt32(tramo["id"])));
                    cierre.Add(new Parametro(DbType.Int32, "tiempo", (int)(ahora - Convert.ToDateTime(tramo["fecha"])).TotalSeconds));
                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE historialEtapa SET tiempo = @tiempo WHERE id = @id", cierre);
                }

                if (etapa == null)
                    return;

                List<Parametro> alta = new List<Parametro>();
                alta.Add(new Parametro(DbType.Int32, "idEtapa", etapa.id));
                alta.Add(new Parametro(DbType.Int32, "idOpor", oportunidad.icodopor));
                alta.Add(new Parametro(DbType.DateTime, "fecha", ahora));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "INSERT INTO historialEtapa (idEtapa, idOpor, fecha) VALUES (@idEtapa, @idOpor, @fecha)", alta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
            }
        }
    }
}
