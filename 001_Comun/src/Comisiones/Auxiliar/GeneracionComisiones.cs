/*
 * Turns a grid selection of data rows into commissions for one of three kinds of source element:
 * opportunities, treatments or actions. Each public entry point runs the same sequence: set the
 * wording for that element kind, stop if any row belongs to another company, load each row's
 * entity through the services and keep only those the commission service accepts, ask the user to
 * confirm, then generate and report the count. The list fields carry the filtered entities from
 * the loading step to the generation step. The label fields carry the wording that every message
 * reads, so ConfigurarEtiquetas must run before the other steps.
 */
using Comun.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioComisiones;
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Comisiones.Auxiliar {
    public class GeneracionComisiones {

        #region Atributos

        /// <summary>
        /// Supplies the instance and company number for every service lookup and is the reference
        /// company for ComprobarEmpresaDatos.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Set by the matching public method just before the parameterless generation method of the
        /// same kind reads it.
        /// </summary>
        private List<oporcli> oportunidades;
        private List<segodont> tratamientos;
        private List<IActuacion> actuaciones;

        /// <summary>
        /// Gender ending and article for messages; for example "a" with "las" yields "las
        /// Oportunidades" and "seleccionadas".
        /// </summary>
        private string letraGenero;
        private string etiquetaPlural;
        private string etiquetaGeneroPlural;

        #endregion

        #region Constructores

        /// <summary>
        /// Only the context is kept here; each public call fills its own list.
        /// </summary>
        public GeneracionComisiones(ContextoUsu contexto) {
            this.contexto = contexto;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Returns true only when at least one commission was generated. It returns false when a
        /// row belongs to another company, no opportunity qualifies, or the user declines. An empty
        /// list passes the company check, then fails in ConfirmarGeneracion because zero qualify.
        /// </summary>
        public bool GenerarComisionesDeOportunidades(List<DataRow> datos) {
            ConfigurarEtiquetas(ServicioComisiones.TipoElementoComision.Oportunidad);
            if (!ComprobarEmpresaDatos(datos)) return false;

            oportunidades = ObtenerOportunidadesComisionables(datos);
            // The selected row count and the qualifying count both go in, so the message can show
            // how many were dropped.
            if (!ConfirmarGeneracion(datos.Count, oportunidades.Count)) return false;

            // Proceder a crear las comisiones 
            int numGeneradas = GenerarComisionesDeOportunidades();
            MessageBoxHelper.ShowInfo($"Se han generado {numGeneradas} comisiones");

            return numGeneradas > 0;
        }

        /// <summary>
        /// Same sequence as for opportunities, but each row is looked up by its "id" column as a
        /// treatment.
        /// </summary>
        public bool GenerarComisionesDeTratamientos(List<DataRow> datos) {
            ConfigurarEtiquetas(ServicioComisiones.TipoElementoComision.Tratamiento);
            if (!ComprobarEmpresaDatos(datos)) return false;

            tratamientos = ObtenerTratamientosComisionables(datos);
            if (!ConfirmarGeneracion(datos.Count, tratamientos.Count)) return false;

            // Proceder a crear las comisiones 
            int numGeneradas = GenerarComisionesDeTratamientos();
            MessageBoxHelper.ShowInfo($"Se han generado {numGeneradas} comisiones");

            return numGeneradas > 0;
        }

        /// <summary>
        /// Same sequence, but each action is found by its date, its line and either a case or a
        /// client key.
        /// </summary>
        public bool GenerarComisionesDeActuaciones(List<DataRow> datos) {
            ConfigurarEtiquetas(ServicioComisiones.TipoElementoComision.Actuacion);
            if (!ComprobarEmpresaDatos(datos)) return false;

            actuaciones = ObtenerActuacionesComisionables(datos);
            if (!ConfirmarGeneracion(datos.Count, actuaciones.Count)) return false;

            // Proceder a crear las comisiones 
            int numGeneradas = GenerarComisionesDeActuaciones();
            MessageBoxHelper.ShowInfo($"Se han generado {numGeneradas} comisiones");

            return numGeneradas > 0;
        }

        private void ConfigurarEtiquetas(ServicioComisiones.TipoElementoComision tipoElemento) {

            switch (tipoElemento) {
                case ServicioComisiones.TipoElementoComision.Oportunidad:
                    etiquetaPlural = "Oportunidades";
                    letraGenero = "a";
                    etiquetaGeneroPlural = "las";
                    break;
                case ServicioComisiones.TipoElementoComision.Tratamiento:
                    etiquetaPlural = "Tratamientos";
                    letraGenero = "o";
                    etiquetaGeneroPlural = "los";
                    break;
                case ServicioComisiones.TipoElementoComision.Actuacion:
                    etiquetaPlural = "Actuaciones";
                    letraGenero = "a";
                    etiquetaGeneroPlural = "las";
                    break;
            }
        }

        /// <summary>
        /// An empty selection counts as valid. The "empresaBD" column is looked up only on the
        /// first row's table, and when it is absent every row passes.
        /// </summary>
        private bool ComprobarEmpresaDatos(List<DataRow> datos) {
            if (datos.Count == 0) return true;

            // Comprobar que todos los datos seleccionados pertenecen a la empresa inicial
            DataRow fila = datos[0];
            if (fila.Table.Columns.Contains("empresaBD")) {
                foreach (DataRow dato in datos) {
                    int numEmpresa = Convert.ToInt32(dato["empresaBD"]);
                    // The first row with a different company stops the check, and nothing is
                    // generated.
                    if (numEmpresa != contexto.numEmpresa) {
                        MessageBoxHelper.ShowInfo($"Alguno de {etiquetaGeneroPlural} {etiquetaPlural} de la selección pertenece a una empresa distinta a la inicial. Selecciona sólo {etiquetaPlural} de la empresa en la que se abrió el módulo");
                        return false;
                    }
                }
            }
            return true;
        }

        private List<oporcli> ObtenerOportunidadesComisionables(List<DataRow> datos) {
            List<oporcli> oportunidadesDatos = new List<oporcli>();
            foreach (DataRow item in datos) {

                // Every row must carry "icodopor"; the opportunity is reloaded from the service
                // rather than read from the row.
                int iCodOp = Convert.ToInt32(item["icodopor"]);
                oporcli op = Servicios.ServicioOportunidades.buscarOportunidad(contexto.instancia, contexto.numEmpresa, iCodOp, false);

                // Comprobar que puede crearse comisión en la oportunidad
                if (!Servicios.ServicioComisiones.OportunidadPuedeGenerarComision(contexto, op)) {
                    // Rejected opportunities are dropped without a message; the shortfall shows up
                    // later in the confirmation text.
                    continue;
                }

                oportunidadesDatos.Add(op);
            }

            return oportunidadesDatos;
        }

        private List<segodont> ObtenerTratamientosComisionables(List<DataRow> datos) {
            List<segodont> lTratamientos = new List<segodont>();

            foreach (DataRow item in datos) {

                int iCodTratamiento = Convert.ToInt32(item["id"]);
                segodont tratamiento = Servicios.ServicioOdontogramas.buscarHistorialOdontograma(contexto.instancia, contexto.numEmpresa, iCodTratamiento);

                // Comprobar que puede crearse comisión en el tratamiento
                if (!Servicios.ServicioComisiones.TratamientoPuedeGenerarComision(contexto, tratamiento)) {
                    continue;
                }

                lTratamientos.Add(tratamiento);
            }

            return lTratamientos;
        }

        private List<IActuacion> ObtenerActuacionesComisionables(List<DataRow> datos) {
            List<IActuacion> lActuaciones = new List<IActuacion>();

            foreach (DataRow item in datos) {

                IActuacion actuacion = null;
                // Date and line are read from every row, while the case and client columns are
                // optional and may be DBNull.
                DateTime dFechaAct = Convert.ToDateTime(item["dfechaact"]);
                int iLinea = Convert.ToInt32(item["linea"]);
                int? iNumExp = null;
                int? iYear = null;
                int? iCodCli = null;

                if (item.Table.Columns.Contains("inumexp") && item["inumexp"] != DBNull.Value) iNumExp = (int)item["inumexp"];
                if (item.Table.Columns.Contains("iyear") && item["iyear"] != DBNull.Value) iYear = (int)item["iyear"];
                if (item.Table.Columns.Contains("icodcli") && item["icodcli"] != DBNull.Value) iCodCli = (int)item["icodcli"];

                // The case key wins when both case number and year are present, and the client is
                // the fallback. A row with neither leaves actuacion null and is skipped below.
                if (iNumExp.HasValue && iYear.HasValue) {

                    actuacion = Servicios.ServicioHistorial.buscarActuacionExpediente(contexto.instancia, contexto.numEmpresa, iNumExp.Value,
                        iYear.Value, dFechaAct, iLinea, false, false);

                } else if (iCodCli.HasValue) {

                    actuacion = Servicios.ServicioHistorial.buscarActuacionCliente(contexto.instancia, contexto.numEmpresa, iCodCli.Value,
                        dFechaAct, iLinea, false, false);

                }

                // Comprobar que puede crearse comisión en la actuación
                if (actuacion == null || !Servicios.ServicioComisiones.ActuacionPuedeGenerarComision(contexto, actuacion)) {
                    continue;
                }

                lActuaciones.Add(actuacion);
            }

            return lActuaciones;
        }

        /// <summary>
        /// numOriginal is the number of selected rows and numReal the number that qualify. With 5
        /// opportunities selected and 3 valid, the text is "3 de 5 Oportunidades seleccionadas".
        /// When all 5 qualify, it is just "5 Oportunidades". Zero qualifying shows a message and
        /// returns false without asking.
        /// </summary>
        private bool ConfirmarGeneracion(int numOriginal, int numReal) {
            if (numReal == 0) {
                MessageBoxHelper.ShowInfo($"Ninguna de {etiquetaGeneroPlural} {etiquetaPlural} seleccionad{letraGenero}s puede generar comisión");
                return false;
            }

            string txtNum = null;
            if (numOriginal > numReal) {
                txtNum = $"{numReal} de {numOriginal} {etiquetaPlural} seleccionad{letraGenero}s";
            } else {
                txtNum = $"{numOriginal} {etiquetaPlural}";
            }

            return MessageBoxHelper.Confirm($"Se van a generar comisiones en {txtNum}. ¿Deseas continuar?");
        }

        /// <summary>
        /// Counts only opportunities for which the service check returns true. A false result is
        /// not counted, and the loop goes on with the rest.
        /// </summary>
        private int GenerarComisionesDeOportunidades() {
            int numGeneradas = 0;
            foreach (oporcli oportunidad in oportunidades) {
                if (Servicios.ServicioComisiones.ComprobarComisionDeOportunidad(contexto, oportunidad)) {
                    numGeneradas++;
                }
            }
            return numGeneradas;
        }

        /// <summary>
        /// Same counting over the filtered treatments.
        /// </summary>
        private int GenerarComisionesDeTratamientos() {
            int numGeneradas = 0;
            foreach (segodont tratamiento in tratamientos) {
                if (Servicios.ServicioComisiones.ComprobarComisionDeTratamiento(contexto, tratamiento)) {
                    numGeneradas++;
                }
            }
            return numGeneradas;
        }

        /// <summary>
        /// Same counting over the filtered actions, passed as IActuacion, so case and client
        /// actions share one service call.
        /// </summary>
        private int GenerarComisionesDeActuaciones() {
            int numGeneradas = 0;
            foreach (IActuacion actuacion in actuaciones) {
                if (Servicios.ServicioComisiones.ComprobarComisionDeIActuacion(contexto, actuacion)) {
                    numGeneradas++;
                }
            }
            return numGeneradas;
        }

        #endregion

    }
}
