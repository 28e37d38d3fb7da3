/*
 * Edits one contact record in a form whose bottom area holds tabs for notes, other data,
 * attachments, related files, relations and addresses. The constructor wraps the given contact, or
 * a new one, and then either loads its values into the fields or saves it straight away through
 * guardarContacto(false), so a new contact has a stored code before the tabs use it. Aceptar
 * copies the fields back and updates or creates the record. Cancel on a new contact deletes that
 * early record unless attachments now hang from it. Tab grids load on each page change, and the
 * mail and mobile fields are changed only through dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Auxiliar.Correo;
using Modelo.Servicios.ServicioCorreo;
using DevExpress.XtraRichEdit.Model;
using Comun.Expedientes;
using Modelo.Contexto;
using Comun.Expedientes.Pestañas;
using Comun.Adjuntos;
using Modelo.Servicios.ServicioFicheros;
using Comun.Documentacion;
using Modelo.Entidades;
using Modelo.Auxiliar;

namespace Comun.Contactos
{
    public partial class frmEditarContacto : Controles.IxraLix.MNMainForm
    {
        #region Enums
        /// <summary>
        /// Values match the Tag strings set on the tab pages ("0" to "5"); PestañaSeleccionada
        /// converts the Tag to this enum, so a new page needs a Tag that matches a value here.
        /// </summary>
        private enum pestañas
        {
            Ninguna = -1,
            Notas = 0,
            OtrosDatos = 1,
            Documentación = 2,
            Expedientes = 3,
            RelacionCon = 4,
            Direcciones = 5,

        }
        #endregion Enums

        #region Atributos
        private Modelo.Contexto.ContextoUsu contexto;
        private Modelo.Entidades.contacto _objContacto;
        private System.Data.DataTable _poblaciones = null;
        private DataTable paises;
        private DataTable provincias;
        private bool filtroCodPostalActivo = false;
        /// <summary>
        /// Set once in the constructor and true only when an existing contact with a positive code
        /// was passed, so it stays false after CrearFicha creates the record.
        /// </summary>
        private readonly bool _modoEdicion = false;
        [Obsolete("Campo obsoleto. Se usaba para asociar directamente el contacto creado a este icodcli")]
        private readonly int icodcli;
        private readonly bool _obsoleteMode =false;
        #endregion Atributos

        #region Propiedades
        /// <summary>
        /// Casts the context, so the form throws InvalidCastException unless it was given a
        /// ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// Loads on first read and caches the table; a null result is queried again on the next
        /// read.
        /// </summary>
        private DataTable poblaciones
        {
            get
            {
                if (_poblaciones == null)
                    _poblaciones = Modelo.Factorias.Servicios.ServicioComun.obtenerPoblaciones(instancia);
                return _poblaciones;
            }
        }
        /// <summary>
        /// Returns the same instance the form edits, so after Aceptar the caller sees the code
        /// assigned on creation.
        /// </summary>
        public contacto Contacto { get { return _objContacto; } }
        /// <summary>
        /// Gives Ninguna when no page is selected or the page has no Tag; a Tag that is not an
        /// integer string makes Convert.ToInt32 throw.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage tab = tabPrincipal.SelectedTabPage;
                if (tab == null || tab.Tag == null) return pestañas.Ninguna;
                else return (pestañas)Convert.ToInt32(tab.Tag);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Any non-null contact sets the "(Modificación)" title, even one with code 0, which is
        /// still handled as new.
        /// </summary>
        public frmEditarContacto(Modelo.Contexto.ContextoUsu contexto, contacto objContacto)
        {
            InitializeComponent();
            Icon = Comun.Auxiliar.IconHelper.BuscarIconoFicheros(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos);
            if (objContacto != null)
            {
                this.Text = objContacto.nombre + " (Modificación)";
                this._objContacto = objContacto;
            }
            else
            {
                this._objContacto = new contacto();
            }
            this.contexto = contexto;
            // For example, a contact with codcontacto 0 gives false and is created, while one with
            // codcontacto 15 gives true and is loaded.
            _modoEdicion = (objContacto != null && objContacto.codcontacto > 0);

            // Must run before either branch, because it initialises pnlPestañaOtros and the combos
            // that CargarDatos and guardarContacto then use.
            inicializar();
            if (_modoEdicion)
                CargarDatos();
            else
                CrearFicha();

            // Runs after CrearFicha, so a new record is first stored with whatever the state combo
            // held then, and "Alta" reaches storage only on the next save.
            if(Modelo.Conversores.Cadenas.strVacio(Convert.ToString(mnEstado.Valor))) mnEstado.Valor = "Alta";
            
        }
        #endregion

        #region Métodos

        public static contacto BuscarContacto(string instancia, int numEmpresa, int codcontacto)
        {
            return Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, codcontacto, true);
        }
        /// <summary>
        /// Stores the new contact without closing the form, so the tabs have a code to work with.
        /// </summary>
        private void CrearFicha()
        {
            guardarContacto(false);
        }

        /// <summary>
        /// Can only remove a page; passing true does nothing, so a removed page never comes back.
        /// </summary>
        private void mostrarOcultarPestaña(DevExpress.XtraTab.XtraTabPage pestaña, bool mostrar)
        {
            if (!mostrar && tabPrincipal.TabPages.Contains(pestaña)) tabPrincipal.TabPages.Remove(pestaña);
        }

        private void mostrarOcultarPestaña(DevExpress.XtraTab.XtraTabPage pestaña, short? mostrar)
        {
            // Shows the page only when the value is 1; null or any other value removes it.
            mostrarOcultarPestaña(pestaña, mostrar == 1 ? mostrar.HasValue : false);
        }
        private void PonerEtiquetas()
        {
            pgNotas.Text = Comun.AppContext.AppContext.EtiquetasIni.ExpNotas;
            pgOtrosDatos.Text = Comun.AppContext.AppContext.EtiquetasIni.ExpAmpliada;

            pgDirecciones.Text = Comun.AppContext.AppContext.EtiquetasIni.TituloFormCliPersoX[6];
        }
        /// <summary>
        /// Pages are first hidden by configuration, then by the user's permissions for table 34; a
        /// permission code absent from the list leaves its page in place.
        /// </summary>
        private void MostrarOcultarCampos()
        {
            mostrarOcultarPestaña(this.pgOtrosDatos, configuracion.bverotrosdatoscontacto); 
            mostrarOcultarPestaña(pgExpRelacionados,Comun.AppContext.AppContext.EtiquetasIni.expe_con == "1");
            mostrarOcultarPestaña(pgDirecciones, configuracion.bverdireccionescontacto);

            List<Modelo.permisosTablas> permisosUsuario = contexto.PermisosTablas(34);
            if (permisosUsuario.Count > 0)
            {
                Dictionary<int, bool> permisosTabla = new Dictionary<int, bool>();
                foreach (var elemento in permisosUsuario)
                {
                    // Duplicate codes overwrite each other, so the last entry read wins.
                    permisosTabla[elemento.codPermiso] = elemento.valor;
                }
                ocultarSegunPermisos(permisosTabla, 48, pgNotas);
                ocultarSegunPermisos(permisosTabla, 49, pgOtrosDatos);
                ocultarSegunPermisos(permisosTabla, 52, pgDocumentacion);
            }
        }
        /// <summary>
        /// A page is removed only when the permission is present and false; the return value is
        /// always false and is not used.
        /// </summary>
        private bool ocultarSegunPermisos(Dictionary<int, bool> permisosTabla, int permiso, DevExpress.XtraTab.XtraTabPage pagina)
        {
            if (permisosTabla.ContainsKey(permiso) && !permisosTabla[permiso] && tabPrincipal.TabPages.Contains(pagina))
            {
                tabPrincipal.TabPages.Remove(pagina);
            }
            return false;
        }

        private void CargarDatos()
        {
            mnNombre.Valor = _objContacto.nombre;
            mnNIF.Valor = _objContacto.nif;
            mnPais.Valor = _objContacto.sNombrePais;
            mnCodPostal.Valor = _objContacto.codpostal;
            mnProvincia.Valor = _objContacto.provincia;
            mnPoblacion.Valor = _objContacto.poblacion;
            mnDireccion.Valor = _objContacto.domicilio;
            mnEmpresa.Valor = _objContacto.empresa;
            mnCargo.Valor = _objContacto.cargo;
            mnMail.Valor = _objContacto.email1;
            mnPagWeb.Valor = _objContacto.pagweb;
            mnTlf1.Valor = _objContacto.telefono1;
            mnTlf2.Valor = _objContacto.telefono2;
            mnTlf3.Valor = _objContacto.telefono3;
            mnTipo.Valor = _objContacto.tipo;
            mnFax.Valor = _objContacto.fax;
            mnMovil.Valor = _objContacto.movil;
            mnEstado.Valor = _objContacto.estado;
            // Notes are first set as RTF; if that throws, the same text is set as plain text.
            try
            {
                txtNotas1.TextoRtf = _objContacto.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = _objContacto.notas;
            }

            pnlPestañaOtros.CargarDatos();
        }

        /// <summary>
        /// Each cast needs Valor to hold a string or null; any other type throws
        /// InvalidCastException.
        /// </summary>
        private void guardarDatos() 
        {
            _objContacto.nombre = (string)mnNombre.Valor;
            _objContacto.nif = (string)mnNIF.Valor; 
            _objContacto.domicilio = (string)mnDireccion.Valor;
            _objContacto.poblacion = (string)mnPoblacion.Valor;
            _objContacto.codpostal = (string)mnCodPostal.Valor;
            _objContacto.provincia = (string)mnProvincia.Valor;
            _objContacto.sNombrePais = (string)mnPais.Valor;
            _objContacto.empresa = (string)mnEmpresa.Valor; 
            _objContacto.cargo = (string)mnCargo.Valor;
            _objContacto.email1 = (string)mnMail.Valor;
            _objContacto.pagweb = (string)mnPagWeb.Valor;
            _objContacto.telefono1 = (string)mnTlf1.Valor;
            _objContacto.telefono2 = (string)mnTlf2.Valor;
            _objContacto.telefono3 = (string)mnTlf3.Valor;
            _objContacto.tipo = (string)mnTipo.Valor;
            _objContacto.fax = (string)mnFax.Valor;
            _objContacto.movil = (string)mnMovil.Valor;
            _objContacto.estado = (string)mnEstado.Valor;
            try
            {
                _objContacto.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                _objContacto.notas = txtNotas1.TextoPlano;
            }
        }

      
        private void inicializar()
        {
            // Pages are removed before labels and data are set, so later steps work only on the
            // pages that remain.
            MostrarOcultarCampos();

            PonerEtiquetas();

            GestionGeografica.InicializarDatosGeograficos(instancia, mnPoblacion, mnProvincia, mnCodPostal, mnPais);

            CargarEstados();

            CargaEventos();

            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnTipo, "contacto", "tipo");
            // _objContacto is always set by the constructor before this runs, so a new contact
            // passes its current code and the -1 fallback is not reached here.
            pnlPestañaOtros.Inicializar(instancia,numEmpresa, operador, _objContacto?.codcontacto ?? -1, pnlPestañaOtrosDatos.TipoPestaña.Contactos_OtrosDatos);
        }

        private void CargaEventos()
        {
            // The designer makes this field read-only, so addresses change only through the dialog
            // these handlers open.
            mnMail.CampoTexto.DoubleClick += mnMail_GestionDirCorreo_Click;
            mnMail.CampoTexto.KeyPress += mnMail_GestionDirCorreo_KeyPress;
        }

        private void CargarEstados()
        {
            List<string> listado = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "ficheros", "estado");
            // When no states are stored yet, "Alta" and "Baja" are written first, so the combo
            // built below always has entries to offer.
            if (listado.Count == 0)
            {
                List<string> estados = new List<string> { "Alta", "Baja" };
                foreach (string estado in estados)
                    Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, "ficheros", "estado", estado);
            }
            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnEstado, "ficheros", "estado");
        }

        private void CargarRejillas()
        {
            // Runs on every page change, so a grid reloads each time its page is shown; Notas and
            // OtrosDatos have no case because they are filled in CargarDatos.
            switch (PestañaSeleccionada)
            {

                case pestañas.Documentación:
                    pnlPestañaDocumentacion.CargarDatos(contexto,_objContacto.codcontacto, AdjuntosAuxiliar.TipoAdjunto.Contacto);
                    break;
                case pestañas.Expedientes:
                    // Without a stored code there is nothing to list, so only the grid buttons are
                    // hidden.
                    if (_objContacto.codcontacto < 1) pnlPestañaExpRelacionados.MostrarBotonesGrid = false;
                    else pnlPestañaExpRelacionados.CargarDatos(contexto, _objContacto.codcontacto, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contacto);
                    break;
                case pestañas.RelacionCon:
                    this.pnlPestañaRelacionCon.CargarDatos(contexto, _objContacto.codcontacto);
                    break;
                case pestañas.Direcciones:
                    pnlPestañaDirecciones.CargarDatos(contexto, _objContacto.codcontacto, 6);
                    break;
            }
        }

        private void bloqueoMovil(string cadena)
        {
            // Passes the current mobile number, the typed character (empty on double click) and
            // the selection length; the field changes only when the dialog returns OK.
            var frm = new Auxiliar.frmEditarBloqueoComunicaciones(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.SMS, mnMovil.Valor.ToString(), cadena, mnMovil.CampoTexto.SelectionLength);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                mnMovil.Valor = frm.valorTexto;
            }
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarContacto(true);
        }
        private void guardarContacto(bool close= false)
        {
            // Tab data is copied into the contact before the fields, and the duplicate check then
            // sees both; if that check refuses, nothing is stored and the form stays open.
            pnlPestañaOtros.GuardarDatosContacto(_objContacto);
            guardarDatos();
            if (!Modelo.Auxiliar.AuxFichasDuplicadas.PermitirGuardadoConDuplicados(instancia, numEmpresa, configuracion, _objContacto,Modelo.Auxiliar.AuxFichasDuplicadas.TransformarEnum("contacto"))) return;
            // The record is created on the call from the constructor (close false), or on Aceptar
            // when that first creation did not happen. Otherwise Aceptar updates, because
            // _modoEdicion is readonly and stays false after creation.
            if (!_modoEdicion&&(!close || _objContacto.codcontacto < 1))
            {
                _objContacto.codcontacto = Modelo.Factorias.Servicios.ServicioContactos.crearContacto(instancia, numEmpresa, _objContacto);
            }
            else Modelo.Factorias.Servicios.ServicioContactos.actualizarContacto(instancia, numEmpresa, _objContacto);

            // Only a save from Aceptar closes the form; the save from the constructor leaves it
            // open.
            if(close) DialogResult = DialogResult.OK;
        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarRejillas();
        }

        private void campoMovil_DoubleClick(object sender, EventArgs e)
        {
            bloqueoMovil("");
        }

        private void campoMovil_KeyDown(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace or Enter are ignored; a printable key opens the lock
            // dialog starting with that character.
            if (!Char.IsControl(e.KeyChar))
            {
                bloqueoMovil(e.KeyChar.ToString());
            }
        }

        private void btnOpciones_Click(object sender, EventArgs e)
        {
            mnuOpciones.Show(btnOpciones, new System.Drawing.Point(btnOpciones.Width, btnOpciones.Height), ToolStripDropDownDirection.BelowLeft);
        }
        /// <summary>
        /// An empty mail field sends the mail with no recipients. Otherwise the main addresses are
        /// joined with "; " and the leading separator is cut, so rows a and b give "; a; b" and
        /// then "a; b".
        /// </summary>
        private void mandarCorreo(object sender)
        {
            string sMasDestinatarios = "";
            try
            {
                if (!string.IsNullOrEmpty(mnMail.CampoTexto.Text))
                {
                    DataTable diremail = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremailPrincipal(instancia, numEmpresa, (int)Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Contacto, _objContacto.codcontacto);

                    foreach (DataRow correo in diremail.Rows) sMasDestinatarios += "; " + correo["email"];
                    sMasDestinatarios = sMasDestinatarios.Substring(2);
                }
            }
            catch
            {
                // With no rows, Substring(2) on an empty string throws, and this fallback then
                // uses the contact's first email if it has one.
                sMasDestinatarios = Contacto != null && !String.IsNullOrEmpty(Contacto.email1) ? Contacto.email1 : sMasDestinatarios;
            }

            EnviarDatos.EnviarCorreo(numEmpresa, operador, sMasDestinatarios);
        }
        private void nuevoCorreoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mandarCorreo(sender);
        }

        private void imprimirEnWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void mnMail_GestionDirCorreo_Click(object sender, EventArgs e)
        {
            // Opens on double click without passing the contact object, unlike the key press path;
            // the field is refreshed from the dialog's table whatever result the dialog returns.
            frmGestionDirCorreo frm = new frmGestionDirCorreo(instancia, numEmpresa, _objContacto.codcontacto, ServicioDiremail.TipoCorreo.Contacto);
            frm.ShowDialog();
            InsertarDatosCorreo(frm.tabla);
        }

        private void mnMail_GestionDirCorreo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                frmGestionDirCorreo frm = new frmGestionDirCorreo(instancia, numEmpresa, _objContacto.codcontacto, _objContacto, ServicioDiremail.TipoCorreo.Contacto);
                // The typed character is handed to the dialog as its starting text.
                frm.txtIniTecleado = e.KeyChar.ToString();
                frm.ShowDialog();
                InsertarDatosCorreo(frm.tabla);
            }
        }

        /// <summary>
        /// An empty table clears the field; otherwise the first row marked principal "1" is used,
        /// and with no such row the field keeps its value.
        /// </summary>
        private void InsertarDatosCorreo(DataTable tabla)
        {
            if (tabla.Rows.Count == 0)
            {
                mnMail.Valor = string.Empty;
            }
            else
            {
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    if (tabla.Rows[i]["principal"].ToString() == "1")
                    {
                        mnMail.Valor = tabla.Rows[i]["email"].ToString();
                        break;
                    }

                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // A new contact was already stored by the constructor, so Cancel deletes it. If
            // attachments hang from it, the message is shown and DialogResult None overrides the
            // button's Cancel result so the form stays open.
            if (!_modoEdicion)
            {
                if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, _objContacto.codcontacto, ServicioFicheros.TipoFichero.Contactos))
                {
                    MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(ServicioFicheros.TipoFichero.Contactos, "adjuntos"), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.DialogResult = DialogResult.None;
                    return;
                }
                Modelo.Factorias.Servicios.ServicioContactos.borrarContacto(instancia, numEmpresa, _objContacto.codcontacto);
            }
            DialogResult = DialogResult.Cancel;
        }
    }
}
