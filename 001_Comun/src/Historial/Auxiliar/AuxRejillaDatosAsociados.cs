using Comun.Auxiliar;
using Comun.Seleccion;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Historial.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Marks grid rows that have attachments, documents, links, mails or internal messages, and
    /// opens them on double-click. Lookups are cached per table and, in agenda mode, per ficha.
    /// </summary>
    public class AuxRejillaDatosAsociados
    {
        #region Atributos

        /// <summary>
        /// Contexto del usuario
        /// </summary>
        public ContextoUsu contexto;

        /// <summary>
        /// Control donde está la rejilla
        /// </summary>
        private Control parentControl;

        /// <summary>
        /// El id del cliente. Cada vez que se cargue una ficha, habra que llamar a la funcion CambiarFicha que cambiará este valor
        /// </summary>
        private int inumexp;

        /// <summary>
        /// El ano del cliente. Cada vez que se cargue una ficha, habra que llamar a la funcion CambiarFicha que cambiará este valor
        /// </summary>
        private int iyear;

        /// <summary>
        /// El id del cliente en caso de ser tipo agenda de oportunidad
        /// </summary>
        private int IcodcliOportunidad;

        /// <summary>
        /// Obtiene la Oportunidad en caso de que el tipo de historial sea Oportunidad.
        /// </summary>
        private Func<oporcli> GetOportunidad;

        /// <summary>
        /// Verifica si el tipo de historial que está asociado a una agenda.
        /// </summary>
        private bool esTipoAgenda;

        /// <summary>
        /// Indica si el historial pertenece a una oportunidad
        /// </summary>
        private bool EsOportunidad;

        /// <summary>
        /// Tabla con los valores de la agenda
        /// </summary>
        private DataTable _datosAgenda;

        /// <summary>
        /// Verifica si el origen de los datos proviene del maestro de expedientes o del maestro de clientes
        /// </summary>
        private bool EsCliente;

        /// <summary>
        /// Acción que se realiza para cargar los datos de la fila.
        /// </summary>
        private Action<DataRow> CargarInfoFila;

        /// <summary>
        /// Obtener la grid actual, por si cambia entre las pestañas de historial y agenda
        /// </summary>
        private Func<GarraNix> getCurrentGrid;

        /// <summary>
        /// Recargar actuaciones después de editar una actuacion
        /// </summary>
        private Action RecargarActuaciones;

        /// <summary>
        /// Instancia de la BBDD en la que opera el usuario
        /// </summary>
        protected string instancia
        {
            // The context must be a ContextoCom, otherwise this cast throws InvalidCastException.
            get { return ((ContextoCom)contexto).instancia; }
        }

        /// <summary>
        /// Número de empresa activo en el que se trabaja
        /// </summary>
        protected int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        /// <summary>
        /// Configuracion de base de datos de la sesion
        /// </summary>
        protected config configuracion
        {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Datos del operador que ha iniciado la sesión
        /// </summary>
        protected Operador operador
        {
            get { return contexto.operador; }
        }

        /// <summary>
        /// La oportunidad
        /// </summary>
        private oporcli oportunidad { get { return GetOportunidad?.Invoke(); } }

        /// <summary>
        /// Crea un auxObject con nombres para mejor comprensión
        /// </summary>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="dfechaact"></param>
        /// <returns></returns>
        private auxObject getAuxObject(int numEmpresa, int inumexp, int iyear, int linea, DateTime dfechaact)
        {
            auxObject o = new auxObject() { numEmpresa = numEmpresa, inumexp = inumexp, iyear = iyear, linea = linea, dfechaact = dfechaact };
            return o;
        }

        /// <summary>
        /// Guarda las tablas de los documentos asociados. En caso de que sea un historial de tipo "AGENDA",
        /// la variable clave de la tabla es la concatenación del nombre de la tabla, inumexp y iyear.
        /// </summary>
        private Dictionary<string, DataTable> tablas = new Dictionary<string, DataTable>();

        /// <summary>
        /// Crar tablas para los adjuntos agrupando por empresa, teniendo en cuenta que cada ficha puede tener código
        /// de expediente y de cliente
        /// </summary>
        private DataTable tablaAdjuntosAgenda = null;

        /// <summary>
        /// Crar tablas para los mails agrupando por empresa, teniendo en cuenta que cada ficha puede tener código
        /// de expediente y de cliente
        /// </summary>
        private DataTable tablaMailsAgenda = null;


        /// <summary>
        /// Crear tablas para los documentos agrupando por empresa, teniendo en cuenta que cada ficha puede tener código
        /// de expediente y de cliente
        /// </summary>
        private DataTable tablaDocumentosAgenda = null;

        /// <summary>
        /// Indica que se ha cargado la columna de tiene correo y por tanto que no hay que volver a comprobarlo
        /// </summary>
        private bool tieneCorreoInicializado = false;

        /// <summary>
        /// Conjunto de actuaciones que se ha comprobado su correo pero querría ver su estado actual, para ediciones posteriores
        /// </summary>
        private HashSet<auxObject> _actuacionesSensiblesDeRefrescar = new HashSet<auxObject>();

        /// <summary>
        /// Nombre de la columna que contiene la fecha
        /// </summary>
        private const string COLUMNA_DFECHAACT = "dfechaact";

        /// <summary>
        /// Nombre de la tabla que contiene los documentos relativos a la ficha
        /// </summary>
        private const string TABLA_DOCUMENTOS = "documentos";

        /// <summary>
        /// Nombre de la tabla que contiene los adjuntos relativos a la ficha
        /// </summary>
        private const string TABLA_ADJUNTOS = "adjuntos";

        /// <summary>
        /// Nombre de la tabla que contiene los links relativos a la ficha
        /// </summary>
        private const string TABLA_LINKS = "links";

        /// <summary>
        /// Nombre de la tabla de Mails
        /// </summary>
        private const string TABLA_MAILS = "mails";

        /// <summary>
        /// Nombre de la tabla de Mail interno
        /// </summary>
        private const string TABLA_MENS_INTERNOS = "mailsint";

        #endregion

        /// <summary>
        /// Inicializa el objeto con los atributos necesarios
        /// </summary>
        /// <param name="parentControl">El control padre de la rejilla que queremos supervisar</param>
        /// <param name="contexto">Contexto del usuario</param>
        /// <param name="inumexp">El codigo del cliente de la ficha actual</param>
        /// <param name="iyear">El año del cliente de la ficha actual</param>
        /// <param name="EsCliente">Verifica si la el origen de los datos proviene del maestro de expedientes o del maestro de clientes</param>
        /// <param name="IcodcliOportunidad">Código de cliente de la oportunidad. Solo es necesario si lo que se busca son los correos de la oportunidad.</param>
        /// <param name="GetOportunidad">Obtener la oportunidad activa. Solo es necesario si lo que se busca son los correos de la oportunidad.</param>
        /// <param name="_datosAgenda">Los datos de la agenda. Solo es necesario si esTipoAgenda es true</param>
        /// <param name="esTipoAgenda">Si se cargan los datos en una tabla que contega varias fichas en lugar de una sola, y por tanto se cargan los
        /// datos de la fila actual en otras atributos/variables</param>
        /// <param name="EsOportunidad">Si el historial pertenece a una oportunidad</param>
        /// <param name="CargarInfoFila">Accion que se realiza para cargar los datos de la fila. Necesario si esTipoAgenda es true</param>
        /// <param name="getCurrentGrid">Función que obtiene la grid actual, por si cambia entre la rejilla de la agenda o del historial</param>
        /// <param name="RecargarActuaciones">Recargar actuaciones después de editar una actuacion</param>
        public void CambiarFicha(int inumexp, int iyear)
        {
            if (!esTipoAgenda) Reiniciar();
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.EsCliente = iyear <= 0;
        }

        public void InicializarDatosAsociados(Control parentControl, ContextoUsu contexto, int inumexp, int iyear, Func<GarraNix> getCurrentGrid, int IcodcliOportunidad = -1, Func<oporcli> GetOportunidad = null,
            DataTable _datosAgenda = null, bool esTipoAgenda = false, bool EsOportunidad = false, bool EsCliente = true, Action<DataRow> CargarInfoFila = null, Action RecargarActuaciones = null)
        {
            this.parentControl = parentControl;
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.IcodcliOportunidad = IcodcliOportunidad;
            this.GetOportunidad = GetOportunidad;
            this._datosAgenda = _datosAgenda;
            this.esTipoAgenda = esTipoAgenda;
            this.EsOportunidad = EsOportunidad;
            this.EsCliente = EsCliente;
            this.getCurrentGrid = getCurrentGrid;

            // Missing callbacks become no-ops, so later code calls them without null checks.
            this.CargarInfoFila = CargarInfoFila ?? delegate { };
            this.RecargarActuaciones = RecargarActuaciones ?? delegate { };

            // Caches from a previous initialization are dropped, since they belong to other
            // fichas.
            Reiniciar();
        }

        /// <summary>
        /// Vacía las tablas gestionadas
        /// </summary>
        public void Reiniciar()
        {
            tablas.Clear();
            tablaAdjuntosAgenda = null;
            tablaMailsAgenda = null;
            tablaDocumentosAgenda = null;
        }

        /// <summary>
        /// Comprueba si la fila seleccionada representa a un documento o adjunto de la ficha
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="tabla"></param>
        /// <returns></returns>
        private bool comprobarSiTiene(DataRowView Row, DataTable tabla)
        {
            return ComprobarSiTieneDato(Row.Row, tabla);
        }

        private bool ComprobarSiTieneDato(DataRow fila, DataTable tabla)
        {
            // A null or empty table means nothing is associated, so the row values are not even
            // read.
            if ((tabla?.Rows.Count ?? 0) == 0)
                return false;

            DateTime dfechaact = Convert.ToDateTime(fila[COLUMNA_DFECHAACT]);
            int linea = Convert.ToInt32(fila["linea"]);
            // Missing or DBNull code columns become -1. A case code takes priority over a client
            // code. When neither is positive, no row can match and the result is false.
            int inumexp = fila.Table.Columns.Contains("inumexp") && fila["inumexp"] != DBNull.Value ? Convert.ToInt32(fila["inumexp"]) : -1;
            int iyear = fila.Table.Columns.Contains("iyear") && fila["iyear"] != DBNull.Value ? Convert.ToInt32(fila["iyear"]) : -1;
            int icodcli = fila.Table.Columns.Contains("icodcli") && fila["icodcli"] != DBNull.Value ? Convert.ToInt32(fila["icodcli"]) : -1;
            for (int i = 0; i < tabla.Rows.Count; i++)
            {
                DataRow row = tabla.Rows[i];
                var tmplinea = row["linea"];

                if (inumexp > 0)
                {
                    // Rows with a null line are skipped. The casts require the line and date
                    // columns to be typed int and DateTime in the lookup table.
                    if (tmplinea != DBNull.Value && (int)tmplinea == linea
                        && (DateTime)row[COLUMNA_DFECHAACT] == dfechaact
                        && row.Field<int?>("inumexp") == inumexp
                        && row.Field<int?>("iyear") == iyear)
                        return true;
                }
                else if (icodcli > 0)
                {
                    if (tmplinea != DBNull.Value && (int)tmplinea == linea
                        && (DateTime)row[COLUMNA_DFECHAACT] == dfechaact
                        && row.Field<int?>("icodcli") == icodcli)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// carga la tabla con los mails.
        /// Si el historial no es de tipo Agenda, conserva el cache.
        /// </summary>
        private void CargarTablaMails()
        {
            // The merged table is built once and reused until Reiniciar sets it back to null.
            if (tablaMailsAgenda != null)
                return;

            tablaMailsAgenda = new DataTable();

            // Rows are grouped by the company database so that each service call stays within one
            // company. Every row needs a non-null empresaBD, because Field<int> throws on DBNull.
            var grupoEmpresas = _datosAgenda.AsEnumerable().GroupBy(r => r.Field<int>("empresaBD"));

            foreach (var grupoEmpr in grupoEmpresas)
            {
                // Rows without a year are client rows and are looked up by icodcli. Rows with a
                // year are case rows, keyed as "inumexp-iyear", for example 15 and 24 give
                // "15-24". Distinct avoids asking for the same ficha twice.
                int[] ids = grupoEmpr.Where(r => !r.Field<int?>("iyear").HasValue).Select(r => r.Field<int>("icodcli")).ToArray();

                ids = ids.Distinct().ToArray();

                string[] idsExpediente = grupoEmpr.Where(r => r.Field<int?>("iyear").HasValue).Select(r => string.Format("{0}-{1}", r.Field<int>("inumexp"), r.Field<int>("iyear"))).ToArray();

                idsExpediente = idsExpediente.Distinct().ToArray();

                DataTable dtCorreosaux1 = null, dtCorreosaux2 = null;

                if (ids.Length > 0)
                {
                    dtCorreosaux1 = ServicioHistorial.ObtenerIdsCorreosEInternos(instancia, grupoEmpr.Key, ids, true);
                    // Merging into an empty DataTable takes the schema from the first result.
                    // Client and case results of all companies end up in one table.
                    tablaMailsAgenda.Merge(dtCorreosaux1);
                }

                if (idsExpediente.Length > 0)
                {
                    dtCorreosaux2 = ServicioHistorial.ObtenerIdsCorreosEInternos(instancia, grupoEmpr.Key, idsExpediente, true);
                    tablaMailsAgenda.Merge(dtCorreosaux2);
                }
            }
        }

        /// <summary>
        /// carga la tabla con los adjuntos.
        /// Si el historial no es de tipo Agenda, conserva el cache.
        /// </summary>
        private void CargarTablaAdjuntos()
        {
            if (tablaAdjuntosAgenda != null)
                return;

            tablaAdjuntosAgenda = new DataTable();

            var grupoEmpresas = _datosAgenda.AsEnumerable().GroupBy(r => r.Field<int>("empresaBD"));

            foreach (var grupoEmpr in grupoEmpresas)
            {
                int[] ids = grupoEmpr.Where(r => !r.Field<int?>("iyear").HasValue).Select(r => r.Field<int>("icodcli")).ToArray();

                ids = ids.Distinct().ToArray();

                string[] idsExpediente = grupoEmpr.Where(r => r.Field<int?>("iyear").HasValue).Select(r => string.Format("{0}-{1}", r.Field<int>("inumexp"), r.Field<int>("iyear"))).ToArray();

                idsExpediente = idsExpediente.Distinct().ToArray();

                DataTable dtCorreosaux1 = null, dtCorreosaux2 = null;

                if (ids.Length > 0)
                {
                    // The last argument is the inverse of bVerDocSeparadaHistorial, so this query
                    // depends on whether documents are shown in their own column.
                    dtCorreosaux1 = ServicioHistorial.ObtenerIdsAdjuntosYDocumentos(instancia, grupoEmpr.Key, ids, !contexto.configuracion.bVerDocSeparadaHistorial);
                    tablaAdjuntosAgenda.Merge(dtCorreosaux1);
                }

                if (idsExpediente.Length > 0)
                {
                    dtCorreosaux2 = ServicioHistorial.ObtenerIdsAdjuntosYDocumentos(instancia, grupoEmpr.Key, idsExpediente, !contexto.configuracion.bVerDocSeparadaHistorial);
                    tablaAdjuntosAgenda.Merge(dtCorreosaux2);
                }
            }
        }

        /// <summary>
        /// carga la tabla con los documentos.
        /// Si el historial no es de tipo Agenda, conserva el cache.
        /// </summary>
        private void CargarTablaDocumentos()
        {
            if (tablaDocumentosAgenda != null)
                return;

            tablaDocumentosAgenda = new DataTable();

            var grupoEmpresas = _datosAgenda.AsEnumerable().GroupBy(r => r.Field<int>("empresaBD"));

            foreach (var grupoEmpr in grupoEmpresas)
            {
                int[] ids = grupoEmpr.Where(r => !r.Field<int?>("iyear").HasValue).Select(r => r.Field<int>("icodcli")).ToArray();

                ids = ids.Distinct().ToArray();

                string[] idsExpediente = grupoEmpr.Where(r => r.Field<int?>("iyear").HasValue).Select(r => string.Format("{0}-{1}", r.Field<int>("inumexp"), r.Field<int>("iyear"))).ToArray();

                idsExpediente = idsExpediente.Distinct().ToArray();

                DataTable dtCorreosaux1 = null, dtCorreosaux2 = null;

                if (ids.Length > 0)
                {
                    dtCorreosaux1 = ServicioHistorial.ObtenerIdsDocumentos(instancia, grupoEmpr.Key, ids);
                    tablaDocumentosAgenda.Merge(dtCorreosaux1);
                }

                if (idsExpediente.Length > 0)
                {
                    dtCorreosaux2 = ServicioHistorial.ObtenerIdsDocumentos(instancia, grupoEmpr.Key, idsExpediente);
                    tablaDocumentosAgenda.Merge(dtCorreosaux2);
                }
            }
        }

        /// <summary>
        /// Carga las ids de los documentos relacionados con cada fila de la grid.
        /// Si el historial no es de tipo Agenda, conserva el cache.
        /// </summary>
        /// <param name="nombreTabla"></param>
        private void cargarTabla(string nombreTabla)
        {
            string idTabla = ObtenerNombreTabla(nombreTabla);

            // Each table is fetched once per key. A null result is not stored, so the next call
            // queries again. An unknown table name fetches nothing.
            if (!tablas.ContainsKey(idTabla))
            {
                DataTable tabla = null;

                switch (nombreTabla)
                {
                    case TABLA_DOCUMENTOS:
                        if (EsCliente)
                            tabla = ServicioHistorial.obtenerIdsDocumentosCliente(instancia, numEmpresa, inumexp);
                        else
                            tabla = ServicioHistorial.obtenerIdsDocumentosExpediente(instancia, numEmpresa, inumexp, iyear);
                        break;
                    case TABLA_ADJUNTOS:
                        if (EsCliente)
                            tabla = ServicioHistorial.obtenerIdsAdjuntosCliente(instancia, numEmpresa, inumexp);
                        else
                            tabla = ServicioHistorial.obtenerIdsAdjuntosExpediente(instancia, numEmpresa, inumexp, iyear);
                        break;
                    case TABLA_LINKS:
                        if (EsCliente)
                            tabla = ServicioHistorial.obtenerIdsLinksCliente(instancia, numEmpresa, inumexp);
                        else
                            tabla = ServicioHistorial.obtenerIdsLinksExpediente(instancia, numEmpresa, inumexp, iyear);
                        break;
                    case TABLA_MAILS:
                        // An opportunity history looks its mails up by the opportunity's client
                        // code, not by the current ficha.
                        if (EsOportunidad)
                            tabla = ServicioHistorial.obtenerIdsCorreosCliente(instancia, numEmpresa, IcodcliOportunidad);
                        else
                            tabla = EsCliente ? FiltrarSiSoloMensajesInternos(ServicioHistorial.obtenerIdsCorreosCliente(instancia, numEmpresa, inumexp)) : FiltrarSiSoloMensajesInternos(ServicioHistorial.obtenerIdsCorreosExpediente(instancia, numEmpresa, inumexp, iyear));
                        break;
                    case TABLA_MENS_INTERNOS:
                        if (EsCliente)
                            tabla = ServicioHistorial.ObtenerIdsMensajesInternosCliente(instancia, numEmpresa, inumexp);
                        else
                            tabla = ServicioHistorial.ObtenerIdsMensajesInternosExpediente(instancia, numEmpresa, inumexp, iyear);
                        break;
                }

                if (tabla != null)
                    tablas[idTabla] = tabla;

            }
        }

        /// <summary>
        /// Comprueba si la fila actual tiene o no documentos o adjuntos asociados
        /// </summary>
        /// <param name="fila">La fila de la rejilla actual</param>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        private bool tieneAsociados(DataRowView fila, string nombreTabla)
        {
            bool tieneDato = false;
            // In agenda mode the shared ficha fields are loaded from the row being painted.
            // This makes the cache key and the queries refer to that row's ficha rather than
            // the selected one.
            if (esTipoAgenda)
                CargarInfoFila(fila.Row);
            int cod = !EsOportunidad ? inumexp : IcodcliOportunidad;
            auxObject o = getAuxObject(numEmpresa, cod, iyear, (int)fila["linea"], (DateTime)fila[COLUMNA_DFECHAACT]);
            // Activities registered with startToWatch skip the cache and are queried one by one.
            // The key uses the same code as at registration, so for an opportunity
            // IcodcliOportunidad must have been passed there too.
            bool _actualizar = _actuacionesSensiblesDeRefrescar.Count > 0 && _actuacionesSensiblesDeRefrescar.Contains(o);
            if (_actualizar)
            {
                // Only the mail and internal message columns are re-queried here. Any other table
                // falls through to the cached lookup below.
                if (nombreTabla == TABLA_MENS_INTERNOS || nombreTabla == TABLA_MAILS)
                {
                    tieneDato = nombreTabla == TABLA_MENS_INTERNOS ? getEnviadoInterno(fila, o) : getEnviado(fila, o);
                    if (esTipoAgenda && getCurrentGrid().SelectedRows.Count > 0)
                        CargarInfoFila((getCurrentGrid().SelectedRows[0].DataBoundItem as DataRowView).Row);
                    return tieneDato;
                }
            }

            if (esTipoAgenda)
            {
                // With documents shown separately, the document column is checked against its own
                // table. Otherwise documents are checked against the attachments table.
                if (nombreTabla == TABLA_DOCUMENTOS && configuracion.bVerDocSeparadaHistorial)
                {
                    if (tablaDocumentosAgenda == null)
                        CargarTablaDocumentos();
                    tieneDato = comprobarSiTiene(fila, tablaDocumentosAgenda);
                }
                if (nombreTabla == TABLA_ADJUNTOS || nombreTabla == TABLA_DOCUMENTOS && !configuracion.bVerDocSeparadaHistorial)
                {
                    if (tablaAdjuntosAgenda == null)
                        CargarTablaAdjuntos();
                    tieneDato = comprobarSiTiene(fila, tablaAdjuntosAgenda);
                }
                if (nombreTabla == TABLA_MAILS || nombreTabla == TABLA_MENS_INTERNOS)
                {
                    if (tablaMailsAgenda == null)
                        CargarTablaMails();
                    tieneDato = comprobarSiTiene(fila, tablaMailsAgenda);
                }

                // The selected row's data is loaded back, so the state left behind matches the
                // selection and not the last painted row.
                if (getCurrentGrid().SelectedRows.Count > 0)
                {
                    DataRowView row = getCurrentGrid().SelectedRows[0].DataBoundItem as DataRowView;
                    CargarInfoFila(row.Row);
                }
            }
            else
            {
                cargarTabla(nombreTabla);
                tieneDato = comprobarSiTiene(fila, tablas[ObtenerNombreTabla(nombreTabla)]);
            }
            return tieneDato;
        }

        /// <summary>
        /// Obtiene los documentos o adjuntos de la fila indicada
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        private DataRow[] obtenerAsociados(DataRowView fila, string nombreTabla)
        {
            DataRow[] asociadasFilaSeleccionada = null;
            // A null row gives null, which callers take as nothing to open or show.
            if (fila == null)
                return null;

            if (esTipoAgenda)
                CargarInfoFila(fila.Row);

            DateTime dfechaact = Convert.ToDateTime(fila[COLUMNA_DFECHAACT]);
            int linea = Convert.ToInt32(fila["linea"]);

            cargarTabla(nombreTabla);

            DataTable dtAsociadas = tablas[ObtenerNombreTabla(nombreTabla)];

            // In agenda mode the cached table can hold several fichas, so the filter also includes
            // the ficha. With no year the ficha is a client, and its code held in inumexp is
            // compared with icodcli.
            if (esTipoAgenda)
            {
                if (iyear > 0)
                    asociadasFilaSeleccionada = dtAsociadas.Select("dfechaact = '" + dfechaact.ToShortDateString() + "' AND linea = " + linea + " AND inumexp = " + inumexp + " AND iyear = " + iyear);
                else
                    asociadasFilaSeleccionada = dtAsociadas.Select("dfechaact = '" + dfechaact.ToShortDateString() + "' AND linea = " + linea + " AND icodcli = " + inumexp);
            }
            else
                asociadasFilaSeleccionada = dtAsociadas.Select("dfechaact = '" + dfechaact.ToShortDateString() + "' AND linea = " + linea);

            if (esTipoAgenda && getCurrentGrid().SelectedRows.Count > 0)
            {
                DataRowView row = getCurrentGrid().SelectedRows[0].DataBoundItem as DataRowView;
                CargarInfoFila(row.Row);
            }

            return asociadasFilaSeleccionada;
        }

        /// <summary>
        /// Obtener el nombre empleado para cada tabla
        /// </summary>
        /// <param name="nombreTabla"></param>
        /// <returns></returns>
        private string ObtenerNombreTabla(string nombreTabla)
        {
            string nombre = nombreTabla;
            if (esTipoAgenda)
                nombre = string.Format("{0}{1}{2}", nombreTabla, inumexp, iyear);
            return nombre;
        }

        /// <summary>
        /// Añade al datatable la columna tienecorreo, forzando a que vuelva a cargarse al inicializar.
        /// </summary>
        /// <param name="actuaciones"></param>
        public void AñadirColumnaTieneCorrreo(DataTable actuaciones)
        {
            if(actuaciones != null)
                if (!actuaciones.Columns.Contains("tienecorreo"))
                    actuaciones.Columns.Add(new DataColumn("tienecorreo", typeof(bool)){ DefaultValue = false });
            
            // The flag is reset even when the table is null, so the next
            // CargarValoresColumnaCorreo call computes the column again.
            tieneCorreoInicializado = false;
        }

        /// <summary>
        /// Comprueba si las filas tienen correo.
        /// AñadirColumnaTieneCorrreo, siempre debe llamarse antes que esta función.
        /// </summary>
        /// <param name="actuaciones"></param>
        public void CargarValoresColumnaCorreo(DataTable actuaciones)
        {
            // The column is filled only once per AñadirColumnaTieneCorrreo call. The table must
            // already have the "tienecorreo" column.
            if (tieneCorreoInicializado)
                return;

            if (!esTipoAgenda)
                cargarTabla(TABLA_MAILS);

            foreach (DataRow fila in actuaciones.Rows)
            {
                if (esTipoAgenda)
                {
                    // In agenda mode each row loads its own ficha first, so the mail table is
                    // fetched and keyed per ficha.
                    CargarInfoFila(fila);
                    cargarTabla(TABLA_MAILS);
                }

                fila["tienecorreo"] = ComprobarSiTieneDato(fila, tablas[ObtenerNombreTabla(TABLA_MAILS)]);
            }

            if (esTipoAgenda && getCurrentGrid().SelectedRows.Count > 0)
            {
                DataRowView row = getCurrentGrid().SelectedRows[0].DataBoundItem as DataRowView;
                CargarInfoFila(row.Row);
            }

            tieneCorreoInicializado = true;
        }


        /// <summary>
        /// Busca informacióndel correo edición y comprueba contra la fila seleccionada si
        /// existe la relación nuevamente.
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool getEnviado(DataRowView Row, auxObject o)
        {
            bool tieneDato = false;
            DataTable dt = null;

            if (!EsCliente && !EsOportunidad)
            {
                dt = FiltrarSiSoloMensajesInternos(ServicioHistorial.actuacionExpedienteTieneCorreos(instancia, numEmpresa, inumexp, iyear, o.dfechaact, o.linea, true));
                tieneDato = comprobarSiTiene(Row, dt);
            }
            else
            {
                dt = FiltrarSiSoloMensajesInternos(ServicioHistorial.actuacionClienteTieneCorreos(instancia, numEmpresa, o.inumexp, o.dfechaact, o.linea, true));
                tieneDato = comprobarSiTiene(Row, dt);
            }
            if (tieneDato)
            {
                string nombre = ObtenerNombreTabla(TABLA_MAILS);
                if (tablas.ContainsKey(nombre))
                {
                    var tdt = tablas[nombre];

                    if (tdt == null)
                        tablas[nombre] = dt;
                    else
                    {
                        // A positive check means dt holds at least one row. Only the first row is
                        // copied into the cached table, so later checks from the cache also see
                        // it. Nothing is copied when the cache key has not been loaded yet.
                        DataRow dr = dt.Rows[0];
                        tdt.Rows.Add(dr.ItemArray);
                    }
                }
                // Once the mail is found, the activity leaves the watch set, and the timer stops
                // when the set becomes empty.
                stopToWatch(o);
            }

            return tieneDato;
        }

        /// <summary>
        /// Comprueba si existe un mensaje interno enviado a la actuación que se pasa por argumento
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool getEnviadoInterno(DataRowView Row, auxObject o)
        {
            bool tieneDato = false;
            DataTable dt = null;

            if (!EsCliente)
            {
                dt = ServicioHistorial.actuacionExpedienteTieneMensajesInternos(instancia, numEmpresa, inumexp, iyear, o.dfechaact, o.linea, true);
                tieneDato = comprobarSiTiene(Row, dt);
            }
            else
            {
                dt = ServicioHistorial.actuacionClienteTieneMensajesInternos(instancia, numEmpresa, inumexp, o.dfechaact, o.linea, true);
                tieneDato = comprobarSiTiene(Row, dt);
            }

            if (tieneDato)
            {
                string nombre = ObtenerNombreTabla(TABLA_MENS_INTERNOS);

                if (tablas.ContainsKey(nombre))
                {
                    var tdt = tablas[nombre];

                    if (tdt == null)
                        tablas[nombre] = dt;
                    else
                    {
                        DataRow dr = dt.Rows[0];
                        tdt.Rows.Add(dr.ItemArray);
                    }
                }
                stopToWatch(o);
            }

            return tieneDato;
        }

        /// <summary>
        /// Punto de filtrado de la tabla de mails. De momento la devuelve sin cambios.
        /// </summary>
        /// <param name="mails"></param>
        /// <returns></returns>
        private DataTable FiltrarSiSoloMensajesInternos(DataTable mails)
        {
            // Every mail lookup passes through here, so a filter added later applies to all of
            // them.
            return mails;
        }

        public void startToWatch(int numEmpresa, int inumexp, int iyear, int linea, DateTime dfechaact)
        {
            auxObject o = getAuxObject(numEmpresa, inumexp, iyear, linea, dfechaact);
            startToWatch(o);
        }

        private void startToWatch(auxObject o)
        {
            if (o != null)
            {
                // Registering the same activity twice has no effect. The first registration
                // switches the refresh timer on.
                if (!_actuacionesSensiblesDeRefrescar.Contains(o))
                {
                    _actuacionesSensiblesDeRefrescar.Add(o);
                    getTimer().Enabled = true;
                }                
            }
        }


        private void stopToWatch(auxObject o)
        {
            if (_actuacionesSensiblesDeRefrescar.Contains(o))
            {
                _actuacionesSensiblesDeRefrescar.Remove(o);
                // The timer stays enabled only while activities remain to be watched.
                getTimer().Enabled = _actuacionesSensiblesDeRefrescar.Count > 0;
            }
        }

        private System.Timers.Timer timer;

        private System.Timers.Timer getTimer()
        {
            if (timer == null)
            {
                // The timer is created lazily with a 20000 ms (20 s) interval. It only runs while
                // at least one activity is being watched.
                timer = new System.Timers.Timer(20000);
                timer.SynchronizingObject = parentControl;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            }
            return timer;
        }

        private int getColumnIndex(string nombre)
        {
            // Returns -1 when the current grid has no column with that name.
            if (getCurrentGrid().Columns.Contains(nombre))
                return getCurrentGrid().Columns[nombre].Index;
            else
                return -1;
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int indexImgMail = getColumnIndex("ImgMail");

            // Nothing is repainted when the grid has no mail column or no activity is being
            // watched.
            if (indexImgMail == -1 || _actuacionesSensiblesDeRefrescar.Count == 0)
                return;

            bool existen = _actuacionesSensiblesDeRefrescar.Count > 0;
            if (!existen)
                return;

            // Repainting the mail column calls the cell callbacks again, which re-query the
            // watched activities through tieneAsociados.
            getCurrentGrid().InvalidateColumn(indexImgMail);
        }

        /// <summary>
        /// Ejecuta el doble click sobre la columna documentos, adjuntos o ico mail
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="columnName"></param>
        /// <param name="linea"></param>
        /// <param name="dfechaact"></param>
        public bool EjecutarCellDoubleClick(DataRowView fila, string columnName, int linea, DateTime dfechaact)
        {
            // Returns true when the column was handled here and false otherwise, so the caller can
            // run its own handling.
            switch (columnName)
            {
                case "ImgDoc":
                    AbrirDocumentos(linea, dfechaact, true);
                    return true;

                case "ImgAdj":
                    AbrirAdjuntos(linea, dfechaact, true);
                    return true;

                case "ImgMail":
                    DataRow[] asociadasCorreo = obtenerAsociados(fila, TABLA_MAILS);

                    if (asociadasCorreo == null)
                        return true;

                    // A single mail opens directly. With none or several, the selection form opens
                    // with the full list for the activity.
                    if (asociadasCorreo.Length == 1)
                        EnviarDatos.AbrirCorreo(operador, numEmpresa, (int)asociadasCorreo[0]["id"], (int)asociadasCorreo[0]["tipo"]);
                    else
                    {
                        DataTable dt;

                        if (EsOportunidad)
                            dt = ServicioHistorial.obtenerCorreosActuacionCliente(instancia, numEmpresa, ((IOpor)oportunidad)?.icodcli ?? -1, dfechaact, linea);
                        else
                            if (EsCliente)
                            dt = ServicioHistorial.obtenerCorreosActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
                        else
                            dt = ServicioHistorial.obtenerCorreosActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);


                        frmSeleccionarCorreo fsc = new frmSeleccionarCorreo(operador, numEmpresa, dt, false);
                        fsc.ShowDialog();
                    }
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Empty values add nothing. Each new entry goes on its own line as "TITLE: value", for
        /// example "DE: x". When fEsFecha is set the value must be a DateTime, shown as dd/MM/yyyy.
        /// </summary>
        private string ComponeToolTip(string szToolTip, string szTitulo, object objValor, bool fEsFecha = false)
        {
            string szValorToolTip;

            if (fEsFecha)
            {
                szValorToolTip = ((DateTime)objValor).ToString("dd/MM/yyyy");
            }
            else
            {
                szValorToolTip = objValor.ToString();
            }

            if (!string.IsNullOrEmpty(szValorToolTip))
            {
                if (!string.IsNullOrEmpty(szToolTip))
                {
                    szToolTip += "\n";
                }

                szToolTip += szTitulo + ": " + szValorToolTip;
            }

            return szToolTip;
        }

        public string ObtenerTooltip(DataRowView fila, DataGridViewRow dgvrFila)
        {
            string szToolTip = "";
            string tooltipErrores = "";
            DataRow[] asociadasCorreo = obtenerAsociados(fila, TABLA_MAILS);
            // A tooltip is built only when the activity has exactly one mail. Otherwise the result
            // is an empty string.
            if (asociadasCorreo != null && asociadasCorreo.Length == 1)
            {
                mail m = null;
                int tipo = (int)asociadasCorreo[0]["tipo"];

                // Type 0 is looked up through ServicioCorreo, and any other type through
                // ServicioEmailer.
                if (tipo == 0)
                    m = ServicioCorreo.buscarMensaje(instancia, (int)asociadasCorreo[0]["id"]);
                else
                    m = ServicioEmailer.buscarMensajeEmailer(instancia, (int)asociadasCorreo[0]["id"]);

                if (m != null)
                {
                    try
                    {
                        // Rows with a Tag get no mail details.
                        if (dgvrFila.Tag == null)
                        {
                            szToolTip = ComponeToolTip(szToolTip, "FECHA ACTUACIÓN", dgvrFila.Cells[COLUMNA_DFECHAACT].Value, true);
                            szToolTip = ComponeToolTip(szToolTip, "ACTUACIÓN", dgvrFila.Cells["sactuacion"].Value);
                            szToolTip = ComponeToolTip(szToolTip, "DE", m.remitente);
                            szToolTip = ComponeToolTip(szToolTip, "PARA", m.destinatario);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures reading cells are not thrown. They are appended under a notice
                        // line so the tooltip still shows what was gathered.
                        tooltipErrores = tooltipErrores + "\n" + ex.Message;
                    }
                    if (!string.IsNullOrEmpty(tooltipErrores))
                    {
                        if (!string.IsNullOrEmpty(szToolTip))
                        {
                            szToolTip += "\n";
                        }

                        szToolTip += "No se ha podido obtener toda la información:" + tooltipErrores;
                    }
                }
            }
            return szToolTip;
        }

        public void noDisponibleSeleccionMultiple()
        {
            MessageBox.Show("Esta opción no está disponible con selección múltiple. Selecciona una única actuación", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void AbrirDocumentos(int linea, DateTime dfechaact, bool fAbrirAdjuntoSiSoloUno)
        {
            // Documents of an opportunity open with the case type, because only EsCliente is
            // checked here.
            AbrirAdjuntos(linea, dfechaact, EsCliente ? frmSeleccionarAdjunto.Tipo.DocActuacionCliente : frmSeleccionarAdjunto.Tipo.DocActuacionExpediente, fAbrirAdjuntoSiSoloUno);
        }

        public void AbrirAdjuntos(int linea, DateTime dfechaact, bool fAbrirAdjuntoSiSoloUno)
        {
            // Opportunities open as client attachments. The setting chooses between separate and
            // unified attachment lists.
            if (configuracion.bVerDocSeparadaHistorial)
                AbrirAdjuntos(linea, dfechaact, EsCliente || EsOportunidad ? frmSeleccionarAdjunto.Tipo.AdjActuacionCliente : frmSeleccionarAdjunto.Tipo.AdjActuacionExpediente, fAbrirAdjuntoSiSoloUno);
            else
                AbrirAdjuntos(linea, dfechaact, EsCliente || EsOportunidad ? frmSeleccionarAdjunto.Tipo.AdjUnificadaActuacionCliente : frmSeleccionarAdjunto.Tipo.AdjUnificadaActuacionExpediente, fAbrirAdjuntoSiSoloUno);
        }

        public void AbrirAdjuntos(int linea, DateTime dfechaact, frmSeleccionarAdjunto.Tipo tipo, bool fAbrirAdjuntoSiSoloUno)
        {
            // Opening requires exactly one selected row. No selection returns silently, and
            // several selected rows show a notice.
            if (getCurrentGrid().SelectedRows.Count == 0)
                return;

            if (getCurrentGrid().SelectedRows.Count > 1)
            {
                noDisponibleSeleccionMultiple();
                return;
            }

            if (EsOportunidad)
            {
                // For an opportunity the opportunity's client code goes first and inumexp is
                // passed further on. The list is reloaded after the dialog closes.
                frmSeleccionarAdjunto f = new frmSeleccionarAdjunto(contexto, tipo, ((IOpor)oportunidad).icodcli, iyear, dfechaact, linea, -1, -1, -1, -1, null, inumexp, fAbrirAdjuntoSiSoloUno);
                f.ShowDialog(parentControl);
                RecargarActuaciones();
                return;
            }

            LorreVik form;

            if (tipo == frmSeleccionarAdjunto.Tipo.DocUnificadaActuacionCliente)
            {
                Comun.DocManager.frmMostrarAdjuntos frm = new Comun.DocManager.frmMostrarAdjuntos(true);
                frm.CargarDatosActuacionCliente(contexto, inumexp, dfechaact, linea);
                form = frm;
            }
            else if (tipo == frmSeleccionarAdjunto.Tipo.DocUnificadaActuacionExpediente)
            {
                Comun.DocManager.frmMostrarAdjuntos frm = new Comun.DocManager.frmMostrarAdjuntos(true);
                frm.CargarDatosActuacionExpediente(contexto, inumexp, iyear, dfechaact, linea);
                form = frm;
            }
            else
            {
                form = new frmSeleccionarAdjunto(contexto, tipo, inumexp, iyear, dfechaact, linea, -1, -1, -1, -1, null, -1, fAbrirAdjuntoSiSoloUno);
            }

            // The dialog is modal. The activities are reloaded afterwards so the markers reflect
            // any changes made in it.
            form.ShowDialog(parentControl);
            RecargarActuaciones();
        }

        /// <summary>
        /// Cambia la ficha que va a analizar
        /// </summary>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="EsCliente"></param>
        public void CambiarFicha(int inumexp, int iyear, bool EsCliente)
        {
            // Outside agenda mode tables are keyed by name alone, so those of the previous ficha
            // are dropped. In agenda mode the keys carry the ficha and the cache stays.
            if (!esTipoAgenda) Reiniciar();
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.EsCliente = EsCliente;
        }

        #region Columns

        /// <summary>
        /// Crea la columna de los adjuntos
        /// </summary>
        /// <returns></returns>
        public ColumnaGridImagen CrearColumnaAdjuntos()
        {
            return new ColumnaGridImagen("Adj.", "ImgAdj", 35, true, ((fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
            {
                // When documents are not shown separately, documents also light up the attachments
                // column.
                if (tieneAsociados(fila, TABLA_ADJUNTOS) || (!configuracion.bVerDocSeparadaHistorial && tieneAsociados(fila, TABLA_DOCUMENTOS)))
                {
                    // devolverValorGrid selects between an image for the grid and "Si"/"No" text.
                    // The selected row uses a different icon.
                    return devolverValorGrid ? (filaSeleccionada ? Comun.Properties.Resources.adjuntos_verde : Comun.Adjuntos.AdjuntosAuxiliar.GetIcoAdjuntos()) : "Si";
                }
                return devolverValorGrid ? null : "No";
            }));
        }

        /// <summary>
        /// Crea la columna de los documentos
        /// </summary>
        /// <returns></returns>
        public ColumnaGridImagen CrearColumnaDocumentos()
        {
            return new ColumnaGridImagen("Doc.", "ImgDoc", 38, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
            {
                if (tieneAsociados(fila, TABLA_DOCUMENTOS))
                    return devolverValorGrid ? Comun.Properties.Resources.word : "Si";
                return devolverValorGrid ? null : "No";
            });
        }

        /// <summary>
        /// Crea la columna de los links
        /// </summary>
        /// <returns></returns>
        public ColumnaGridImagen CrearColumnaLinks()
        {
            return new ColumnaGridImagen("Links", "ImgLinks", 40, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
            {
                if (tieneAsociados(fila, TABLA_LINKS))
                    return devolverValorGrid ? Comun.Properties.Resources.links : "Si";
                return devolverValorGrid ? null : "No";
            });
        }

        /// <summary>
        /// Crea la columna de los url de los mails
        /// </summary>
        /// <returns></returns>
        public ColumnaGridImagen ObtenerColumnaImgMail()
        {
            ColumnaGridImagen cg = new ColumnaGridImagen("Mail", "ImgMail", 35, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
            {
                // Both tables are checked on every paint. An e-mail takes precedence over an
                // internal message when choosing the icon.
                bool mailInterno = tieneAsociados(fila, TABLA_MENS_INTERNOS);
                bool mailEmail = tieneAsociados(fila, TABLA_MAILS);
                if (mailInterno && !mailEmail)
                    return devolverValorGrid ? (filaSeleccionada ? Comun.Properties.Resources.correo_interno : Comun.Properties.Resources.correo_interno_ama) : "Si";
                else if (mailEmail)
                    return devolverValorGrid ? (filaSeleccionada ? Comun.Properties.Resources.correo_verde : Comun.Properties.Resources.correo) : "Si";
                else
                    return devolverValorGrid ? null : "No";
            });
            return cg;
        }
        #endregion

        /// <summary>
        /// Identifies an activity on the watch list by company, code, year, line and date.
        /// </summary>
        private class auxObject
        {
            public int numEmpresa { get; set; }
            public int inumexp { get; set; }
            public int iyear { get; set; }
            public int linea { get; set; }
            public DateTime dfechaact { get; set; }

            /// <summary>
            /// Equality is by value over company, code, year, line and date. A key built again from
            /// a grid row therefore matches the one registered by startToWatch.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as auxObject;
                if (item == null)
                {
                    return false;
                }
                return this.inumexp == item.inumexp && this.iyear == item.iyear && this.numEmpresa == item.numEmpresa && this.linea == item.linea && this.dfechaact == item.dfechaact;
            }

            public override int GetHashCode()
            {
                // The hash is the sum of the same five fields that Equals compares, so equal
                // objects always hash alike. The watch set depends on this to find an activity
                // again from a freshly built key.
                return inumexp.GetHashCode() + iyear.GetHashCode() + linea.GetHashCode() + numEmpresa.GetHashCode() + dfechaact.GetHashCode();
            }
        }
    }
}
