/*
 * A dialog that creates or edits one bank BIC record made of a bank name, a BIC/SWIFT code and an
 * entity number. The constructor taking an id puts it in edit mode, and on load that record is
 * fetched and shown in the three fields. Saving copies the fields into a new entity, validates it
 * with ComprobarDatos, then calls the create or update service. DialogResult is set to OK only
 * after a successful save.
 */
using System;

namespace Comun.Bancos
{
    public partial class frmEditarBICSWIFT : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Record loaded in edit mode. ComprobarDatos compares the typed values against it so that
        /// a record's own BIC or entity number is not reported as a duplicate. It stays null in
        /// create mode.
        /// </summary>
        private Modelo.Entidades.bicbancos _bicBanco;

        /// <summary>
        /// The value -1 means create mode, and any other value is the id of the record to edit.
        /// </summary>
        private int _idBicSwift = -1;

        public frmEditarBICSWIFT()
        {
            InitializeComponent();
        }

        public frmEditarBICSWIFT(int idBicSwift)
        {
            InitializeComponent();
            _idBicSwift = idBicSwift;
        }

        /// <summary>
        /// Returns 1 when valid, 0 when any field is empty and -1 when the BIC or entity number
        /// already exists, showing a message in both failing cases. In edit mode a lookup runs only
        /// for a changed value, so keeping the loaded BIC skips the BIC search.
        /// </summary>
        private short ComprobarDatos(bool pEsAlta = false)
        {
            if (!string.IsNullOrEmpty(txtBanco.Text) && !string.IsNullOrEmpty(txtBICSWIFT.Text) && !string.IsNullOrEmpty(txtEntidad.Text))
            {
                if ((pEsAlta && Modelo.Factorias.Servicios.ServicioBicBancos.BuscarBicBancoPorCampo(AppContext.AppContext.instancia, "bicswift", txtBICSWIFT.Text) != null) || (!pEsAlta && _bicBanco.bicswift != txtBICSWIFT.Text && Modelo.Factorias.Servicios.ServicioBicBancos.BuscarBicBancoPorCampo(AppContext.AppContext.instancia, "bicswift", txtBICSWIFT.Text) != null))
                {
                    Auxiliar.MessageBoxHelper.ShowInfo("Ya existe un banco con ese BIC");
                    return -1;
                }
                else if ((pEsAlta && Modelo.Factorias.Servicios.ServicioBicBancos.BuscarBicBancoPorCampo(AppContext.AppContext.instancia, "nrbe", txtEntidad.Text) != null) ||
                    (!pEsAlta && _bicBanco.nrbe != txtEntidad.Text && Modelo.Factorias.Servicios.ServicioBicBancos.BuscarBicBancoPorCampo(AppContext.AppContext.instancia, "nrbe", txtEntidad.Text) != null))
                {
                    Auxiliar.MessageBoxHelper.ShowInfo("Ya existe un banco con ese número de entidad.");
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                Auxiliar.MessageBoxHelper.ShowInfo("Por favor, introduce todos los datos necesarios.");
                return 0;
            }         
        }

        #region EVENTOS CONTROLES

        private void frmEditarBICSWIFT_Load(object sender, EventArgs e)
        {
            if (_idBicSwift != -1)
            {
                _bicBanco = Modelo.Factorias.Servicios.ServicioBicBancos.buscarBicBanco(AppContext.AppContext.instancia, _idBicSwift);
                if (_bicBanco != null)
                {
                    txtBanco.Text = _bicBanco.banco;
                    txtBICSWIFT.Text = _bicBanco.bicswift;
                    txtEntidad.Text = _bicBanco.nrbe;
                }
                else
                {
                    // If no record matches the id, falling back to create mode makes Guardar
                    // insert a new record.
                    _idBicSwift = -1;
                }
            }
        }



        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                String texto = "Los cambios se han guardado correctamente.";

                // Built fresh in both modes. In edit mode the id is copied from _idBicSwift before
                // updating.
                Modelo.Entidades.bicbancos bicBanco = new Modelo.Entidades.bicbancos();
                bicBanco.banco = txtBanco.Text;
                bicBanco.bicswift = txtBICSWIFT.Text;
                bicBanco.nrbe = txtEntidad.Text;

                if (_idBicSwift == -1) //nueva
                {
                    if (ComprobarDatos(true) == 1)
                    {
                        Modelo.Factorias.Servicios.ServicioBicBancos.crearBicBanco(AppContext.AppContext.instancia, bicBanco);
                        Auxiliar.MessageBoxHelper.ShowInfo(texto);
                        // Only a successful save sets OK, so a failed validation leaves the dialog
                        // open for correction.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else
                {
                    if (ComprobarDatos() == 1)
                    {
                        bicBanco.id = _idBicSwift;
                        Modelo.Factorias.Servicios.ServicioBicBancos.actualizarBicBanco(AppContext.AppContext.instancia, bicBanco);
                        Auxiliar.MessageBoxHelper.ShowInfo(texto);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from lookups or saving are shown here and the dialog stays open.
                Auxiliar.MessageBoxHelper.ShowError("Se ha producido un error al guardar el BIC/SWIFT: " + ex.Message);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
