/*
 * Lists the juzgados of one expediente; CargarDatos loads them once the context and keys have been
 * stored. Each change (add, remove, mark principal) is written through the service at once. It is
 * followed by a reload, the CambioPrincipal event where the principal is involved, and a notice to
 * the shared notifier. As IActuNotificable, the panel also reloads when a "juzgados" update
 * arrives, but only after CargarDatos has run.
 */
using Comun.Auxiliar;
using Comun.Properties;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Juzgados del expediente (tabla expjuzga): alta desde la selección de juzgados, baja,
    /// edición del juzgado y marca del principal.
    /// </summary>
    public class pnlPestañaJuzgados : MNElementList, IActuNotificable
    {
        /// <summary>
        /// Update type that is both sent and accepted; notices of any other type are ignored.
        /// </summary>
        private const string TIPO_ACTUALIZACION = "juzgados";

        /// <summary>
        /// Set at the end of CargarDatos; until then update notices do not reload the grid.
        /// </summary>
        private bool fInitialized = false;
        private int inumexp;
        private int iyear;
        private ActuNotificador notificador;

        /// <summary>
        /// Raised with the line made principal, or with the deleted line after a removal.
        /// </summary>
        public delegate void CambioPrincipalHandler(object sender, int linea);
        public event CambioPrincipalHandler CambioPrincipal;

        /// <summary>
        /// Tipo de procedimiento que tiene ahora el expediente en pantalla.
        /// </summary>
        [Browsable(false)]
        public int TipoProcediActual { get; set; } = -1;

        public pnlPestañaJuzgados()
        {
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonPrincipal = true;
            // Rows are keyed by linea, the value that EliminarElemento and Principal read from the
            // selection.
            PK_UNO = "linea";
        }

        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _configuracion = contexto.configuracion;
            _operador = contexto.operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // The flag is set last, so notices that arrive during this setup are ignored.
            CrearRejilla();
            CargarTabla(true);
            DeshabilitarEdicion();
            fInitialized = true;
        }

        public void refrescarTabla()
        {
            CargarTabla(true);
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Only a principal value of true shows an icon.
            columnas.Add(new ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, Image> { { true, Resources.importante } }, null));
            columnas.Add(new ColumnaGridTexto("Juzgado", "juzgado", 250));
            columnas.Add(new ColumnaGridTexto("Población", "poblacionjuz", 110));
            columnas.Add(new ColumnaGridTexto("Teléfono", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Nº Asunto", "numasunto", 100));
            columnas.Add(new ColumnaGridTexto("NIG", "NIG", 100));
            columnas.Add(new ColumnaGridTexto("Procedimiento", "procedimiento", 120));
            columnas.Add(new ColumnaGridTexto("Estado1", "estado1", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado2", "estado2", 75, false));
            columnas.Add(new ColumnaGridTexto("", "codjuzga", 30, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 30, false));
            CrearRejilla(columnas, "Comun\\EditarExpediente\\gridJuzgados", "juzgado");
        }

        protected override DataTable CargarDatos()
        {
            return ServicioJuzgados.obtenerJuzgadosExpediente(_instancia, _numEmpresa, inumexp, iyear, true);
        }

        private int getCodjuzgaSeleccionado()
        {
            // Falls back to -1, which the callers treat as nothing selected.
            return getElementoGrid<int>("codjuzga", -1);
        }

        private int getLineaSeleccionada()
        {
            return getElementoGrid<int>("linea", -1);
        }

        protected override void Altas()
        {
            using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, TipoFichero.Juzgados))
            {
                seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridJuzgados");
                if (seleccion.ShowDialog() != DialogResult.OK) return;

                // Recorded before inserting, so that when the list was empty the first juzgado
                // added becomes principal.
                bool eraVacia = tabla == null || tabla.Rows.Count == 0;
                foreach (int codjuzga in seleccion.listaSeleccionados)
                    ServicioJuzgados.anhadirJuzgadoAExpediente(_instancia, _numEmpresa, inumexp, iyear, codjuzga, true);
                CargarTabla(true);

                // If the list was empty before, the first row of the reloaded table is made
                // principal; HacerPrincipal then reloads and notifies once more.
                if (eraVacia && seleccion.listaSeleccionados.Count > 0 && tabla.Rows.Count > 0)
                    HacerPrincipal(Convert.ToInt32(tabla.Rows[0]["linea"]));
                notificarAvisoActualizacion();
            }
        }

        protected override void EliminarElemento()
        {
            int linea = getLineaSeleccionada();
            int codjuzga = getCodjuzgaSeleccionado();
            // Only linea is checked; codjuzga is passed on as read, even if it is -1.
            if (linea == -1) return;

            // The configuration's bIntervinientesPorFase flag is passed on to the delete.
            ServicioJuzgados.borrarJuzgadoDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codjuzga, _configuracion.bIntervinientesPorFase);
            CargarTabla(true);
            CambioPrincipal?.Invoke(this, linea);
            notificarAvisoActualizacion();
        }

        protected override void ModificarElemento()
        {
            int codjuzga = getCodjuzgaSeleccionado();
            if (codjuzga == -1) return;
            // Edits the juzgado record itself, not its link to the expediente; the grid reloads
            // only on OK, so changed data shows.
            using (Juridico.frmEditarJuridico frm = new Juridico.frmEditarJuridico(bco, TipoFichero.Juzgados, codjuzga))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void Principal()
        {
            int linea = getLineaSeleccionada();
            if (linea == -1) return;
            HacerPrincipal(linea);
        }

        /// <summary>
        /// Shared by the Principal button and by Altas: it writes the change, reloads, and then
        /// raises the event and notifies.
        /// </summary>
        private void HacerPrincipal(int linea)
        {
            ServicioJuzgados.hacerJuzgadoPrincipal(_instancia, _numEmpresa, inumexp, iyear, linea);
            CargarTabla(true);
            CambioPrincipal?.Invoke(this, linea);
            notificarAvisoActualizacion();
        }

        #region Comunicacion hacia y desde formularios en general

        public bool Initialized()
        {
            return fInitialized;
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Reloads only for the matching type and only after initialization.
            if (tipoActualizacion == TIPO_ACTUALIZACION && fInitialized)
                CargarTabla(true);
        }

        public void notificarAvisoActualizacion()
        {
            // Without a notifier set, changes are not passed on to other panels.
            if (notificador != null) notificador.notificarAvisoActualizacion(this, TIPO_ACTUALIZACION);
        }

        #endregion
    }
}
