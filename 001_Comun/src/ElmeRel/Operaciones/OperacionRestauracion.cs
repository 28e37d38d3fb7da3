/*
 * Restores a saved configuration into the current company. It fetches the configuration's JSON
 * text and groups its packed elements by type. For each type it unpacks the elements, runs a
 * type-specific clean-up, usually a DELETE on the target tables, and then restores every element.
 * The work runs inside a ProgressForm whose DoWork handler is the private RestaurarConfiguracion
 * overload. Per-element errors are logged and recorded in huboErrores, which the public method
 * reads after the dialog returns to warn the user. For non-general restores, checks run per gestor
 * type before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades.Generic;
using Newtonsoft.Json;
using Modelo.Gestor;
using Comun.ElmeRel.Clases;
using Comun.ElmeRel.Clases.Auxiliar;
using Modelo.Entidades;
using Comun.Auxiliar;
using static Modelo.Gestor.GestorContextoSinCache;
using Comun.ElmeRel.Elementos;
using Modelo.Logs;

namespace Comun.ElmeRel.Operaciones
{
    using static Modelo.Factorias.Servicios;
    public class OperacionRestauracion : Operacion
    {
        #region Constantes
        private const string RESTAURANDO = "Restaurando configuraciones...";
        private const string CONFIG_GENERALES = "Configuraciones generales";
        private const string CONFIG_USUARIO = "Configuraciones de usuario";
        #endregion

        #region Campos
        /// <summary>
        /// Kept for its operator, whose code is written into the carcasa rows and limits their
        /// deletes; instancia and numEmpresa are copied from it once.
        /// </summary>
        private ContextoUsu contexto;
        private string instancia;
        private int numEmpresa;
        private configuracionOpciones opciones;
        /// <summary>
        /// Reset before the dialog is shown and set by any failing element, so a single failure is
        /// enough to trigger the final warning.
        /// </summary>
        private bool huboErrores;
        #endregion

        #region Constructor

        public OperacionRestauracion(ContextoUsu contexto, configuracionOpciones opciones)
        {
            this.contexto = contexto;
            this.instancia = contexto.instancia;
            this.numEmpresa = contexto.numEmpresa;
            this.opciones = opciones;
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// The per-type checks below run synchronously and finish before the progress dialog opens
        /// and any element is restored.
        /// </summary>
        public void RestaurarConfiguracion()
        {
            if (!this.opciones.General)
            {
                List<int> tipos = FactoriaElementosConfiguracion.ObtenerTiposGestor();

                foreach (int tipo in tipos)
                {
                    // Runs in this order for each type: detect fields, suggestion versions, then
                    // table creation. The checks are skipped entirely when WelleToCRM is set.
                    if (!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                    {
                        VerificarDatos(contexto.instancia, contexto.numEmpresa, tipo);
                        VerificarVersionPropia(contexto.instancia, contexto.numEmpresa, tipo, origenScript.DetectarCampos);
                        VerificarVersionesSugerencias(contexto.instancia, contexto.numEmpresa, tipo);
                        VerificarVersionPropia(contexto.instancia, contexto.numEmpresa, tipo, origenScript.CrearTablas);
                    }                    
                }
            }


            // The prefix is passed as the first ProgressForm argument and reused as the warning
            // caption.
            var txtPrefijo = this.opciones.General ? OperacionRestauracion.CONFIG_GENERALES : OperacionRestauracion.CONFIG_USUARIO;

            ProgressForm pf = new ProgressForm(txtPrefijo, RESTAURANDO, ProgressBarStyle.Blocks);
            // The method group binds to the private overload, the only one whose signature matches
            // the handler.
            pf.DoWork += RestaurarConfiguracion;
            // The worker never checks for cancellation, and cancelling is switched off.
            pf.PermitirCancelacion = false;

            huboErrores = false;
            pf.ShowDialog();

            // Read only after ShowDialog has returned.
            if (huboErrores)
                MessageBox.Show("Algunos elementos no se han podido restaurar. Consulte el registro de errores.", txtPrefijo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Recibe como parámetro un ProgressForm ya construido y el evento de segundo plano de este
        /// para realizar el trabajo de este
        /// </summary>
        /// <param name="sender">ProgressForm que se encargará de mostrar el progreso</param>
        /// <param name="e">Evento desde donde se reportará el progreso</param>
        private void RestaurarConfiguracion(ProgressForm sender, DoWorkEventArgs e)
        {
            // The whole configuration is read and parsed before any progress is reported. A
            // failure here is outside the per-element try and ends the work.
            string textoConfigs = ObtenerTextoConfiguraciones();
            ListadoElementos configElementos = ListadoElementos.FromJson(textoConfigs);

            sender.SetProgress(0, false);

            int tipoActual = -1;
            int progreso, maximo, estado;
            // Each type gets an equal share of 100, computed in integer arithmetic before
            // widening: 3 types give 33 each, so the bar ends at 99. An empty dictionary would
            // divide by zero.
            decimal porRestauracion = 100 / configElementos.DicElementos.Keys.Count;

            foreach (int intTipo in configElementos.DicElementos.Keys)
            {
                TipoConfiguracionMN tipo = (TipoConfiguracionMN)intTipo;

                List<IElementoConfiguracion> elementos = DescomprimirElementos(tipo, configElementos.DicElementos[intTipo]);

                // Filter groups are split into one element per filter, so each filter is restored,
                // counted and, on failure, logged on its own.
                if (tipo == TipoConfiguracionMN.FiltrosConfigUsu)
                    elementos = ElementoFiltrosConfigUsu.SepararElementosFiltroConfigUsu(elementos);

                // Starts at -1, so the first type counts as index 0 in the progress formula.
                tipoActual++;
                progreso = 0;
                maximo = elementos.Count;

                // The clean-up runs once per type, before any of its elements, so existing rows
                // are removed and then replaced by the packed ones.
                EjecutarPasoPrevioRestauracionTipo(tipo, elementos);

                foreach (IElementoConfiguracion elemento in elementos)
                {
                    // Each element has its own try, so a failure is logged and the loop goes on
                    // with the next element.
                    try
                    {
                        //Se podría utilizar reflexión para comprobar si tiene de parámetro codUsu o no pero de momento lo dejo así
                        if (tipo == TipoConfiguracionMN.Modulos || tipo == TipoConfiguracionMN.FiltrosConfigUsu)
                        {
                            // Per-user types are restored once for each selected user; with an
                            // empty user list nothing is written for them.
                            foreach (int codUsu in opciones.Usuarios)
                                elemento.RestaurarElemento(instancia, numEmpresa, codUsu);
                        }
                        else if(tipo == TipoConfiguracionMN.Predefinidas)
                        {
                            // When predefined actions are not wanted, the element is skipped but
                            // still counted for progress. The clean-up step deletes nothing in
                            // that case either.
                            if(opciones.RestaurarPredefinidas)
                            elemento.RestaurarElemento(instancia, numEmpresa);

                        }
                        else if (tipo == TipoConfiguracionMN.ConfigAccesosCarcasa)
                        {
                            ((ElementoConfigAccesosCarcasa)elemento).ActualizarOperadorConfiguracion(contexto.operador);
                            // The operator was swapped in just above, so the row is written for
                            // the current operator, the same one whose rows the clean-up deleted.
                            elemento.RestaurarElemento(instancia, numEmpresa);
                        }
                        else if (tipo == TipoConfiguracionMN.ConfigInicioModulos)
                        {
                            ((ElementoConfigInicioModulos)elemento).ActualizarOperadorConfiguracion(contexto.operador);
                            elemento.RestaurarElemento(instancia, numEmpresa);
                        }
                        else
                            elemento.RestaurarElemento(instancia, numEmpresa);
                    }
                    catch (Exception exc)
                    {
                        LogManager.RecordError($"RestaurarElemento {tipo}",exc);
                        huboErrores = true;
                    }

                    progreso++;

                    // Example: 4 types give 25 each; for the second type (tipoActual 1) after 2 of
                    // 4 elements, 25 + 2 * 25 / 4 = 37.5, which Convert.ToInt32 rounds to the even
                    // 38. maximo is never zero here, because the loop runs only when there are
                    // elements.
                    estado = Convert.ToInt32((tipoActual * porRestauracion) + (progreso * porRestauracion / maximo));

                    sender.SetProgress(estado, RESTAURANDO, false);
                }
            }
        }

        /// <summary>
        /// The configuration is looked up by the id chosen in the options, within the current
        /// instance and company, and only its JSON text is used.
        /// </summary>
        private string ObtenerTextoConfiguraciones()
        {
            configuracionMN configuracion;
            configuracion = ServicioElmeRel.BuscarConfiguracion(instancia, numEmpresa, opciones.IdConfiguracion);
            return configuracion.textoJson;
        }

        /// <summary>
        /// Descomprime una lista de elementos siguiendo el dato almacenado en ella
        /// </summary>
        /// <param name="tipo">Indica el tipo de elemento</param>
        /// <param name="comprimidos">Lista genérica de elementos a descomprimir</param>
        private List<IElementoConfiguracion> DescomprimirElementos(TipoConfiguracionMN tipo, List<ElementoComprimido> comprimidos)
        {
            // One new element is made per packed entry, built by the type factory and filled from
            // that entry; the order of the packed list is kept.
            List<IElementoConfiguracion> lista = new List<IElementoConfiguracion>();

            foreach (ElementoComprimido comprimido in comprimidos)
            {
                //Creamos la instancia IElementoConfiguracion del elemento
                IElementoConfiguracion elemento = FactoriaElementosConfiguracion.ObtenerElementoConfiguracion(tipo);

                //Rellenamos los datos
                elemento.CargarDesdeComprimido(comprimido);

                lista.Add(elemento);
            }

            return lista;
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Ejecuta un comportamiento previo restauración del tipo
        /// </summary>
        /// <param name="tipo">Tipo de elemento.</param>
        /// <param name="lista">Lista de elementos en la configuración</param>
        private void EjecutarPasoPrevioRestauracionTipo(TipoConfiguracionMN tipo, List<IElementoConfiguracion> lista)
        {
            // Only the types listed here get a clean-up; every other type is restored on top of
            // the existing data.
            string consulta = "";

            switch (tipo)
            {
                // These two types are restored without removing anything first.
                case TipoConfiguracionMN.Config:
                case TipoConfiguracionMN.ConfigVisualizacion:
                    break;
                // The common lists are cleared with company 0 passed, the user lists with the
                // current company; both delete the whole combovalores table there.
                case TipoConfiguracionMN.ComboValoresComun:
                    consulta = "DELETE FROM combovalores";
                    ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    break;
                case TipoConfiguracionMN.ComboValoresUsu:
                    consulta = "DELETE FROM combovalores";
                    ServicioConsultas.Ejecutar(instancia, numEmpresa, consulta);
                    break;
                case TipoConfiguracionMN.Visualizacion:
                    consulta = "DELETE FROM visualizacion";
                    ServicioConsultas.Ejecutar(instancia, numEmpresa, consulta);
                    break;
                // Only the rows selected by the factory's filter are removed, so configuration
                // rows outside it survive the restore.
                case TipoConfiguracionMN.Configuracion:
                    consulta = $"DELETE FROM configuracion WHERE {FactoriaElementosConfiguracion.ObtenerFiltroConfiguracion()}";
                    ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    break;
                // For each selected user, matching consultas get idGrupo and idtipogestor negated,
                // e.g. 5 becomes -5. The idtipogestor > 0 condition stops rows already negated
                // from flipping back if this runs again.
                case TipoConfiguracionMN.Modulos:
                    foreach (int codusu in opciones.Usuarios)
                    {
                        consulta = "UPDATE consulta SET idGrupo = -1 * idGrupo, idtipogestor = -1 * idtipogestor " +
                            "WHERE idCuadroMandos IS NULL AND tipoconsulta NOT IN (1000, 1003, 1004) AND idtipogestor > 0 AND codusu = " + codusu.ToString();
                        ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    }
                    break;
                // Each selected user's filters are removed before the split per-filter elements
                // recreate them.
                case TipoConfiguracionMN.FiltrosConfigUsu:
                    foreach (int codusu in opciones.Usuarios)
                    {
                        consulta = "DELETE FROM filtroconfig WHERE codusu = " + codusu.ToString();
                        ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    }
                    break;
                // Uses the same option as the restore, so the table stays intact when predefined
                // actions are not restored.
                case TipoConfiguracionMN.Predefinidas:
                    if (opciones.RestaurarPredefinidas)
                    {
                        consulta = "DELETE FROM actuaci";
                        ServicioConsultas.Ejecutar(instancia, numEmpresa, consulta);
                    }

                    break;
                // One batch clears three tables. gruposCarcasa and configGruposCarcasa have no
                // case of their own, so this is where their rows are removed.
                case TipoConfiguracionMN.AccesosCarcasa:
                    consulta = "DELETE FROM accesosCarcasa\r\n" +
                        "DELETE FROM gruposCarcasa\r\n" +
                        "DELETE FROM configGruposCarcasa";

                    ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    break;
                // This case and the next delete only the current operator's rows, matching the
                // operator written into each restored row.
                case TipoConfiguracionMN.ConfigAccesosCarcasa:
                    consulta = $"DELETE FROM configAccesosCarcasa WHERE codOpe = {contexto.operador.CodOpe}";

                    ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    break;
                case TipoConfiguracionMN.ConfigInicioModulos:
                    consulta = $"DELETE FROM configInicioModulos WHERE codOpe = {contexto.operador.CodOpe}";

                    ServicioConsultas.Ejecutar(instancia, 0, consulta);
                    break;
            }
        }
        #endregion
    }

}
