/*
 * Runs one dialog for both creating a company (no id given) and editing an existing one loaded by
 * id. On Load, AjustarVisualizacion hides the panels that do not apply and shrinks the form,
 * ConfigurarControles fills the combos, and CargarDatos fills the fields or sets default digit
 * counts. Accepting calls GuardarEmpresa, which validates and copies the fields into the shared
 * `empresa` entity. An edit is then saved directly, while a new company is created inside a
 * progress dialog by CrearNuevaEmpresa. When editing, GuardarDatos reuses the entity that
 * CargarDatos loaded, so loading must happen before saving.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Comun.Seleccion.Empresa
{
    using static Modelo.Factorias.Servicios;
    public partial class frmModificarEmpresa :Controles.IxraLix.LorreVik
    {
        #region atributos

        /// <summary>
        /// Connection context read from AppContext in the constructor and passed to every service
        /// call.
        /// </summary>
        private string instancia;
        /// <summary>
        /// Company id: null means create mode, and a value means edit mode for that id.
        /// </summary>
        private int? icodprocu;
        /// <summary>
        /// Entity loaded by CargarDatos in edit mode, or created by GuardarDatos in create mode,
        /// and then sent to the services.
        /// </summary>
        private director empresa;

        #endregion

        #region constructor
        public frmModificarEmpresa(int? icodprocu = null)
        {
            InitializeComponent();
            this.Icon = AppContext.AppContext.icono;

            this.instancia = AppContext.AppContext.instancia;
            this.icodprocu = icodprocu;
            // The title shows the id in edit mode, for example "Modificar Empresa 5".
            this.Text = icodprocu.HasValue ? string.Format("Modificar Empresa {0}", icodprocu) : "Alta Empresa";
        }
        #endregion

        #region metodos

        /// <summary>
        /// Hides the panels that do not apply to the mode and shrinks the form by their combined
        /// height. Create mode hides only pnlMasDatos, shrinking by 179. Edit mode hides the import
        /// and accounting panels, shrinking by 120 + 113 = 233.
        /// </summary>
        private void AjustarVisualizacion()
        {
            int multiplicador;

            if (icodprocu == null)
            {
                multiplicador = pnlMasDatos.Height;
                pnlMasDatos.Visible = false;
            }
            else
            {
                multiplicador = pnlImportacion.Height + pnlContable.Height ;
                pnlImportacion.Visible = pnlContable.Visible = false;
            }
            this.Size = new System.Drawing.Size(this.Width, this.Height - multiplicador);
            recolocarFormulario();
        }
        private void ConfigurarControles()
        {
            // The company with id 1 is shown read-only: Accept and every data field are disabled.
            if (icodprocu == 1)
            {
                btnAceptar.Enabled = false;
                
                mnEmpresa.Enabled = 
                mnDireccion.Enabled =
                mnPoblacion.Enabled = 
                mnPais.Enabled = 
                mnCodPostal.Enabled = 
                mnProvincia.Enabled = 
                mnNif.Enabled = 
                mnTelefono.Enabled = 
                mnFax.Enabled = 
                mnCorreo.Enabled =
                mnTitulo.Enabled =
                mnRegimen.Enabled = false;
            }

            mnNif.Etiqueta = AppContext.AppContext.EtiquetaNif;

            try
            {
                DataTable dt = ServicioComun.ObtenerListaPaises(instancia);

                mnPais.CampoCombo.AsignarDataSource(dt, "id", "nombre");
                // The country combo defaults to "España" only when creating and only if the list
                // has rows, so an edit keeps the stored country.
                if (dt.Rows.Count > 0 && icodprocu == null)
                    mnPais.CampoCombo.SelectedValue = ServicioComun.ObtenerIdPais(instancia, "España");
                
                DataTable lstEmpresas = ServicioComun.obtenerEmpresas(instancia);

                // Loads the companies list into the import combo, with icodprocu as the value and
                // snombreprocu as the text.
                cmbEmpresas.CampoCombo.AsignarDataSource(lstEmpresas, "icodprocu", "snombreprocu");
                chkImportar.Enabled = false;

            }
            catch { }
        }
        /// <summary>
        /// In edit mode, fetches the company and copies each field into its control. In create
        /// mode, it only sets the default digit counts of 10 and 3.
        /// </summary>
        private void CargarDatos()
        {
            if (icodprocu != null)
            {
                empresa = ServicioComun.buscarEmpresa(instancia, (int)icodprocu);
                mnEmpresa.Valor = empresa.snombreprocu;
                
                mnDireccion.Valor = empresa.direccion;
                mnPoblacion.Valor = empresa.poblacion;
                // A null stored country selects -1 instead.
                mnPais.CampoCombo.SelectedValue = empresa.idPais ?? -1;

                mnCodPostal.Valor = empresa.codpostal;
                mnProvincia.Valor = empresa.provincia;
                mnNif.Valor = empresa.nif;
                mnTelefono.Valor = empresa.telefono;
                mnFax.Valor = empresa.fax;
                mnCorreo.Valor = empresa.email;
                mnTitulo.Valor = empresa.tituloprocurador;
                mnRegimen.Valor = empresa.regimenempresa;
            }
            else
            {
                mnDigitosCuenta.IntValue = 10;
                mnDigitosGrupo.IntValue = 3;
            }

        }
        /// <summary>
        /// Copies every control back into `empresa`, creating a new entity only in create mode so
        /// that an edit keeps the loaded record's other properties.
        /// </summary>
        private void GuardarDatos()
        {
            empresa = icodprocu != null ? empresa : new director();
            empresa.snombreprocu = Convert.ToString(mnEmpresa.Valor);
            empresa.direccion = Convert.ToString(mnDireccion.Valor);
            empresa.poblacion = Convert.ToString(mnPoblacion.Valor);
            // A direct cast of the combo's selected value, so the combo is expected to hold int
            // ids.
            empresa.idPais = (int?)mnPais.CampoCombo.SelectedValue;
            empresa.codpostal = Convert.ToString(mnCodPostal.Valor);
            empresa.provincia = Convert.ToString(mnProvincia.Valor);
            empresa.nif = Convert.ToString(mnNif.Valor);
            empresa.telefono = Convert.ToString(mnTelefono.Valor);
            empresa.fax = Convert.ToString(mnFax.Valor);
            empresa.email = Convert.ToString(mnCorreo.Valor);
            empresa.tituloprocurador = Convert.ToString(mnTitulo.Valor);
            empresa.regimenempresa = Convert.ToString(mnRegimen.Valor);
            // Fills the sync flag with 0 only when it is null, so an existing value survives an
            // edit.
            empresa.sincronizadoValoracionesWeb = empresa.sincronizadoValoracionesWeb ?? 0;

        }
        /// <summary>
        /// An email with a bad format only asks for confirmation and can be kept. An empty company
        /// name always blocks the save.
        /// </summary>
        private bool DatosValidos()
        {
            string email = Convert.ToString(mnCorreo.Valor);
            if (!Cadenas.strVacio(email) && !Cadenas.esEmailValido(email))
            {
                if (!MessageBoxHelper.Confirm("La dirección de correo electrónico no tiene un formato correcto. ¿Deseas continuar?"))
                    return false;
            }

            string mensaje = null;
            if (Cadenas.strVacio(Convert.ToString(mnEmpresa.Valor))) mensaje = "El nombre de Empresa no puede estar vacío";

            if (mensaje != null) MessageBoxHelper.ShowInfo(mensaje);
            return mensaje == null;
        }

        /// <summary>
        /// Returns whether the dialog should close with OK. In create mode with a warning message,
        /// it returns the DialogResult that CrearNuevaEmpresa set. That result is OK when the
        /// company row was created even if a later step failed, and Cancel when creation itself
        /// failed.
        /// </summary>
        private bool GuardarEmpresa()
        {
            if (!DatosValidos()) return false;
            GuardarDatos();

            if (icodprocu == null)
            {
                string mensaje = TareaBackground(CrearNuevaEmpresa, string.Format("Creando la Empresa '{0}'", empresa.snombreprocu));
                if (!string.IsNullOrEmpty(mensaje))
                {
                    MessageBoxHelper.ShowWarning(mensaje);
                    return this.DialogResult == DialogResult.OK;
                }
            }
            else
            {
                ActualizarEmpresa();
            }

            return true;
        }
        /// <summary>
        /// Shows the progress dialog modally with `tarea` attached to DoWork, then returns its
        /// result as text. A null result converts to an empty string, which GuardarEmpresa treats
        /// as success.
        /// </summary>
        private string TareaBackground(ProgressForm.DoWorkEventHandler tarea, string texto)
        {
            var pf = new ProgressForm(texto);

            pf.StartPosition = FormStartPosition.CenterParent;
            pf.DoWork += tarea;
            pf.ShowDialog();

            return Convert.ToString(pf.Result.Result);
        }
        /// <summary>
        /// Creates the company and then runs menu setup, accounting setup and folder creation. Only
        /// a failure of the first step stops the work; later failures just record a message in
        /// e.Result. Each later failure overwrites the previous message, except the folder failure,
        /// which is appended on a new line.
        /// </summary>
        private void CrearNuevaEmpresa(ProgressForm sender, DoWorkEventArgs e)
        {

            int digitosGrupo = mnDigitosGrupo.IntValue;
            // The service receives the account digits without the group part. For example, 10
            // total and 3 group passes 3 and 7.
            int digitosCuenta = mnDigitosCuenta.IntValue - digitosGrupo;

            if (!ServicioComun.CrearNuevaEmpresa(instancia, empresa, digitosGrupo, digitosCuenta))
            {
                e.Result = "Se ha producido un error al crear la nueva Empresa";
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            this.DialogResult = DialogResult.OK;

            sender.SetProgress("Configurando menús de la Empresa", false);
            try
            {
                ServicioComun.ConfigurarCarcasaParaEmpresa(instancia, empresa.icodprocu);
            }
            catch
            {
                e.Result = "Se ha producido un error al configurar los menús para la Empresa";
            }

            sender.SetProgress(string.Format("Configurando Ejercicio contable {0}", DateTime.Now.Year), false);
            try
            {
                ServicioContabilidad.ConfigurarCuentasContables(instancia, empresa.icodprocu, DateTime.Now.Year, digitosGrupo, digitosCuenta);
            }
            catch
            {
                e.Result = "Se ha creado la nueva Empresa pero ha habido un error al generar las cuentas contables del ejercicio actual";
            }

            // The documentation folder is created locally only when the OneDrive API setting is
            // off.
            if (!ObtenerConfiguracion.ApiOneDrive)
            {
                try
                {
                    string directorio = ObtenerConfiguracion.DirectorioPlanJuridico(instancia, empresa.icodprocu);
                    if (!Directory.Exists(directorio)) Directory.CreateDirectory(directorio);
                }
                catch
                {
                    if (e.Result != null) e.Result = e.Result + Environment.NewLine;

                    e.Result = e.Result + "Se ha creado la nueva Empresa pero ha habido un error al crear la ruta para guardar la documentación";
                }
            }
        }
        private void ActualizarEmpresa()
        {
            ServicioComun.actualizarEmpresa(instancia, empresa);
        }

        /// <summary>
        /// Builds the sample account from the two counts. For example, 10 total and 3 group gives
        /// "999 - 9999999".
        /// </summary>
        private void ActualizarLabelEjemplo()
        {
            var digitosGrupo = new string('9', mnDigitosGrupo.IntValue);
            var resto = new string('9', mnDigitosCuenta.IntValue - mnDigitosGrupo.IntValue);
            label3.Text = string.Format("Ejemplo de Cuenta Contable: {0} - {1}", digitosGrupo, resto);
        }

        #endregion

        #region eventos

        private void frmModificarEmpresa_Load(object sender, EventArgs e)
        {
            // The order matters: layout first, then combos, then data, because CargarDatos selects
            // a country in the combo that ConfigurarControles filled.
            AjustarVisualizacion();
            ConfigurarControles();
            CargarDatos();

            if (AppContext.AppContext.BotoneraArriba)
            {
                var lstBotones = new List<Control> {btnAceptar, btnCancelar};
                AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, lstBotones.ToArray(), null, true, this, pnlBotones);
            }
        }

        /// <summary>
        /// Enables the import options and company combo only while "Importar" is checked.
        /// </summary>
        private void chkImportar_CheckedChanged(object sender, EventArgs e)
        {
            chkClientes.Enabled = chkAbogados.Enabled = chkClieCont.Enabled = chkJuzgados.Enabled =
                chkProcedi.Enabled =
                chkProcus.Enabled =
                cmbEmpresas.Enabled = chkImportar.Checked;

        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (GuardarEmpresa()) this.DialogResult = DialogResult.OK;
        }

        private void mnDigitosCuenta_Leave(object sender, EventArgs e)
        {
            // Any total outside 10 to 20 is reset to 10. For example, 25 becomes 10.
            if (mnDigitosCuenta.IntValue < 10 || mnDigitosCuenta.IntValue > 20) mnDigitosCuenta.IntValue = 10;
            ActualizarLabelEjemplo();
        }

        private void mnDigitosGrupo_Leave(object sender, EventArgs e)
        {
            // Any group size outside 3 to 6 is reset to 3.
            if (mnDigitosGrupo.IntValue <3 || mnDigitosGrupo.IntValue > 6) mnDigitosGrupo.IntValue = 3;
            ActualizarLabelEjemplo();
        }

        #endregion
    }
}
