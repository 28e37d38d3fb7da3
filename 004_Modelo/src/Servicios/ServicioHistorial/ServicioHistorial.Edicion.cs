using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Plantillas;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Avisos al operador sin permiso de borrar (siBorHist) o de modificar (siModHist) actuaciones.
        /// </summary>
        public string OPE_NO_BORRAR { get { return "No tienes permiso para dar de baja actuaciones."; } }
        public string OPE_NO_MODIF { get { return "No tienes permiso para modificar actuaciones."; } }

        /// <summary>
        /// Actualiza la actuación de cliente guardada con la fecha dfechaactAnt (o la suya, si no se da),
        /// dejándole la fecha nuevaFecha (o la suya, si no se da).
        /// </summary>
        public int actualizarActuacionCliente2(string instancia, int numEmpresa, segcli actuacion, DateTime? dfechaactAnt = null, DateTime? nuevaFecha = null, bool office = false, bool cambiarEstadoCita = false, string nombreUsuario = null, ContextoUsu contexto = null)
        {
            DateTime fechaActuacion = actuacion.dfechaact;
            DateTime fechaClave = dfechaactAnt ?? fechaActuacion;
            DateTime fechaFinal = nuevaFecha ?? fechaActuacion;
            actuacion.dfechaact = fechaClave;
            try
            {
                return actualizarActuacionCliente(instancia, numEmpresa, actuacion, fechaFinal != fechaClave ? fechaFinal : (DateTime?)null, office, cambiarEstadoCita, nombreUsuario);
            }
            finally
            {
                actuacion.dfechaact = fechaActuacion;
            }
        }

        public int actualizarActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, DateTime? fechaNueva, bool office, bool cambiarEstadoCita, string nombreUsuario, ContextoUsu contexto, DateTime? fechaAnterior)
        {
            return actualizarActuacionExpediente(instancia, numEmpresa, actuacion, fechaNueva, office, cambiarEstadoCita, nombreUsuario);
        }

        public void borrarActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool borrarEnTablaTemporal, bool borrarInformesAutomaticosAsociados)
        {
            if (borrarInformesAutomaticosAsociados)
            {
                segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, false);
                if (actuacion != null)
                    Factorias.Servicios.ServicioRecordatorios.borrarRecordatoriosInformeAutomatico(instancia, numEmpresa, actuacion);
            }
            borrarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        public void borrarActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool borrarEnTablaTemporal, bool borrarInformesAutomaticosAsociados)
        {
            if (borrarInformesAutomaticosAsociados)
            {
                segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                if (actuacion != null)
                    Factorias.Servicios.ServicioRecordatorios.borrarRecordatoriosInformeAutomatico(instancia, numEmpresa, actuacion);
            }
            borrarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
        }

        /// <summary>
        /// Marca (o desmarca) la actuación como leída por el usuario en segleido; con sincronizar, actualiza
        /// después el campo leido de la actuación.
        /// </summary>
        public void MarcarComoLeidaActuacion(string instancia, int numEmpresa, IActuacion actuacion, int usuario, bool leida, bool sincronizar)
        {
            bool esExpediente = actuacion is segexp;
            if (leida)
            {
                if (HistorialClientesDao.BuscarSegleido(instancia, numEmpresa, actuacion.id, usuario, esExpediente) == null)
                    HistorialClientesDao.CrearSegleido(instancia, numEmpresa, new segleido { idactuacion = actuacion.id, icodsubusu = usuario, expediente = esExpediente });
            }
            else
                HistorialClientesDao.EliminarSegleido(instancia, numEmpresa, actuacion, usuario);

            if (sincronizar)
                HistorialClientesDao.SincronizarSegLeido(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Pestaña de predefinidas (clase, tipo y grupo, por su posición en el árbol) en la que está la predefinida.
        /// </summary>
        private List<actuaciPestana> obtenerRutaGrupoPredefinida(List<actuaciPestana> pestañas, int indice, int tipoactu, int itabClase)
        {
            List<actuaciPestana> ruta = new List<actuaciPestana>();
            actuaciPestana clase = pestañas.Where(p => p.padre == null).ElementAtOrDefault(itabClase);
            if (clase == null) return ruta;
            ruta.Add(clase);
            actuaciPestana tipo = pestañas.Where(p => p.padre == clase.id).ElementAtOrDefault(tipoactu);
            if (tipo == null) return ruta;
            ruta.Add(tipo);
            actuaciPestana grupo = pestañas.Where(p => p.padre == tipo.id).ElementAtOrDefault(indice);
            if (grupo != null) ruta.Add(grupo);
            return ruta;
        }

        public int obtenerIdGrupoPredefinida(string instancia, int numEmpresa, List<actuaciPestana> pestañas, int indice, int tipoactu, int itabClase)
        {
            List<actuaciPestana> ruta = obtenerRutaGrupoPredefinida(pestañas, indice, tipoactu, itabClase);
            return ruta.Count > 0 ? ruta.Last().id : -1;
        }

        public string obtenerNombreGrupoPredefinida(string instancia, int numEmpresa, List<actuaciPestana> pestañas, int indice, int tipoactu, int itabClase, bool rutaCompleta = true)
        {
            List<actuaciPestana> ruta = obtenerRutaGrupoPredefinida(pestañas, indice, tipoactu, itabClase);
            if (ruta.Count == 0) return "";
            return rutaCompleta ? string.Join(" - ", ruta.Select(p => p.snombre)) : ruta.Last().snombre;
        }

        /// <summary>
        /// Tipo de actuación de las clases (control de asistencia): el primero de la lista "controlasistencia",
        /// o "Horario de clases" si no hay ninguno.
        /// </summary>
        public string ObtenerTipoActuacionDefectoClases(ContextoUsu contexto)
        {
            List<string> tiposActuacion = Factorias.Servicios.ServicioComun.obtenerComboValores(contexto.instancia, contexto.numEmpresa, "controlasistencia", "tipoact", false);
            return tiposActuacion.Count > 0 ? tiposActuacion.First() : "Horario de clases";
        }

        /// <summary>
        /// Deja la actuación en la fase idFase: cambia su fase más reciente o, si no tiene ninguna, la asocia.
        /// </summary>
        public void actualizarFaseMasRecienteDeActuacion(string instancia, int numEmpresa, int idFase, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            segfase faseActual = obtenerFaseMasRecienteDeActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            fasesegexp relacion = faseActual != null ? FactoriaDAOs.FasesDAO.buscarFasesegexpPorActuacionYFase(instancia, numEmpresa, faseActual.id, inumexp, iyear, dfechaact, linea) : null;
            if (relacion != null)
            {
                if (relacion.id_segfase == idFase) return;
                relacion.id_segfase = idFase;
                Factorias.Servicios.ServicioFases.actualizarFasesegexp(instancia, numEmpresa, relacion);
            }
            else
                Factorias.Servicios.ServicioFases.crearFasesegexp(instancia, numEmpresa, new fasesegexp { id_segfase = idFase, inumexp = inumexp, iyear = iyear, dfechaact = dfechaact, ilinea = linea });
        }

        /// <summary>
        /// Si otra actuación (de cliente o de expediente) tiene ya ese número de orden.
        /// </summary>
        public bool ExisteNumOrdenSeg(string instancia, int numEmpresa, int? numOrden, IActuacion actuacion, bool esNueva)
        {
            if (numOrden == null) return false;
            if (actuacion is segexp)
            {
                segexp exp = (segexp)actuacion;
                return HistorialClientesDao.ExisteNumOrdenSeg(instancia, numEmpresa, numOrden.Value, exp.inumexp, exp.iyear, exp.dfechaact, exp.linea, esNueva);
            }
            segcli cli = (segcli)actuacion;
            return HistorialClientesDao.ExisteNumOrdenSeg(instancia, numEmpresa, numOrden.Value, cli.icodcli, -1, cli.dfechaact, cli.linea, esNueva);
        }

        /// <summary>
        /// Si la actuación pertenece a una serie periódica (tiene los datos de la actuación origen de la serie).
        /// </summary>
        public bool esActuacionPeriodica(IActuacion actuacion)
        {
            if (actuacion == null || actuacion.dfechaact_per == null || actuacion.linea_per == null) return false;
            if (actuacion is segexp)
                return ((segexp)actuacion).inumexp_per != null;
            return ((segcli)actuacion).icodcli_per != null;
        }
        /// <summary>
        /// Actuaciones del usuario en esa fecha de cualquiera de los tipos dados, una por línea.
        /// </summary>
        public string ActuacionesDeTipoEnDia(string instancia, int numEmpresa, int subusu, DateTime fecha, List<string> tiposactu, int? idExcluir = null)
        {
            return string.Join(Environment.NewLine, tiposactu.Select(t => ActuacionesDeTipoEnDia(instancia, numEmpresa, subusu, t, fecha, idExcluir)).Where(t => !string.IsNullOrEmpty(t)));
        }
        /// <summary>
        /// Si el usuario tiene ya alguna actuación ese día que se solape con ese horario (sin horario, no).
        /// </summary>
        public bool hayActuacionesEnIntervalo(string instancia, int numEmpresa, int subusu, DateTime fecha, DateTime? horaIni, DateTime? horaFin)
        {
            if (horaIni == null || horaFin == null) return false;
            return HistorialExpedientesDao.hayActuacionesEnIntervalo(instancia, numEmpresa, subusu, fecha, horaIni.Value, horaFin.Value);
        }
        public List<InformeAutomatico> ObtenerInformesAutomaticos(string instancia, int numEmpresa, IActuacion actuacion, bool esRealizada, bool esNueva, bool esExpediente)
        {
            return ObtenerInformesAutomaticos(instancia, numEmpresa, actuacion, esRealizada, esNueva);
        }

        /// <summary>
        /// Las enlazadas que se guardan al realizar la actuación se fechan a partir de la fecha de realización.
        /// </summary>
        public List<InformeAutomatico> GuardarActuacionesEnlazadas(ref List<int> actuacionesCreadas, ref String errorAdjuntos, string instancia, int numEmpresa, List<IActuacion> actuacionesEnlazadas, DateTime dfechaact, DateTime? horaInicio, int? codsubusu, actuaci predefinida, DateTime? fecharealizada, bool esRealizada)
        {
            DateTime fechaBase = esRealizada && fecharealizada.HasValue ? fecharealizada.Value : dfechaact;
            return GuardarActuacionesEnlazadas(ref actuacionesCreadas, ref errorAdjuntos, instancia, numEmpresa, actuacionesEnlazadas, fechaBase, horaInicio, codsubusu);
        }
        /// <summary>
        /// Fases del expediente (columnas de segfase, entre ellas id y fase).
        /// </summary>
        public System.Data.DataTable obtenerFasesExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return FactoriaDAOs.FasesDAO.obtenerFasesExpediente(instancia, numEmpresa, new List<Tuple<int, int>> { new Tuple<int, int>(inumexp, iyear) });
        }
        /// <summary>
        /// Título de la ventana del historial de un expediente, como el de los clientes:
        /// "Historial (etiqueta de expediente: número - descripción)".
        /// </summary>
        public string obtenerTituloListaActuaciones(Configuracion.ObtenerConfiguracion.version version, string instancia, int numEmpresa, expedien expediente)
        {
            string etiqueta = Configuracion.EtiquetasIni.EtiqExpedientes(false);
            if (expediente == null)
                return string.Format("Historial ({0})", etiqueta);
            string numero = expediente.expediente?.ToString() ?? string.Format("{0}/{1}", expediente.inumexp, expediente.iyear);
            return string.Format("Historial ({0}: {1} - {2})", etiqueta, numero, expediente.descripcion);
        }
        /// <summary>
        /// Si el tipo de actuación es el de las órdenes de trabajo ("Orden de Trabajo"), que llevan número de orden propio.
        /// </summary>
        public bool esActuacionOrdenTrabajo(string tipoActuacion)
        {
            return string.Equals(tipoActuacion?.Trim(), "Orden de Trabajo", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Filas (dfechaact, linea) de la tabla que son de esa actuación.
        /// </summary>
        private static System.Data.DataTable FiltrarPorActuacion(System.Data.DataTable tabla, DateTime dfechaact, int linea)
        {
            System.Data.DataTable resultado = tabla.Clone();
            foreach (System.Data.DataRow fila in tabla.Rows)
                if (fila["dfechaact"] != DBNull.Value && Convert.ToDateTime(fila["dfechaact"]).Date == dfechaact.Date
                    && fila["linea"] != DBNull.Value && Convert.ToInt32(fila["linea"]) == linea)
                    resultado.ImportRow(fila);
            return resultado;
        }

        /// <summary>
        /// Correos asociados a la actuación, como filas de obtenerIdsCorreosExpediente.
        /// </summary>
        public System.Data.DataTable actuacionExpedienteTieneCorreos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea, bool comoTabla)
        {
            return FiltrarPorActuacion(obtenerIdsCorreosExpediente(instancia, numEmpresa, inumexp, iyear), fechaActuacion, linea);
        }

        public System.Data.DataTable actuacionClienteTieneCorreos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea, bool comoTabla)
        {
            return FiltrarPorActuacion(obtenerIdsCorreosCliente(instancia, numEmpresa, icodcli), fechaActuacion, linea);
        }

        /// <summary>
        /// Mensajes internos asociados a la actuación, como filas de ObtenerIdsMensajesInternos*.
        /// </summary>
        public System.Data.DataTable actuacionExpedienteTieneMensajesInternos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea, bool comoTabla)
        {
            return FiltrarPorActuacion(ObtenerIdsMensajesInternosExpediente(instancia, numEmpresa, inumexp, iyear), fechaActuacion, linea);
        }

        public System.Data.DataTable actuacionClienteTieneMensajesInternos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea, bool comoTabla)
        {
            return FiltrarPorActuacion(ObtenerIdsMensajesInternosCliente(instancia, numEmpresa, icodcli), fechaActuacion, linea);
        }
        private static void AñadirFilas(ref System.Data.DataTable resultado, System.Data.DataTable tabla)
        {
            if (tabla == null) return;
            if (resultado == null) resultado = tabla.Copy();
            else resultado.Merge(tabla);
        }

        /// <summary>
        /// Expedientes dados como "inumexp-iyear".
        /// </summary>
        private static IEnumerable<int[]> ClavesExpedientes(string[] expedientes)
        {
            foreach (string expediente in expedientes)
            {
                string[] partes = expediente.Split('-');
                yield return new int[] { Convert.ToInt32(partes[0]), Convert.ToInt32(partes[1]) };
            }
        }

        /// <summary>
        /// Correos (y, con conInternos, mensajes internos) de las actuaciones de varios clientes.
        /// </summary>
        public System.Data.DataTable ObtenerIdsCorreosEInternos(string instancia, int numEmpresa, int[] icodclis, bool conInternos)
        {
            System.Data.DataTable resultado = null;
            foreach (int icodcli in icodclis)
            {
                AñadirFilas(ref resultado, obtenerIdsCorreosCliente(instancia, numEmpresa, icodcli));
                if (conInternos) AñadirFilas(ref resultado, ObtenerIdsMensajesInternosCliente(instancia, numEmpresa, icodcli));
            }
            return resultado ?? new System.Data.DataTable();
        }

        public System.Data.DataTable ObtenerIdsCorreosEInternos(string instancia, int numEmpresa, string[] expedientes, bool conInternos)
        {
            System.Data.DataTable resultado = null;
            foreach (int[] clave in ClavesExpedientes(expedientes))
            {
                AñadirFilas(ref resultado, obtenerIdsCorreosExpediente(instancia, numEmpresa, clave[0], clave[1]));
                if (conInternos) AñadirFilas(ref resultado, ObtenerIdsMensajesInternosExpediente(instancia, numEmpresa, clave[0], clave[1]));
            }
            return resultado ?? new System.Data.DataTable();
        }

        /// <summary>
        /// Adjuntos (y, con conDocumentos, documentos) de las actuaciones de varios clientes.
        /// </summary>
        public System.Data.DataTable ObtenerIdsAdjuntosYDocumentos(string instancia, int numEmpresa, int[] icodclis, bool conDocumentos)
        {
            System.Data.DataTable resultado = null;
            foreach (int icodcli in icodclis)
            {
                AñadirFilas(ref resultado, obtenerIdsAdjuntosCliente(instancia, numEmpresa, icodcli));
                if (conDocumentos) AñadirFilas(ref resultado, obtenerIdsDocumentosCliente(instancia, numEmpresa, icodcli));
            }
            return resultado ?? new System.Data.DataTable();
        }

        public System.Data.DataTable ObtenerIdsAdjuntosYDocumentos(string instancia, int numEmpresa, string[] expedientes, bool conDocumentos)
        {
            System.Data.DataTable resultado = null;
            foreach (int[] clave in ClavesExpedientes(expedientes))
            {
                AñadirFilas(ref resultado, obtenerIdsAdjuntosExpediente(instancia, numEmpresa, clave[0], clave[1]));
                if (conDocumentos) AñadirFilas(ref resultado, obtenerIdsDocumentosExpediente(instancia, numEmpresa, clave[0], clave[1]));
            }
            return resultado ?? new System.Data.DataTable();
        }

        /// <summary>
        /// Documentos de las actuaciones de varios clientes o expedientes.
        /// </summary>
        public System.Data.DataTable ObtenerIdsDocumentos(string instancia, int numEmpresa, int[] icodclis)
        {
            System.Data.DataTable resultado = null;
            foreach (int icodcli in icodclis)
                AñadirFilas(ref resultado, obtenerIdsDocumentosCliente(instancia, numEmpresa, icodcli));
            return resultado ?? new System.Data.DataTable();
        }

        public System.Data.DataTable ObtenerIdsDocumentos(string instancia, int numEmpresa, string[] expedientes)
        {
            System.Data.DataTable resultado = null;
            foreach (int[] clave in ClavesExpedientes(expedientes))
                AñadirFilas(ref resultado, obtenerIdsDocumentosExpediente(instancia, numEmpresa, clave[0], clave[1]));
            return resultado ?? new System.Data.DataTable();
        }
    }
}
