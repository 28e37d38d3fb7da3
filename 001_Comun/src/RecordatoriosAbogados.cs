/*
 * Edits up to three lawyer reminders for one actuación: by email template, by SMS template and by
 * Word template. CargarDatos reads the three lists held on Recordatorios and fills each row's
 * checkbox, notice-period combo and template textbox. GuardarDatos writes the rows back into those
 * same lists and returns them joined. The template ids picked by the buttons are kept in fields
 * between those two calls. All three textboxes share one TextChanged handler that keeps a grey
 * placeholder in any empty box, so the save checks must treat that placeholder as empty.
 */
using Comun.PantillasWord;
using Comun.PlantillasAgenda;
using Comun.PlantillasCorreo;
using Modelo.Entidades;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class RecordatoriosAbogados : UserControl
    {

        #region Variables
        /// <summary>
        /// Context handed to the template pickers and lookups; instancia and numEmpresa must be set
        /// before CargarDatos or any picker button is used.
        /// </summary>
        public Operador operador { get; set; }
        public string instancia { get; set; }
        public int numEmpresa { get; set; }
        public config configurador { get; set; }
        /// <summary>
        /// Template ids for the email and SMS rows, set by CargarDatos or the picker buttons and
        /// read by GuardarDatos; null means no template chosen.
        /// </summary>
        private int? _idPlantillaCorreo = null;
        private int? _idPlantillaSms = null;
        /// <summary>
        /// Stored by both CargarDatos and GuardarDatos and passed into ModificarRecordatorios when
        /// saving.
        /// </summary>
        private OrigenRecordatorio _origen;
        private int _idActuacion;
        #endregion

        #region Constructores
        public RecordatoriosAbogados()
        {
            InitializeComponent();
            // All three notice combos get the same period list, so SincronizarChecksAvisos can
            // tick matching items in any of them.
            cbxAvisoCorreoAbogados.Properties.Items.AddRange(Auxiliar.AuxRecordatorios.PERIODOS);
            cbxAvisoSMSAbogados.Properties.Items.AddRange(Auxiliar.AuxRecordatorios.PERIODOS);
            cbxAvisoWordAbo.Properties.Items.AddRange(Auxiliar.AuxRecordatorios.PERIODOS);
            // Index 0 saves as PlantillaWordAbogado and index 1 as Word; CargarDatos maps back the
            // same way.
            cbxIncluirWordAbo.Items.AddRange(new string[] { "Todas las Actuaciones", "Act. con Fecha y Tipo de" });
            cbxIncluirWordAbo.SelectedIndex = 0;
            cbxAvisoWordAbo.ResetText();
            AplicarEstiloTextoVacio(); // Aplicar estilo al TextBox
        }

        private void AplicarEstiloTextoVacio()
        {
            RecordatoriosAutomaticos.AplicarTextoATextBox(txtRecordatorioCorreoAbogados, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(txtRecordatorioSMSAbogado, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(txtRecordatorioWordAbo, " Selecciona una plantilla ", true);
        }
        #endregion

        #region Principales
        /// <summary>
        /// Only fills a row when its list has data; rows with nothing stored keep whatever the
        /// controls already show.
        /// </summary>
        public void CargarDatos(int idActuacion, OrigenRecordatorio origen)
        {
            _idActuacion = idActuacion;
            _origen = origen;
            // The email row is loaded only when the first stored reminder has a template id, so
            // the Checked value set below is always true here.
            if (Recordatorios.RecordatorioAbogados.Count > 0 && Recordatorios.RecordatorioAbogados.First().Idplantilla.HasValue)
            {
                chkRecordatorioCorreoAbogados.Checked = (Recordatorios.RecordatorioAbogados.Count > 0) && (Recordatorios.RecordatorioAbogados.First().Idplantilla.HasValue);
                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoAbogados, Recordatorios.RecordatorioAbogados);
                _idPlantillaCorreo = Recordatorios.RecordatorioAbogados.First().Idplantilla;
                if (_idPlantillaCorreo.HasValue)
                {
                    // The textbox shows the template's name; if the lookup returns null the text
                    // is left as it was.
                    var recordatorio = ServicioCorreo.obtenerPlantilla(instancia, _idPlantillaCorreo.Value, false, false);
                    if (recordatorio != null)
                        txtRecordatorioCorreoAbogados.Text = recordatorio.nombre;
                }
                else txtRecordatorioCorreoAbogados.Text = "";
            }
            // The SMS row follows the same rule, with the name looked up from the agenda templates
            // instead of the mail templates.
            if (Recordatorios.RecordatorioAbogadosSms.Count > 0 && Recordatorios.RecordatorioAbogadosSms.First().Idplantilla.HasValue)
            {
                chkRecordatorioSMSAbogados.Checked = (Recordatorios.RecordatorioAbogadosSms.Count > 0) && (Recordatorios.RecordatorioAbogadosSms.First().Idplantilla.HasValue);
                Recordatorios.SincronizarChecksAvisos(cbxAvisoSMSAbogados, Recordatorios.RecordatorioAbogadosSms);
                _idPlantillaSms = Recordatorios.RecordatorioAbogadosSms.First().Idplantilla;
                if (_idPlantillaSms.HasValue)
                {
                    var recordatorio = ServicioRecordatorios.buscarPlantillasAgenda(instancia, numEmpresa, _idPlantillaSms.Value);
                    if (recordatorio != null)
                        txtRecordatorioSMSAbogado.Text = recordatorio.nombre;
                }
                else txtRecordatorioSMSAbogado.Text = "";
            }
            // The Word row loads whenever the list is non-empty; its checkbox is ticked only if
            // the first entry has a template path, e.g. an empty Plantilla loads the combos but
            // leaves it unchecked.
            if (Recordatorios.RecordatorioAbogadosWord.Count > 0)
            {
                chkRecordatorioWordAbogado.Checked = (Recordatorios.RecordatorioAbogadosWord.Count > 0) && (!String.IsNullOrEmpty(Recordatorios.RecordatorioAbogadosWord.First().Plantilla));
                Recordatorios.SincronizarChecksAvisos(cbxAvisoWordAbo, Recordatorios.RecordatorioAbogadosWord);
                txtRecordatorioWordAbo.Text = Recordatorios.RecordatorioAbogadosWord.First().Plantilla;
                cbxIncluirWordAbo.SelectedIndex = Recordatorios.RecordatorioAbogadosWord.First().TipoRecordatorio == TipoRecordatorios.PlantillaWordAbogado ? 0 : 1;
            }
        }
        /// <summary>
        /// Rows that are ticked with a template are updated through ModificarRecordatorios; the
        /// rest have every stored entry marked Eliminar instead of being removed from the lists.
        /// </summary>
        public List<Recordatorio> GuardarDatos(int idActuacion, OrigenRecordatorio origen)
        {
            _idActuacion = idActuacion;
            _origen = origen;

            // Both "" and the placeholder are tested because clearing the box makes TextChanged
            // write the placeholder back, so an unticked or cleared row normally holds the
            // placeholder text.
            if (chkRecordatorioCorreoAbogados.Checked && txtRecordatorioCorreoAbogados.Text != "" && txtRecordatorioCorreoAbogados.Text != " Selecciona una plantilla ") //Si hay texto + Check
                Recordatorios.RecordatorioAbogados = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioAbogados, cbxAvisoCorreoAbogados, DestinatarioRecordatorio.Abogado, TipoRecordatorios.Correo, _idPlantillaCorreo, null);
            else Recordatorios.RecordatorioAbogados.ForEach(item => item.TipoInsercion = TipoInserccion.Eliminar); //No Hay texto ni check

            // The SMS row is judged by its template id rather than its text.
            if (chkRecordatorioSMSAbogados.Checked && _idPlantillaSms.HasValue) //Si hay texto + Check
                Recordatorios.RecordatorioAbogadosSms = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioAbogadosSms, cbxAvisoSMSAbogados, DestinatarioRecordatorio.Abogado, TipoRecordatorios.SMS, _idPlantillaSms, null);
            else Recordatorios.RecordatorioAbogadosSms.ForEach(item => item.TipoInsercion = TipoInserccion.Eliminar); //No Hay texto ni check

            // The template path in the textbox is what is saved for the Word row.
            if (chkRecordatorioWordAbogado.Checked && txtRecordatorioWordAbo.Text != "" && txtRecordatorioWordAbo.Text != " Selecciona una plantilla ") //Si hay texto + Check
                Recordatorios.RecordatorioAbogadosWord = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioAbogadosWord, cbxAvisoWordAbo, DestinatarioRecordatorio.Abogado,
                    cbxIncluirWordAbo.SelectedIndex == 0 ? TipoRecordatorios.PlantillaWordAbogado : TipoRecordatorios.Word, _idPlantillaCorreo, txtRecordatorioWordAbo.Text);
            else Recordatorios.RecordatorioAbogadosWord.ForEach(item => item.TipoInsercion = TipoInserccion.Eliminar); //No Hay texto ni check

            // The returned list is email, then SMS, then Word, and includes entries marked
            // Eliminar so the caller can act on them.
            List<Recordatorio> listaCompleta = new List<Recordatorio>();
            listaCompleta.AddRange(Recordatorios.RecordatorioAbogados);
            listaCompleta.AddRange(Recordatorios.RecordatorioAbogadosSms);
            listaCompleta.AddRange(Recordatorios.RecordatorioAbogadosWord);
            return listaCompleta;
        }


        /// <summary>
        /// Each panel is flipped on its own, so the two only stay in step because Load hides both
        /// first.
        /// </summary>
        public void CambiarVisibilidadPanelesAdiccionales()
        {
            pnlRecordatorioSms.Visible = !pnlRecordatorioSms.Visible;
            pnlRecordatorioWord.Visible = !pnlRecordatorioWord.Visible;
        }
        #endregion

        #region RecordatoriosLoad
        private void RecordatoriosAbogados_Load(object sender, EventArgs e)
        {
            pnlRecordatorioSms.Visible = pnlRecordatorioWord.Visible = false;
        }
        #endregion

        #region CheckBox.CorreoAbogados
        /// <summary>
        /// Unticking clears the row; setting the text to "" makes the shared TextChanged handler
        /// put the placeholder back.
        /// </summary>
        private void chkRecordatorioCorreoAbogados_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioCorreoAbogados.Checked)
            {
                txtRecordatorioCorreoAbogados.Text = "";
                cbxAvisoCorreoAbogados.ResetText();
                _idPlantillaCorreo = 0;
            }
        }

        private void btnPlantillaRecordatorioCorreo_Click(object sender, EventArgs e)
        {
            // Opened in selection mode; on OK both the template's id and its name are taken from
            // the dialog.
            frmPlantillasCorreo plantillasCorreo = new frmPlantillasCorreo(instancia, numEmpresa, operador,true,configurador, false);
            plantillasCorreo.Seleccionar = true;
            plantillasCorreo.WindowState = FormWindowState.Normal;
            plantillasCorreo.StartPosition = FormStartPosition.CenterScreen;
            if (plantillasCorreo.ShowDialog(this) == DialogResult.OK) //Capturamos la ID de la plantilla de correo
            {
                _idPlantillaCorreo = plantillasCorreo.Plantilla.Id;
                txtRecordatorioCorreoAbogados.Text = plantillasCorreo.Nombre; //El TextBox de correo recoge el nombre de la plantilla que se ha elegido
                // Ticking after a pick does not clear anything, because the CheckedChanged handler
                // only acts on unticking.
                chkRecordatorioCorreoAbogados.Checked = true;
            }
        }
        #endregion

        #region CheckBox.SmsAbogados
        private void chkRecordatorioSMSAbogados_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioSMSAbogados.Checked)
            {
                txtRecordatorioSMSAbogado.Text = "";
                cbxAvisoSMSAbogados.ResetText();
                _idPlantillaSms = null;
            }
        }

        private void btnPlantillaRecordatorioSMS_Click(object sender, EventArgs e)
        {
            // On OK the name and id both come from PlantillaSeleccionada.
            frmPlantillasAgenda plantillaSMS = new frmPlantillasAgenda(instancia, numEmpresa, TipoRecordatorio.Recordatorio, true, false);
            if (plantillaSMS.ShowDialog(this) == DialogResult.OK)//Capturamos la ID del SMS
            {
                txtRecordatorioSMSAbogado.Text = plantillaSMS.PlantillaSeleccionada.nombre; //El TextBox SMS recoge el nombre de la plantilla que se ha elegido
                _idPlantillaSms = plantillaSMS.PlantillaSeleccionada.id;
                chkRecordatorioSMSAbogados.Checked = true;
            }
        }
        #endregion

        #region CheckBox.WordAbogado
        private void chkRecordatorioWordAbogado_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioWordAbogado.Checked)
            {
                txtRecordatorioWordAbo.Text = "";
                cbxAvisoWordAbo.ResetText();
                // Unticking also resets the include choice to index 0.
                cbxIncluirWordAbo.SelectedIndex = 0;
            }
        }
        private void btnPlantillaAbogadoWord_Click(object sender, EventArgs e)
        {
            int idActuacion = 0;
            List<string> rutasAuxiliares = null;

            // Opened with actuación 0 and no extra paths, listing the lawyer templates.
            frmSelecPlantilla plantillaWord = new frmSelecPlantilla(instancia, numEmpresa, PlantillasWord.Auxiliar.TipoPlantilla.PlantillasPorTipo(tipoPlantilla.Abogados, 0), false, idActuacion,tipoPlantillaPredef.Generica,null,rutasAuxiliares);
            if (plantillaWord.ShowDialog(this) == DialogResult.OK)//Capturamos la Ruta de la Plantilla
            {
                int _id = plantillaWord.SelectedId(true);
                // A returned id of -1 ends the handler with no change, even though the dialog
                // returned OK.
                if (_id == -1) return;
                txtRecordatorioWordAbo.Text = plantillaWord.SelectedFile();
                // An empty path from the dialog leaves the checkbox as it was.
                if (txtRecordatorioWordAbo.Text != "") chkRecordatorioWordAbogado.Checked = true;
            }
        }
        #endregion

        #region PlantillaTextbox
        /// <summary>
        /// Used by all three template textboxes, so sender picks which box is updated.
        /// </summary>
        private void txtRecordatorioCorreoAbogados_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                // Si está vacío, se restablece el texto provisional
                if (string.IsNullOrEmpty(txt.Text))
                {
                    // This assignment raises TextChanged again; on that pass the text is not
                    // empty, so the handler does not loop.
                    txt.Text = " Selecciona una plantilla ";
                }

                // Gris para el texto provisional, negro para el resto
                txt.ForeColor = (txt.Text == " Selecciona una plantilla ") ? System.Drawing.Color.Gray : System.Drawing.Color.Black;
            }
        }
        #endregion
    }
}
