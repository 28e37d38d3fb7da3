using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.Articulos;
using Controles;
using Modelo;
using Modelo.Contexto;
using Comun.Auxiliar;
using Comun.Historial;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOperador;
using System;
using System.Windows.Forms;
using Comun.DocManager;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Entry points that open client, case, article and document screens through GestionVentanas.
    /// </summary>
    public class AbrirFichasNet
    {
        /// <summary>
        /// Abre una ficha de cliente en modo edición, cargando sus datos desde base de datos
        /// </summary>
        /// <param name="contexto">Contexto de usuario / empresa</param>
        /// <param name="icodcli">Código del cliente a abrir</param>
        /// <param name="dfechaact">Parámetro opcional para abrir el cliente en modo Edición Múltiple en el último elemento visitado</param>
        /// <param name="linea">Parámetro opcional para abrir el cliente en modo Edición Múltiple en el último elemento visitado</param>
        /// <param name="ClienteGuardado">Parámetro opcional que contiene el Handler de un método que será despachado cuando la ficha se haya guardado</param>
        public static void abrirFichaCliente(ContextoUsu contexto, int icodcli, DateTime? dfechaact = null, int? linea = null, frmEditarCliente.ClienteGuardadoHandler ClienteGuardado = null)
        {
            frmEditarCliente frm = frmEditarCliente.CrearFormularioEditarCliente(contexto, icodcli);
            // When the factory returns null, nothing is opened and no message is shown here.
            if (frm != null)
            {
                if (ClienteGuardado != null)
                    frm.ClienteGuardado += ClienteGuardado;
                // Both dfechaact and linea are needed. If either is null, neither is set on the
                // form.
                if (dfechaact != null && linea != null)
                {
                    frm.FechaSeg = dfechaact;
                    frm.LineaSeg = linea;
                }
                // The handler is attached before the window opens, so a save made in it reaches
                // ClienteGuardado.
                GestionVentanas.AbrirVentanaUnica(frm);
            }
        }



        /// <summary>
        /// Abre una ficha de alta de cliente
        /// </summary>
        /// <param name="contexto">Contexto de usuario / empresa</param>
        /// <param name="tipoClienteNuevo">Permite inicializar el tipo de los clientes que se de alta con este método</param>
        /// <param name="icodcli">Id del cliente que se ha creado (para ser utilizado en el proceso de operaciones relacionadas)</param>
        /// <returns></returns>
        public static DialogResult crearNuevaFichaCliente(ContextoUsu contexto, 
            ServicioClientes.tipoCliente tipoClienteNuevo, out int icodcli, int? icodcliOrigen =default(int?))
        {
            DialogResult dr = DialogResult.None;
            frmEditarCliente frm = frmEditarCliente.CrearFormularioAltaCliente(contexto, tipoClienteNuevo);
            // An out parameter must be assigned on every path. It stays -1 if the form is not
            // created or the dialog is not confirmed with OK.
            icodcli = -1;
            if (frm != null)
            {
                // Data, emails and clibancos are copied from the source client into the new form
                // before it is shown.
                if (icodcliOrigen != null)
                {
                    frm.ImportarDatosDesdeFicha(icodcliOrigen.Value);
                    frm.CrearEmailsDesdeFicha(icodcliOrigen.Value);
                    frm.CrearClibancosDesdeFicha(icodcliOrigen.Value);
                }
                // The returned result decides below whether the new id is handed back.
                dr = GestionVentanas.AbrirVentanaUnica(frm, true);
                if (dr == DialogResult.OK)
                    icodcli = frm.icodcli;
                else
                    servicioCarpetasDoc.EliminarCarpetasDoc(contexto.instancia, contexto.numEmpresa, frm.icodcli, 0);
            }
            return dr;
        }

        /// <summary>
        /// Same as the overload above with icodcliOrigen null, so nothing is copied from another
        /// client.
        /// </summary>
        public static DialogResult crearNuevaFichaCliente(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, out int icodcli)
        {
            return crearNuevaFichaCliente(contexto, tipoCliente, out icodcli, default(int?));
        }

        /// <summary>
        /// Abre una ficha de expediente en modo edición, cargando sus datos desde base de datos
        /// </summary>
        /// <param name="contexto">Contexto de usuario / empresa</param>
        /// <param name="inumexp">Número del expediente a abrir</param>
        /// <param name="iyear">Año del expediente a abrir</param>
        /// <param name="dfechaact">Parámetro opcional para abrir el expediente en modo Edición Múltiple en el último elemento visitado</param>
        /// <param name="linea">Parámetro opcional para abrir el expediente en modo Edición Múltiple en el último elemento visitado</param>
        /// <param name="ExpedienteGuardado">Parámetro opcional que contiene el Handler de un método que será despachado cuando la ficha se haya guardado</param>
        /// <param name="CerrarFichasAnteriores">Si es true, se cerrarán las ventanas de histórico de actuaciones y edición de actuaciones antes de abrir un nuevo expediente.</param>
        public static void abrirFichaExpediente(ContextoUsu contexto, int inumexp, int iyear, DateTime? dfechaact = null, int? linea = null,
            Expedientes.frmEditarExpediente.ExpedienteGuardadoHandler ExpedienteGuardado = null, bool CerrarFichasAnteriores = false)
        {
            // Closing happens before the new case form is created, so a freshly opened form is not
            // among those closed.
            if (CerrarFichasAnteriores)
                GestionVentanas.CerrarVentanas(typeof(frmListaActuaciones), typeof(Expedientes.frmEditarExpediente));
            Expedientes.frmEditarExpediente frm = Expedientes.frmEditarExpediente.CrearFormularioEditarExpediente(contexto, inumexp, iyear);
            if (frm != null)
            {
                if (ExpedienteGuardado != null)
                    frm.ExpedienteGuardado += ExpedienteGuardado;
                // Both dfechaact and linea are needed. If either is null, neither is set on the
                // form.
                if (dfechaact != null && linea != null)
                {
                    frm.FechaSeg = dfechaact;
                    frm.LineaSeg = linea;
                }
                GestionVentanas.AbrirVentanaUnica(frm);
            }
        }

        /// <summary>
        /// Abre una ficha de nuevo artículo
        /// </summary>
        /// <param name="contextoUsu">Contexto de usuario / empresa</param>
        /// <param name="idarticulo">Id del artículo que se ha creado (para ser utilizado en el proceso de búsqueda)</param>
        /// <param name="codigoBarras">En caso de que no se haya producido busqueda de artículos con este código, podremos rellenar en el nuevo el campo código de barras</param>
        /// <returns></returns>
        public static DialogResult CrearNuevoArticulo(ContextoUsu contextoUsu, out int idarticulo, string codigoBarras = null)
        {
            DialogResult dr = DialogResult.None;
            // Stays -1 unless the form is created and the dialog returns OK.
            idarticulo = -1;
            frmEditarArticulo frm = frmEditarArticulo.CrearFormularioAltaArticulo(contextoUsu);
            if (frm != null)
            {
                // Assigned even when codigoBarras is null.
                frm.CodigoBarrasAlta = codigoBarras;
                dr = GestionVentanas.AbrirVentanaUnica(frm, true);
                if (dr == DialogResult.OK)
                    idarticulo = frm.IdArticulo;
            }
            return dr;
        }

        /// <summary>
        /// Abrir control de Documentos (si el operador tiene permisos para ello)
        /// </summary>
        /// <param name="contexto">Contexto de usuario / empresa</param>
        public static void AbrirControlDocumentos(ContextoUsu contexto, bool esDocSign = false)
        {
            // Passes -1 for icodcli, inumexp and iyear, with origin Ninguno.
            AbrirControlDocumentos(contexto, -1, -1, -1, OrigenBuscadorDocManager.Ninguno,esDocSign:esDocSign);
        }

        /// <summary>
        /// Abrir control de Documentos (si el operador tiene permisos para ello)
        /// </summary>
        /// <param name="contexto">Contexto de usuario / empresa</param>
        /// <param name="icodcli">Id del cliente que entra en la ficha</param>
        /// <param name="inumexp">Número del expediente que entra en la ficha</param>
        /// <param name="iyear">Año del expediente que entra en la ficha</param>
        /// <param name="origen">Origen de la apertura del documanager (Cliente, Expediente, ActuacionCliente, ActuacionExpediente, FacturaRecibida)</param>
        public static void AbrirControlDocumentos(ContextoUsu contexto, int icodcli, int inumexp, int iyear, OrigenBuscadorDocManager origen = OrigenBuscadorDocManager.Ninguno, IActuacion actuacionOrigen = null, bool copiarADocMN = false, bool esDocSign = false)
        {
            // The permission check comes first. Without DocManagerAbrir the user sees a message
            // and no form is created.
            if (!contexto.operador.PermisoAccionActivado(OperadorPermisoAccion.PermisoAccion.DocManagerAbrir))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }

            frmBuscadorDocumentos frmFicha = frmBuscadorDocumentos.CrearFormulario(contexto.numEmpresa, icodcli, inumexp, iyear, origen, actuacionOrigen, copiarADocMN, esDocSign);
            if (frmFicha != null)
                GestionVentanas.AbrirVentanaUnica(frmFicha);
        }

        /// <summary>
        /// Values take 0 to 5 in declaration order, so reordering them changes their numeric
        /// values.
        /// </summary>
        public enum OrigenBuscadorDocManager
        {
            Ninguno,
            Cliente,
            Expediente,
            ActuacionCliente,
            ActuacionExpediente,
            FacturaRecibida,
            DocManager,
            SelecDocumentos
        }
    }
}
