using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Plantillas;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Crea en el expediente la actuación predefinida configurada para su alta (esAlta) o su cierre. El código de la
        /// predefinida se guarda en ConfigValores ("codPredefAltaExpediente" / "codPredefCierreExpediente"); sin código no se crea nada.
        /// La de cierre se marca realizada según MarcarActuRzdDefecto_CierreExp.
        /// </summary>
        public async Task<List<InformeAutomatico>> crearActuacionAutomaticaExp(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, DateTime fecha, bool esAlta, ContextoUsu contexto)
        {
            int idActuPredef;
            ConfigValores configVal = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, esAlta ? "codPredefAltaExpediente" : "codPredefCierreExpediente");
            if (configVal == null || !Int32.TryParse(configVal.valorstring, out idActuPredef))
                return new List<InformeAutomatico>();

            actuaci predefinida = buscarActuacionPredefinida(instancia, numEmpresa, idActuPredef);
            if (predefinida == null)
                return new List<InformeAutomatico>();

            bool marcarRealizada = !esAlta && configuracion.MarcarActuRzdDefecto_CierreExp;
            return await CrearActuacionDesdePredefinida(instancia, numEmpresa, configuracion, inumexp, iyear, fecha, new List<actuaci>() { predefinida }, 0, null, marcarRealizada, true, contexto?.operador);
        }

        /// <summary>
        /// Pone las plazas totales (numPlazas) en las actuaciones (clases) del expediente indicadas por su id.
        /// </summary>
        public void ActualizarOcupacionClases(string instancia, int numEmpresa, string[] idsActuaciones, int numPlazas)
        {
            if (idsActuaciones == null || idsActuaciones.Length == 0) return;
            List<Parametro> parametros = new List<Parametro>() { new Parametro(DbType.Int32, "numPlazas", numPlazas) };
            List<string> nombres = new List<string>();
            for (int i = 0; i < idsActuaciones.Length; i++)
            {
                nombres.Add("@id" + i);
                parametros.Add(new Parametro(DbType.Int32, "id" + i, Convert.ToInt32(idsActuaciones[i])));
            }
            string consulta = "UPDATE segexp SET numPlazas = @numPlazas WHERE id IN (" + string.Join(", ", nombres) + ")";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
