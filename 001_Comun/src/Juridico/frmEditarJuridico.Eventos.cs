/*
 * Event handlers and helpers for a form that edits one record, whose kind (clients, experts,
 * procurators, opposing parties and others) is held in `tipo` and whose key is `icodigo`. They lay
 * out the nationality field and its neighbours for each kind, let users edit combo value lists,
 * and check bank accounts as IBANs before saving. They also link lawyers and procurators to a
 * Lexnet recipient and send mail to stored addresses after checking them against the blocked list.
 * ValidarCuentaBanco writes the `guardar` flag, which btnAceptar_Click resets before calling
 * guardarDatos and reads afterwards. Load runs inicializar, and any close without an OK result
 * runs cancelar.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs;
using Modelo.Entidades;
using static Modelo.Entidades.Comunicaciones;
using Modelo.Factorias;
using Modelo.Lexnet.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContrarios;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Controles;
using Controles.IxraLix;
using Controles.Auxiliar.Extensiones;
using static Modelo.Lexnet.GlobalesLexnet;
using static Comun.Juridico.AuxiliarJuridico;
using Comun.Seleccion;
using Modelo.Properties;
using Comun.Auxiliar;
using Comun.Clientes.Formularios;
using Comun.ZalvaZa.formularios;
using Comun.Lexnet;

namespace Comun.Juridico
{
    public partial class frmEditarJuridico : MNMainForm
    {
        /// <summary>
        /// Moves mnNacionalidad into the row of mnPais, depending on the record kind. Kinds not
        /// listed leave the layout untouched.
        /// </summary>
        private void recolocarNacionalidad()
        {
            switch (tipo)
            {

                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes:
                    // For clients the field appears only when this setting is on. mnPais stays
                    // visible, and the field takes the next tab position after it.
                    if (configuracion.bvernacionalidadcontrarios)
                    {
                        mnNacionalidad.Top = mnPais.Top;
                        // Spans from the left edge of mnPoblacion to the right edge of
                        // mnProvincia. For example, Poblacion.Left 200 and Provincia.Left 350 with
                        // width 140 give a width of 290.
                        mnNacionalidad.Width = mnProvincia.Left + mnProvincia.Width - mnPoblacion.Left;
                        mnNacionalidad.Left = mnPoblacion.Left;

                        mnNacionalidad.Visible = true;
                        mnNacionalidad.TabIndex = mnPais.TabIndex + 1;
                    }
                    break;
                // For experts the nationality field takes mnPais's place and tab index, and mnPais
                // is hidden.
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                    mnNacionalidad.Top = mnPais.Top;
                    mnNacionalidad.Width = mnPais.Width;
                    mnNacionalidad.Left = mnPais.Left;
                    mnNacionalidad.Visible = true;
                    mnNacionalidad.TabIndex = mnPais.TabIndex;
                    mnPais.Visible = false;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:

                    // Procurators use a fixed column width of 138 with 5-pixel gaps. mnDireccion
                    // spans three columns and two gaps (138*3+10 = 424), and mnNombre spans two
                    // (138*2+5 = 281), so mnNIF lands in the next column. mnNacionalidad keeps its
                    // existing Left here.
                    int iancho = 138;
                    mnNacionalidad.Top = mnPais.Top;
                    mnNacionalidad.Width = iancho;
                    mnPais.Visible = false;
                    mnCCCuentaBancaria.Visible = false;
                    // mnCCCInm replaces the bank account field and sits 5 pixels right of the
                    // nationality field.
                    mnCCCInm.Visible = true;
                    mnCCCInm.Top = mnNacionalidad.Top;
                    mnCCCInm.Left = mnNacionalidad.Left + mnNacionalidad.Width + 5;
                    mnFechaAlta.Visible = true;
                    mnFechaAlta.Width = iancho;
                    mnFechaAlta.Top = mnColegiado.Top;
                    mnFechaAlta.Left = mnColegiado.Left;
                    mnDireccion.Width = iancho * 3 + 10;
                    mnNombre.Width = iancho * 2 + 5;
                    mnNIF.Width = iancho;
                    mnNIF.Left = mnNombre.Width + mnNombre.Left + 5;
                    mnCodPostal.Width = iancho;
                    mnPoblacion.Width = iancho;
                    mnPoblacion.Left = mnCodPostal.Left + mnCodPostal.Width + 5;
                    mnProvincia.Width = iancho;
                    mnProvincia.Left = mnPoblacion.Left + mnPoblacion.Width + 5;
                    mnEstado.Visible = false;
                    mnLexnet.Visible = false;
                    mnNacionalidad.Visible = true;
                    mnNacionalidad.TabIndex = mnPais.TabIndex;
                    break;
                // For opposing parties the nationality field takes mnPais's place, and the bank
                // account field is moved 10 pixels to its right so the two don't overlap.
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    mnNacionalidad.Top = mnPais.Top;
                    mnNacionalidad.Width = mnPais.Width;
                    mnNacionalidad.Left = mnPais.Left;
                    mnNacionalidad.Visible = true;
                    mnNacionalidad.TabIndex = mnPais.TabIndex;
                    mnPais.Visible = false;
                    mnCCCuentaBancaria.Left = mnNacionalidad.Left + mnNacionalidad.Width + 10;
                    break;
            }

        }

        /// <summary>
        /// Chooses the list to edit from the control's name, which must match one of these strings
        /// exactly as spelled. It opens the value editor modally, backed either by a .dat file or
        /// by a table and column, then reloads that combo. Unknown names do nothing.
        /// </summary>
        protected void editarValoresCombo(string nombreCombo)
        {
            frmSeleccionarComboValores frm;
            switch (nombreCombo)
            {

                case "mnEspecialidadPersonal":
                    frm = new frmSeleccionarComboValores(instancia, 0, "CboEspecialidad.dat");
                    frm.ShowDialog();
                    this.CargarEspecialidad(false);
                    break;
                case "mnTipoPerito":
                    frm = new frmSeleccionarComboValores(instancia, 0, "peritos", "tipoperito");
                    frm.ShowDialog();
                    this.CargarTiposPeritos(false);
                    break;

                case "mnTipoAsegudaro":
                    frm = new frmSeleccionarComboValores(instancia, 0, "Asegurados", "tipo");
                    frm.ShowDialog();
                    this.CargarTiposAsegurados(false);
                    break;

                case "mnEstado":
                    frm = new frmSeleccionarComboValores(instancia, 0, "ficheros", "estado");
                    frm.ShowDialog();
                    this.CargarEstados(false);
                    break;
            }
        }

        /// <summary>
        /// Empty or null input gives "". A 24-character value is returned unchanged. Anything else
        /// goes through calcularIban, and the input is returned as typed when that yields an empty
        /// result.
        /// </summary>
        private object ComprobarCuentaBanco(string cuentaBanco)
        {
            string cuenta = "";
            if (!string.IsNullOrEmpty(cuentaBanco))
            {
                if (cuentaBanco.Length == 24) return cuentaBanco;
                else
                {
                    cuenta = Modelo.Conversores.Contabilidad.calcularIban(cuentaBanco);
                    if (!string.IsNullOrEmpty(cuenta)) return cuenta;
                    else return cuentaBanco;
                }
            }
            return cuenta;
        }

        /// <summary>
        /// Hyphens are removed and letters uppercased before validation, so the returned value is
        /// always in this cleaned form. A correct or empty IBAN returns at once without touching
        /// guardar.
        /// </summary>
        private string ValidarCuentaBanco(string cuentaBanco)
        {
            cuentaBanco = cuentaBanco.Replace("-", "").ToUpper();
            Modelo.Conversores.Contabilidad.EstadoIBAN estadoIBAN = Modelo.Conversores.Contabilidad.ValidarIBAN(cuentaBanco);
            if (estadoIBAN != Modelo.Conversores.Contabilidad.EstadoIBAN.IBANCorrecto &&
                estadoIBAN != Modelo.Conversores.Contabilidad.EstadoIBAN.IBANVacio)
            {
                bool bsalir = false;
                // Each known error state asks a Yes/No question, and the answer becomes guardar.
                // Any other state returns the cleaned value and leaves guardar as it was.
                switch (estadoIBAN)
                {
                    case Modelo.Conversores.Contabilidad.EstadoIBAN.CodigoPais:
                        bsalir = MessageBox.Show(this, ERROR_IBAN_CODPAIS, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        break;
                    case Modelo.Conversores.Contabilidad.EstadoIBAN.DigitoControl:
                        bsalir = MessageBox.Show(this, ERROR_IBAN_DIGITOCONTROL, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        break;
                    case Modelo.Conversores.Contabilidad.EstadoIBAN.CuentaIncorrecta:
                        bsalir = MessageBox.Show(this, ERROR_IBAN_CUENTAINCORRECTA, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        break;
                    case Modelo.Conversores.Contabilidad.EstadoIBAN.IBANIncorrecto:
                        bsalir = MessageBox.Show(this, ERROR_IBAN_IBANINCORRECTO, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        break;
                    default:                        
                        return cuentaBanco;
                }
                guardar = bsalir;
                if (bsalir)
                {
                    // On Yes, only IBANIncorrecto is rebuilt. Other accepted states keep the
                    // cleaned value.
                    if (estadoIBAN != Modelo.Conversores.Contabilidad.EstadoIBAN.IBANIncorrecto) return cuentaBanco;
                    // Lengths other than 20 that are under 24 can't be rebuilt, so they are kept
                    // as typed.
                    if (cuentaBanco.Length != 20 && cuentaBanco.Length < 24) return cuentaBanco;
                    // A 20-character account is used directly. A value of 24 or more drops its
                    // first four characters and takes the next 20, so "XX00" followed by 20 digits
                    // yields those 20 digits for calcularIban.
                    return Modelo.Conversores.Contabilidad.calcularIban(cuentaBanco.Length == 20 ? cuentaBanco : cuentaBanco.Substring(4, 20));
                }
                // Answering No to an incorrect IBAN asks a second time with the account-incorrect
                // message. Yes then sets guardar again and keeps the cleaned value unchanged.
                if (estadoIBAN == Modelo.Conversores.Contabilidad.EstadoIBAN.IBANIncorrecto)
                    guardar = MessageBox.Show(this, ERROR_IBAN_CUENTAINCORRECTA, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }

            return cuentaBanco;
        }

        /// <summary>
        /// Only lawyers and procurators can be linked, each with its own search mode; other kinds
        /// throw before any dialog opens. Cancelling the search keeps the previous link and text.
        /// </summary>
        void enlazarLexnet()
        {
            frmBuscarDestinatario frm = null;
            
            switch (tipo)
            {
                
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    frm = new frmBuscarDestinatario(frmBuscarDestinatario.Comportamiento.especifico, Modelo.Lexnet.Datos.CatalogosLexnet.TipoMensaje.Notificacion);
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    frm = new frmBuscarDestinatario(frmBuscarDestinatario.Comportamiento.procurador, Modelo.Lexnet.Datos.CatalogosLexnet.TipoMensaje.Notificacion);
                    break;
                default:
                    throw new Exception("Este tipo de fichero no se puede enlazar con Lexnet");
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                sujetoLexnet = frm.Destinatario;


                // The chosen recipient is kept in sujetoLexnet and shown in the field, formatted
                // with propiedades.
                mnLexnet.Valor = sujetoLexnet.ToString(propiedades);
            }
            
        }

        /// <summary>
        /// Does nothing until tipoTablaDireccion has a value, which is cast to the address table
        /// kind. The using block disposes the dialog when it closes.
        /// </summary>
        void EditarDireccion()
        {
            if (!tipoTablaDireccion.HasValue) return;
            using (frmEditarDireccion frm = new frmEditarDireccion(instancia, numEmpresa, icodigo, (Modelo.DAOs.DireccionesDao.tipoDireccion)tipoTablaDireccion))
            {
                frm.ShowDialog();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // guardarDatos runs first and guardar is read only afterwards. When guardar is false
            // (the IBAN was declined) the form stays open with no message. A non-empty error is
            // shown and also keeps the form open. guardar is set again first, so each Guardar
            // judges the IBAN it is given afresh.
            guardar = true;
            string error = guardarDatos();
            if (guardar)
            {
                // Setting DialogResult to OK closes the modal form, and FormClosing then skips
                // cancelar.
                if (string.IsNullOrEmpty(error)) this.DialogResult = System.Windows.Forms.DialogResult.OK;
                else MessageBoxHelper.ShowInfo(error);
            }
        }

        private void tabPrincipal_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Every tab change reloads the grids through CargarRejillas.
            CargarRejillas();
        }

        private void btnOpciones_Click(object sender, EventArgs e)
        {
            // The menu is anchored at the button's bottom-right corner and opens downward to the
            // left.
            mnuOpciones.Show(btnOpciones, new Point(btnOpciones.Width, btnOpciones.Height), ToolStripDropDownDirection.BelowLeft);
        }

        #region Regitros RGPD


        /// <summary>
        /// For contrarios, procurators, clients and insured records, only the mail type is chosen
        /// and the sender's text is ignored, so the address comes from the stored list. For other
        /// kinds, the sender's text is used when the sender is a TextEdit, and mnMail's value when
        /// the cast throws.
        /// </summary>
        void mandarCorreo(object sender)
        {
            string correo = "";
            Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo? tipo = null;

            if (this.tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios) tipo = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Contrario;
            else if (this.tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores) tipo = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Procurador;
            else if (this.tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes) tipo = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Cliente;
            else if (this.tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado) tipo = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Asegurado;
            else
            {
                try
                {
                    if (!string.IsNullOrEmpty(((TextEdit)sender).Text)) correo = ((TextEdit)sender).Text;
                }
                catch
                {
                    correo = (string)mnMail.Valor;
                }
            }

            // An empty address means a lookup of the record's principal addresses. When there is
            // no mail type, no lookup is made and the "email missing" message appears.
            if (correo == "")
            {

                // Types outside the list keep no stored addresses.
                DataTable correos = tipo.HasValue ? Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremailPrincipal(instancia, numEmpresa, (int)tipo, icodigo) : null;
                if (correos == null || correos.Rows.Count == 0)
                {
                    Auxiliar.MessageBoxHelper.ShowInfo("Para enviar un correo debe estar cubierto en la ficha el campo email.");
                    return;
                }
                else if (correos.Rows.Count > 1)
                {
                    List<string> correosBloqueados = new List<string>();
                    foreach (DataRow dr in correos.Rows)
                    {
                        correosBloqueados.Add(dr["email"].ToString());
                    }

                    //esto muestra lo que han puesto bloqueado
                    List<string> info = Auxiliar.EnviarDatos.ComprobarCorreosBloqueados(numEmpresa, correosBloqueados, true);
                    if (info.Count == 0)
                        return;
                    foreach (string texto in info)
                    {
                        // Entries are joined with a trailing separator: ["a@x", "b@y"] gives "a@x;
                        // b@y; ".
                        correo += texto + "; ";
                    }


                }
                else
                {
                    // A single address is checked against the email block list. If it is blocked,
                    // a warning is shown and nothing is sent.
                    if (Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.email, correos.Rows[0]["email"].ToString()))
                    {
                        MessageBoxHelper.ShowWarning(Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.TextoValorBloqueado(Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.email, correos.Rows[0]["email"].ToString(), false));
                        return;
                    }
                    correo = correos.Rows[0]["email"].ToString();
                }

            }
            // Sends for this company and operator, using the address typed, chosen or built above.
            Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, operador, correo);
        }

        private void nuevoCorreoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mandarCorreo(sender);
        }

        private void imprimirEnWordToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Close leaves DialogResult other than OK, so FormClosing runs cancelar.
            this.Close();
        }
        #endregion
        private void btnPoder_Click(object sender, EventArgs e)
        {

            // Lists the powers for this record in grid-only view, told which record kind is
            // asking.
            frmSeleccionarFichero frm = new frmSeleccionarFichero(contexto, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Poderes, false, icodigo);
            frm.TipoFicheroQueHaceLaPeticion = tipo;
            frm.tipoVista = AuxiliarJuridico.TipoVista.SoloRejilla;
            frm.ShowDialog();
        }

        private void mnMail_GestionDirCorreo_Click(object sender, EventArgs e)
        {

            // An empty seed opens address management with nothing typed.
            GestionCorreo("");
        }

        private void mnMail_GestionDirCorreo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // A printable key opens address management seeded with that character. When
                // GestionCorreo returns true, the key is swallowed so it doesn't also reach the
                // field. Control keys such as Backspace pass through.
                if (GestionCorreo(e.KeyChar.ToString())) e.Handled = true;
            }
        }

        private void frmEditarJuridico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts as Accept, except when the focused control is a RichTextBox, where
                // Enter must insert a line break.
                if (!(ControlExt.FindFocusedControl(this.ActiveControl) is RichTextBox))
                {
                    btnAceptar.PerformClick();
                    e.Handled = true;
                }
            }
        }



        /// <summary>
        /// Shared handler for a context menu item. SourceControl is the control the menu was opened
        /// on; anything but an MNComboBox is ignored, and the combo's Name picks the list to edit.
        /// </summary>
        private void EditarListasCombo(object sender, EventArgs e)
        {
            if (!(((ContextMenu)((MenuItem)sender).Parent).SourceControl is MNComboBox)) return;
            MNComboBox combo = (MNComboBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            editarValoresCombo(combo.Name);
        }

        private void frmEditarJuridico_Load(object sender, EventArgs e)
        {
            inicializar();
        }
        
        private void frmEditarJuridico_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close other than an accepted save runs cancelar, including the Cancel button
            // and the window's close box.
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                cancelar();
            }
        }

        private void mnLexnet_KeyDown(object sender, KeyPressEventArgs e)
        {
            // Any printable character opens the Lexnet search; control keys are ignored.
            if (!char.IsControl(e.KeyChar))
            {
                enlazarLexnet();
            }
        }

        private void mnLexnet_DblClick(object sender, EventArgs e)
        {
            enlazarLexnet();
        }

        private void campoMovil_DoubleClick(object sender, EventArgs e)
        {

            // Double-click starts the mobile-number block handling with no typed character.
            bloqueoMovil("");
        }

        private void campoMovil_KeyDown(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // A printable key starts the same handling, seeded with that character.
                bloqueoMovil(e.KeyChar.ToString());
            }
        }

        private void alertaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Creates an alert tied to this record's kind and code.
            frmAltaAlertaFicha frm = new frmAltaAlertaFicha(instancia, numEmpresa, configuracion, tipo, icodigo);
            frm.ShowDialog();
        }

        private void mnuConfigurarComunicaciones_Click(object sender, EventArgs e)
        {           
            frmConfigurarComunicaciones frm = null;
            // Only clients, procurators and opposing parties map to an implicated-party kind.
            // Others throw NotImplementedException before any dialog opens.
            switch (tipo)
            {
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes:
                    frm = new frmConfigurarComunicaciones(instancia, numEmpresa, configuracion, operador, this.icodigo, TiposImplicado.Cliente);
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    frm = new frmConfigurarComunicaciones(instancia, numEmpresa, configuracion, operador, this.icodigo, TiposImplicado.Procurador);
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    frm = new frmConfigurarComunicaciones(instancia, numEmpresa, configuracion, operador, this.icodigo, TiposImplicado.Contrario);
                    break;
                default:
                    throw new NotImplementedException("Este tipo de fichero no puede configurar comunicaciones");
            }


            frm.ShowDialog();

        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            mnuConfiguracion.Show(btnConfiguracion, new Point(btnConfiguracion.Width, btnConfiguracion.Height), ToolStripDropDownDirection.BelowLeft);
        }

        private void campoDireccion_DoubleClick(object sender, EventArgs e)
        {
            EditarDireccion();
        }

        private void campoDireccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A printable key opens the address editor, as a double-click does.
            if (!char.IsControl(e.KeyChar)) EditarDireccion();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components before the base form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
