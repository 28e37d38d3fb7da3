/*
 * Edits one client form record: the constructor fills the template and database-type combos,
 * CargarDatos loads the record and shows it, and Guardar validates the controls, copies them back
 * into the record and sends it to ServicioFormulariosClientes. CargarDatos must run before Guardar
 * or any logo or preview action, since it sets the instance, company number and record they all
 * use. On a new record, choosing a database type raises TipobdChanged and saves silently. The logo
 * lives in the shared document manager, under a path the service supplies.
 */
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo;
using Comun.Auxiliar;
using Comun.Documentacion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.CloudClienteServidor;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comun.FormulariosClientes
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConfigEditarFormulariosClientes : UserControl
    {
        #region Campos

        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// True for a new record: only then is the database-type combo editable and its change
        /// handler attached.
        /// </summary>
        private bool esAlta;
        private Modelo.Entidades.config configuracion;
        private int idFormularioCliente;
        /// <summary>
        /// Record loaded by CargarDatos; Guardar and GuardarDatos write into this same object, so
        /// it must not be null when they run.
        /// </summary>
        private Modelo.Entidades.Generic.formulariosclientes formulariosclientes;

        private DocumentacionBase GestorDoc => Comun.AppContext.AppContext.GestorDocumentacion;

        public delegate void TipobdChangedHandler(object sender, tipoCliente tipobd);
        /// <summary>
        /// Raised with the chosen type whenever the database-type combo changes on a new record,
        /// before the silent save.
        /// </summary>
        public event TipobdChangedHandler TipobdChanged;

        #endregion

        #region Constructores
        public pnlConfigEditarFormulariosClientes(int id, bool esAlta, Modelo.Entidades.config configuracion)
        {
            InitializeComponent();

            this.idFormularioCliente = id;
            this.esAlta = esAlta;
            this.configuracion = configuracion;

            this.mnCmbTemplate.CampoCombo.SetAsDropDownListWithWhiteBackGround();
            this.mnCmbTipobd.CampoCombo.SetAsDropDownListWithWhiteBackGround();

            Auxiliar.AuxCombos.rellenarComboConEnumerado<Modelo.Servicios.ServicioFormulariosClientes.ServicioFormulariosClientes.template>(this.mnCmbTemplate.CampoCombo);

            // Each item is a tuple: Item1 is the tipoCliente value and Item2 the display text,
            // hence the member names below.
            var tiposCliente = ServicioClientes.ObtenerTiposActivos(configuracion, AppContext.AppContext.EtiquetasIni, AppContext.AppContext.operador, false, false);
            mnCmbTipobd.CampoCombo.DisplayMember = "Item2";
            mnCmbTipobd.CampoCombo.ValueMember = "Item1";
            mnCmbTipobd.CampoCombo.DataSource = tiposCliente;
            // The handler is attached only after DataSource is set, so the binding's own selection
            // change does not raise TipobdChanged or save.
            if (esAlta)
            {
                mnCmbTipobd.CampoCombo.SelectedIndexChanged += mnCmbTipobdOnSelectedIndexChanged;
            }
            else
            {
                mnCmbTipobd.Enabled = false;
            }
        }
        #endregion

        #region Metodos

        public void CargarDatos(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;


            this.formulariosclientes = ServicioFormulariosClientes.buscarFormulariosclientes(this.instancia, this.numEmpresa, this.idFormularioCliente);

            if (this.formulariosclientes != null)
            {
                // The stored template is compared with each enum item's name; if none matches, the
                // combo keeps its current selection.
                if (!string.IsNullOrEmpty(this.formulariosclientes.template))
                {
                    var comboDesigns = ((List<KeyValuePair<Enum, string>>)this.mnCmbTemplate.CampoCombo.DataSource);
                    foreach (KeyValuePair<Enum, string> pair in comboDesigns)
                    {
                        if (pair.Key.ToString().Equals(this.formulariosclientes.template))
                        {
                            this.mnCmbTemplate.CampoCombo.SelectedItem = pair;
                            break;
                        }
                    }
                }

                // Name and visibility are set before the type below, because setting SelectedValue
                // on a new record fires the handler, whose silent save reads these controls.
                this.mnTxtDescripcion.Valor = formulariosclientes.nombre;
                this.mnChkVisible.CampoCheck.Checked = formulariosclientes.visible;

                if (esAlta)
                {
                    // Default type for a new record: Paciente if bverpaciente is 1, else Proveedor
                    // if bveralumno is 1, else MascotaTutor.
                    tipoCliente tipobd = tipoCliente.MascotaTutor;
                    if (configuracion.bverpaciente == 1)
                        tipobd = tipoCliente.Paciente;
                    else if (configuracion.bveralumno == 1)
                        tipobd = tipoCliente.Proveedor;

                    mnCmbTipobd.CampoCombo.SelectedValue = tipobd;
                }
                else
                {
                    mnCmbTipobd.CampoCombo.SelectedValue = (tipoCliente)formulariosclientes.tipobd;
                }
            }

            // Runs even when no record was found, so the logo box is always refreshed.
            txtLogo.Text = ExisteFicheroLogo();
        }

        public bool Guardar(bool validar = true)
        {
            string sMensajeValidacion = string.Empty;
            // With validar false, as in the silent save, the checks are skipped and the record is
            // written as is.
            if (validar && !this.ValidarDatos(ref sMensajeValidacion))
            {
                // Falls back to a generic message when validation fails without filling in a text.
                MessageBoxHelper.ShowWarning(!string.IsNullOrEmpty(sMensajeValidacion) ? sMensajeValidacion : "Los datos indicados no son válidos.");
                return false;
            }

            this.GuardarDatos();

            ServicioFormulariosClientes.actualizarFormulariosclientes(this.instancia, this.numEmpresa, this.formulariosclientes);
            return true;
        }
        #endregion

        #region Eventos
        private void btnLogoSubir_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Imágenes (*.gif, *.png, *.bmp, *.jpg, *.jpeg)|*.gif;*.png;*.bmp;*.jpg;*.jpeg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The service builds the target path from the instance, company, form id and the
                // chosen file name; the bytes are read from the local file.
                string rutaFicheroLogo = ServicioFormulariosClientes.ObtenerRutaFicheroLogoSubir(instancia, numEmpresa, idFormularioCliente, dlg.FileName);
                var contenidoFicheroLogo = System.IO.File.ReadAllBytes(dlg.FileName);
                if(!this.CopiarFicheroLogo(rutaFicheroLogo, contenidoFicheroLogo)) MessageBoxHelper.ShowError("Se ha producido un error al copiar el fichero");
                else txtLogo.Text = rutaFicheroLogo;
            }
            else
            {
                // Cancelling the dialog clears the box and deletes any stored logo for this form.
                txtLogo.Text = string.Empty;
                this.EliminarFicheroLogo();
            }
        }

        private bool CopiarFicheroLogo(string rutaFicheroLogo, byte[] contenidoFicheroLogo)
        {
            // An existing file at the path is deleted so Crear writes a fresh one; otherwise the
            // local path is registered first.
            if (this.GestorDoc.Existe(rutaFicheroLogo)) this.GestorDoc.Eliminar(rutaFicheroLogo);
            else this.GestorDoc.SetRutaFicheroLocal(rutaFicheroLogo);
            
            var copiarFicheroLogo = this.GestorDoc.Crear(rutaFicheroLogo, contenidoFicheroLogo);
            // Success means only that Crear returned a non-null result.
            return copiarFicheroLogo != null;
        }

        private async void EliminarFicheroLogo()
        {
            // Runs without being awaited by the caller, so the deletion may finish after
            // btnLogoSubir_Click has returned.
            var rutaFicheroLogo = await ServicioFormulariosClientes.ObtenerNombreFicheroLogo(instancia, numEmpresa, idFormularioCliente);
            if (!string.IsNullOrEmpty(rutaFicheroLogo))
            {
                this.GestorDoc.Eliminar(rutaFicheroLogo);
            }
        }

        private string ExisteFicheroLogo()
        {
            string rutaFicheroLogo = string.Empty;
            // The async lookup runs on a pool thread and is waited on, so this method returns the
            // path synchronously.
            var tarea = Task.Run(() => ServicioFormulariosClientes.ObtenerNombreFicheroLogo(instancia, numEmpresa, idFormularioCliente));
            rutaFicheroLogo = tarea.GetAwaiter().GetResult();
            if (!string.IsNullOrEmpty(rutaFicheroLogo))
            {
                // A name is shown only if the document manager still holds that file; otherwise
                // the box gets an empty string.
                if (this.GestorDoc.Existe(rutaFicheroLogo)) return rutaFicheroLogo;
            }

            return string.Empty;
        }

        private void linkVistaPrevia2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Preview uses the template picked in the combo, even if it has not been saved yet.
            this.AbrirUrl(pnlConfigEditarFormulariosClientes.CrearURL_FormularioCliente(instancia, numEmpresa, idFormularioCliente, true, this.mnCmbTemplate.CampoCombo.SelectedValue.ToString()));
        }

        private void linkVistaPrevia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
            {
                MessageBoxHelper.ShowWarning("Esta opción solo está disponible para Cloud");
                return;
            }

            var urlFC = pnlConfigEditarFormulariosClientes.CrearURL_FormularioCliente(instancia, numEmpresa, idFormularioCliente, true);
            System.Diagnostics.Process.Start(urlFC);
        }

        public static string CrearURL_FormularioCliente(string instancia, int numEmpresa, int id, bool vistaPrevia = false, string vistaPreviaTemplate = null)
        {
            // Outside Cloud this returns a warning text instead of a URL, so callers must check
            // the mode before opening it.
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor) return "Esta opción solo está disponible para Cloud";

            var queryStringId = "&id=" + id;
            var queryStringVistaPrevia = vistaPrevia ? "&vistaPrevia=1" : string.Empty;
            var queryStringVistaPreviaTemplate = !string.IsNullOrEmpty(vistaPreviaTemplate) ? "&vistaPreviaTemplate=" + vistaPreviaTemplate : string.Empty;

            // Example: instancia "abc", numEmpresa 3, id 7, preview on and template "T" give
            // "...VisorFormulariosClientes.aspx?instancia=abc&e=3&id=7&vistaPrevia=1&vistaPreviaTemplate=T".
            var subUrl = "Movil/FormulariosClientes/VisorFormulariosClientes.aspx?instancia=" + instancia + "&e=" + numEmpresa + queryStringId + queryStringVistaPrevia + queryStringVistaPreviaTemplate;
            // Result is base web URL for the subdomain, then the user's app version segment, then
            // the sub-path above, joined by slashes.
            var url = string.Format("{0}/{1}/{2}", AuxCloudClienteServidor.UrlBaseWeb(AppContext.AppContext.Subdominio), AppContext.AppContext.MiUsuario.NombreAppVersion, subUrl);
            return url;
        }

        private void mnCmbTipobdOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            // A null value, which can occur while the list is rebinding, is ignored so that no
            // event is raised and nothing is saved.
            if (mnCmbTipobd.CampoCombo.SelectedValue != null)
            {
                if (TipobdChanged != null) TipobdChanged(this, (tipoCliente) mnCmbTipobd.CampoCombo.SelectedValue);
                if(!esAlta) mnCmbTipobd.Enabled = false;
                Guardar(false); //Guardamos de forma silenciosa
            }
        }
        #endregion

        #region Metodos privados

        private void GuardarDatos()
        {
            // Throws if the template combo has no selection; the validation below does not check
            // it.
            this.formulariosclientes.template = this.mnCmbTemplate.CampoCombo.SelectedValue.ToString();
            this.formulariosclientes.nombre = this.mnTxtDescripcion.Valor.ToString();
            this.formulariosclientes.visible = this.mnChkVisible.CampoCheck.Checked;
            // The combo value is a tipoCliente, stored as its integer value.
            this.formulariosclientes.tipobd = (int)mnCmbTipobd.CampoCombo.SelectedValue;
        }

        private bool ValidarDatos(ref string sMsgError)
        {
            bool bValidaciones = true;

            // Both checks run, so the message may hold both errors, one per line.
            if (this.mnTxtDescripcion.Valor == null || string.IsNullOrEmpty(this.mnTxtDescripcion.Valor.ToString()))
            {
                bValidaciones = false;
                sMsgError = "El nombre es obligatorio.";
            }

            if (mnCmbTipobd.CampoCombo.SelectedValue == null)
            {
                bValidaciones = false;
                sMsgError += (!string.IsNullOrEmpty(sMsgError) ? Environment.NewLine : string.Empty) + "La base de datos es obligatoria.";
            }

            return bValidaciones;
        }

        private void AbrirUrl(string url)
        {
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Esta opción solo está disponible para Cloud");
            }
            else
                System.Diagnostics.Process.Start(url);
        }
        #endregion
    }
}
