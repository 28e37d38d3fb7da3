/*
 * Shows the documents of one entity in a window that holds a single pnlPestañaDocumentacion
 * filling its client area. modoEditar only sets the panel's HabilitarEdicion, and the filters are
 * shown in BotonFiltrar mode. Each CargarDatos method forwards its arguments unchanged to the
 * panel method with the same name, so the caller builds the form and then calls the loader that
 * matches the entity: client, case, action, previa, invoice, payment, account or opportunity. The
 * client and case loaders add a trailing true argument. Opportunities go through the panel's
 * generic CargarDatos, keyed by TipoAdjunto.Oportunidades.
 */
using System;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Expedientes.Pestañas;
using Modelo.Contexto;

namespace Comun.DocManager
{
    /// <summary>
    /// Visor de los adjuntos de una ficha, expediente, actuación, factura, cobro... en una ventana:
    /// la pestaña de documentación sola. Con modoEditar false los adjuntos sólo se consultan.
    /// </summary>
    public class frmMostrarAdjuntos : Controles.IxraLix.LorreVik
    {
        private pnlPestañaDocumentacion pnlDocumentacion;

        public frmMostrarAdjuntos(bool modoEditar)
        {
            pnlDocumentacion = new pnlPestañaDocumentacion();
            // SuspendLayout and ResumeLayout(false) batch the setup, so layout does not run after
            // every property change.
            SuspendLayout();
            pnlDocumentacion.Dock = DockStyle.Fill;
            pnlDocumentacion.Name = "pnlDocumentacion";
            pnlDocumentacion.MostrarFiltros = pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            pnlDocumentacion.HabilitarEdicion = modoEditar;
            // Padre gives the panel a reference to this form.
            pnlDocumentacion.Padre = this;
            Controls.Add(pnlDocumentacion);
            Name = "frmMostrarAdjuntos";
            Text = "Adjuntos";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(900, 500);
            ResumeLayout(false);
        }

        public void CargarDatosCliente(ContextoUsu contexto, int icodcli)
        {
            // Passes true as the last argument, as the case loader does.
            pnlDocumentacion.CargarDatosCliente(contexto, icodcli, true);
        }

        public void CargarDatosExpediente(ContextoUsu contexto, int inumexp, int iyear)
        {
            pnlDocumentacion.CargarDatosExpediente(contexto, inumexp, iyear, true);
        }

        public void CargarDatosActuacionCliente(ContextoUsu contexto, int icodcli, DateTime dfechaact, int linea)
        {
            pnlDocumentacion.CargarDatosActuacionCliente(contexto, icodcli, dfechaact, linea);
        }

        public void CargarDatosActuacionExpediente(ContextoUsu contexto, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            pnlDocumentacion.CargarDatosActuacionExpediente(contexto, inumexp, iyear, dfechaact, linea);
        }

        /// <summary>
        /// inumexp and iyear are optional and forwarded as null when omitted, here and in the
        /// payment and account loaders.
        /// </summary>
        public void CargarDatosPrevias(ContextoUsu contexto, int icod, int linea, DateTime fecha, Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoPrevia, int? inumexp = null, int? iyear = null)
        {
            pnlDocumentacion.CargarDatosPrevias(contexto, icod, linea, fecha, tipoPrevia, inumexp, iyear);
        }

        public void CargarDatosFacturas(ContextoUsu contexto, int icod, int inumexp, int iyear, int numfact, string serie, int subusu, int yearfact, int tipoprof)
        {
            pnlDocumentacion.CargarDatosFacturas(contexto, icod, inumexp, iyear, numfact, serie, subusu, yearfact, tipoprof);
        }

        public void CargarDatosCobros(ContextoUsu contexto, int icod, int idprev, int? inumexp = null, int? iyear = null)
        {
            pnlDocumentacion.CargarDatosCobros(contexto, icod, idprev, inumexp, iyear);
        }

        public void CargarDatosCuentas(ContextoUsu contexto, int icod, int linea, DateTime fecha, int? inumexp = null, int? iyear = null)
        {
            pnlDocumentacion.CargarDatosCuentas(contexto, icod, linea, fecha, inumexp, iyear);
        }

        public void CargarDatosOportunidades(ContextoUsu contexto, int icodopor, int icodcli)
        {
            // icodopor is the id given to the generic loader, together with
            // TipoAdjunto.Oportunidades.
            pnlDocumentacion.CargarDatos(contexto, icodopor, AdjuntosAuxiliar.TipoAdjunto.Oportunidades);
        }
    }
}
