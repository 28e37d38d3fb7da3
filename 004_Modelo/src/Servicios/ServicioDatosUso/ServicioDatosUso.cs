/*
 * Gathers usage statistics for one instance and company into a dictionary the caller supplies,
 * keyed by statistic name. The SQL text sits in the consultas table, keyed by tipoConsulta. Most
 * counts run through obtenerConsultaTotalEmpresa on the company connection. The two file-size
 * queries are first filled in by formatearConsulta and then run on the master connection.
 * ejecutarConsultasComun adds the mail count from the common connection. Both filling methods use
 * Dictionary.Add, so a given result dictionary can receive each method's keys only once before an
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Servicios.ServicioDatosUso
{
    public class ServicioDatosUso
    {
        /// <summary>
        /// The ToString of each value is the key written into the result dictionary, so renaming a
        /// member changes the keys that callers read.
        /// </summary>
        public enum tipoConsulta
        {
            TotClientes,
            TotExpedien,
            TotAgenda,
            TotActuCli,
            TotActuExp,
            TotFacturas,
            TotCobros,
            TotPotenciales,
            TotDiario,
            TotAgendaFutura,
            TotUsuarios,
            TotTamanho,
            TotTamanhoLog,
            TotTareasCal,
            TotCorreos,
            TotHistorial
        }

        /// <summary>
        /// Each statistic maps to SQL that returns a single total, except TotClientes, which
        /// returns one row per tipobd. The two size queries carry the (instancia) and (empresa)
        /// tokens and must go through formatearConsulta; the others run verbatim. The field is
        /// public and callers can change it.
        /// </summary>
        public Dictionary<tipoConsulta, string> consultas = new Dictionary<tipoConsulta, string>()
        {
            {tipoConsulta.TotClientes,"select count(icodcli) as total,tipobd as tipobd from clientes group by tipobd"},
            {tipoConsulta.TotExpedien,"select count(inumexp) as total from expedien"}, 
            {tipoConsulta.TotAgenda,"select count(eventid) as total from events"},
            {tipoConsulta.TotAgendaFutura,"select count(eventid) as total from events where startdate>=getdate()"},
            {tipoConsulta.TotActuCli,"select count(icodcli) as total from segcli"},
            {tipoConsulta.TotActuExp,"select count(inumexp) as total from segexp"},
            {tipoConsulta.TotFacturas,"select count(inumfactura) as total from facturas"},
            {tipoConsulta.TotCobros,"select count(id) as total from prevcobros"},
            {tipoConsulta.TotDiario,"select count(asiento) as total from [(ejercicio)diario]"},
            {tipoConsulta.TotUsuarios,"select count(icodsubusu) as total from subusu"},
            {tipoConsulta.TotTareasCal,"select count(id) as total from tareasActuCalendario"},
            {tipoConsulta.TotTamanho,"SELECT (size*8)/(1024.) AS SizeEnMBs FROM master..sysaltfiles where groupid=1 and filename like '%(instancia)advAbousu(empresa)[^0-9]%'"},
            {tipoConsulta.TotTamanhoLog,"SELECT (size*8)/(1024.) AS SizeEnMBs FROM master..sysaltfiles where groupid<>1 and filename like '%(instancia)advAbousu(empresa)[^0-9]%'"},
            {tipoConsulta.TotCorreos,"select count(id) as total from mail"}

        };

        /// <summary>
        /// A null instance becomes empty and the company number is written in decimal. The [^0-9]
        /// after the number keeps company 1 from matching a file of company 12, since
        /// advAbousu1[^0-9] needs a non-digit right after the 1.
        /// </summary>
        private string formatearConsulta(string q,int numEmpresa,string instancia)
        {
            // Quotes in the instance name are doubled because the value is spliced into a LIKE
            // literal. Example: instance "A'B", company 3 gives '%A''BadvAbousu3[^0-9]%'.
            return q.Replace("(instancia)", (instancia ?? "").Replace("'", "''")).Replace("(empresa)",numEmpresa+"");
        }

        /// <summary>
        /// An unknown key throws KeyNotFoundException. The SQL runs as a scalar on the company
        /// connection with no token replacement, and the result comes back as a boxed int.
        /// </summary>
        public object obtenerConsultaTotalEmpresa(tipoConsulta tipoConsulta, string instancia, int numEmpresa)
        {
            var q = consultas[tipoConsulta];
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), q));
        }


        /// <summary>
        /// Runs on the common connection of the instance rather than a company one, and stores the
        /// count under the key TotCorreos.
        /// </summary>
        public void ejecutarConsultasComun(string instancia, Dictionary<string, object> retorno)
        {

            var q = consultas[tipoConsulta.TotCorreos];
            var correos = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia,null), q));
            retorno.Add(tipoConsulta.TotCorreos+"", correos);
        }

        /// <summary>
        /// Fills, in order: client totals per type, the history sum, the remaining counts, data and
        /// log file sizes, then calendar tasks. With debug set, each query and its result also go
        /// to the log.
        /// </summary>
        public void ejecutarConsultasEmpresa(string instancia, int numEmpresa, Dictionary<string, object> retorno, bool debug=false)
        {
            if (debug)
            {
                LogManager.RecordMessage("LOGS EMPRESA " + instancia + "advAboUsu" + numEmpresa);
                LogManager.RecordMessage("---------------------------------------");
            }
            // Only these tipobd values produce a client entry; rows of any other type are skipped
            // and, in debug mode, logged as not valid.
            List<int> tipoClientesAceptados = new List<int>() { 0, 1,4,2,9,12,3,5 };
            DataTable dataResult = null;
            var q = consultas[tipoConsulta.TotClientes];
            dataResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), q);


            foreach (DataRow r in dataResult.Rows)
            {
                // Convert.ToInt32 throws on a DBNull tipobd, which ends the whole method with the
                // earlier keys already added.
                var nTipo = Convert.ToInt32(r["tipobd"]);
                if (tipoClientesAceptados.Contains(nTipo))
                {
                    var ntotal = Convert.ToInt32(r["total"]);
                    if (debug)
                        LogManager.RecordMessage("Consulta : "+consultas[tipoConsulta.TotClientes]+" - Tipo cliente: "+((ServicioClientes.ServicioClientes.tipoCliente)nTipo)+" - Resultado: "+ntotal);
                    // The key is the statistic name plus the type number; a row with tipobd 4 and
                    // total 37 is stored as TotClientes:4 = 37.
                    retorno.Add(tipoConsulta.TotClientes+":"+nTipo, ntotal);

                }
                else if (debug)
                    LogManager.RecordMessage("Tipo cliente " + nTipo + " no válido");
            }
            var totalActuCliendias = Convert.ToInt32(obtenerConsultaTotalEmpresa(tipoConsulta.TotActuCli, instancia, numEmpresa));
            var totalActuExpediennte = Convert.ToInt32(obtenerConsultaTotalEmpresa(tipoConsulta.TotActuExp, instancia, numEmpresa));

            if (debug)
            {
                LogManager.RecordMessage("Consulta : " + consultas[tipoConsulta.TotActuCli] + " - Resultado: " + totalActuCliendias);
                LogManager.RecordMessage("Consulta : " + consultas[tipoConsulta.TotActuExp] + " - Resultado: " + totalActuExpediennte);
            }

            // The sum of the segcli and segexp counts; with 120 and 30 it stores 150, and both
            // parts are also stored under their own keys below.
            retorno.Add(tipoConsulta.TotHistorial+"", totalActuCliendias + totalActuExpediennte);
            retorno.Add(tipoConsulta.TotExpedien+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotExpedien, instancia, numEmpresa));
            retorno.Add(tipoConsulta.TotAgenda+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotAgenda, instancia, numEmpresa));
            retorno.Add(tipoConsulta.TotAgendaFutura+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotAgendaFutura, instancia, numEmpresa));

            retorno.Add(tipoConsulta.TotActuCli+"", totalActuCliendias);
            retorno.Add(tipoConsulta.TotActuExp+"", totalActuExpediennte);
            retorno.Add(tipoConsulta.TotFacturas+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotFacturas, instancia, numEmpresa));
            retorno.Add(tipoConsulta.TotCobros+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotCobros, instancia, numEmpresa));
            retorno.Add(tipoConsulta.TotUsuarios+"", obtenerConsultaTotalEmpresa(tipoConsulta.TotUsuarios, instancia, numEmpresa));
            // Size comes from master..sysaltfiles, where size is counted in 8 KB pages; 1280 pages
            // gives 1280*8/1024 = 10 MB. The data query takes files with groupid 1, and the log
            // query takes every other group.
            q = formatearConsulta(consultas[tipoConsulta.TotTamanho],numEmpresa,instancia);
            // Convert.ToInt32 rounds the fractional MB to the nearest whole number, with halves
            // going to the even one (10.5 becomes 10).
            var tam = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionMaster(), q));
            retorno.Add(tipoConsulta.TotTamanho+"", tam);

            q = formatearConsulta(consultas[tipoConsulta.TotTamanhoLog], numEmpresa, instancia);
            tam = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionMaster(), q));
            retorno.Add(tipoConsulta.TotTamanhoLog+"", tam);

            retorno.Add(""+tipoConsulta.TotTareasCal, obtenerConsultaTotalEmpresa(tipoConsulta.TotTareasCal, instancia, numEmpresa));
            




        }

        
    }

    
}
