/*
 * A base form that adds a colour style, Escape to cancel, an Enter event, window size and state
 * kept in the registry, and dropping of files or mails raised through one event. Registry state is
 * read in OnCreateControl, before the form is shown, and written in OnFormClosing. OnLoad first
 * closes a form marked invalid, either by InvalidarForm or by the base class's static flag.
 * Otherwise it prepares dropping by turning AllowDrop off on child controls so drops land on the
 * form, except inside containers listed by type or name. OnDragEnter, OnDragOver and OnDragDrop
 * then filter data by the three Acepta flags.
 */
using Controles.Auxiliar.Extensiones;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Controles.DragDrop;

namespace Controles.IxraLix
{
    public class LorreVik : MNInvalidableForm
    {
        //PARA ORDENAR EL DRAG&DROP
        private readonly List<string> _tiposConGestionPropiaDragDrop = new List<string>()
        {
            { "pnlListaActuaciones" },
            { "pnlPestañaDocumentacion" }, //OJO en una ventana flotant que carga el control opcprsGridD
            { "pnlDocumentos" }
        };

        /// <summary>
        /// Names of individual controls whose children are left alone by DeshabilitarAlowDrop. The
        /// private list above does the same by type name.
        /// </summary>
        [Browsable(false)]
        public List<string> FormulariosConGestionaDragDrop { get; set; } = new List<string>();
        //FIN PARA ORDENAR EL DRAG&DROP

        public enum EEstilo
        {
            /// <summary>
            /// Only four distinct values; every other name is an alias of one of them, and only
            /// Blanco, Claro and Oscuro change BackColor.
            /// </summary>
            Defecto,
            Blanco,
            Claro,
            Oscuro,
            Dialogo = Defecto,
            AlturaPequeña = Defecto,
            Azul = Claro,
            Secundario = Claro,
            OscuroVerde = Oscuro,
            Borde_Titulo = Defecto,
            Normal = Defecto,
            ModalFijo = Defecto,
            LorreVikGestion = Defecto,
            LimpioNoDialog = Defecto,
            LibreSizeBorder = Defecto,
            Lanbevia = Defecto,
            Inferior = Defecto,
            Caption = Defecto,
            Verde = Oscuro,
            Gris = Claro
        };

        /// <summary>
        /// Backing delegate for OnAceptar, raised from OnKeyDown when Enter is pressed.
        /// </summary>
        private EventHandler _OnAceptar;
        public event EventHandler OnAceptar
        {
            add
            {
                _OnAceptar += value;
                // KeyPreview lets the form's OnKeyDown see Enter before the focused child takes
                // it; removing handlers does not turn it back off.
                KeyPreview = true;
            }
            remove
            {
                _OnAceptar -= value;
            }
        }

        bool _cerrarConEscape = false;

        [System.ComponentModel.DefaultValue(false)]
        public bool cerrarConEscape
        {
            get { return _cerrarConEscape; }
            set
            {
                _cerrarConEscape = value;
                // Escape must also reach the form's OnKeyDown while a child has focus; setting
                // false leaves KeyPreview on.
                if (_cerrarConEscape) KeyPreview = true;
            }
        }

        EEstilo _Estilo = EEstilo.Defecto;

        public LorreVik()
            : this(EEstilo.Blanco)
        { }

        /// <summary>
        /// The parameterless constructor chains here. This registers with AuxIxraLix and adds Shown
        /// handlers: a forced garbage collection and, in development mode, the full type name
        /// appended to the caption.
        /// </summary>
        public LorreVik(EEstilo Estilo)
        {
            AuxIxraLix.RegisterIxraLix();
            Shown += (object sender, EventArgs args) =>
            {
                GC.Collect();
            };
            if (Modelo.Configuracion.ObtenerConfiguracion.ModoDesarrollo)
                Shown += (object sender, EventArgs args) =>
                {
                    Text = Text + string.Format(" | <{0}>",GetType().FullName);
                };
        }

        [System.ComponentModel.DefaultValue(EEstilo.Defecto)]
        public EEstilo Estilo
        {
            get { return _Estilo; }
            set
            {
                
                _Estilo = value;
                // Hides the size grip for every style. Defecto and its aliases leave BackColor
                // unchanged; Gris, being Claro, gives 240 grey, and Verde, being Oscuro, gives
                // 225.
                SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
                switch (_Estilo)
                {
                    case EEstilo.Claro:
                        BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                        break;
                    case EEstilo.Oscuro:
                        BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
                        break;
                    case EEstilo.Blanco:
                        BackColor = Color.White;
                        break;
                }

            }
        }

        [Description("Propiedad para indicar que el formulario permite arrastrar correos de Mn, para gestionarlos se debe controlar el evento DragAndDropDatosMn")]
        [DefaultValue(false)]
        public bool AceptaCorreos { get; set; }

        [Description("Propiedad para indicar que el formulario permite arrastrar correos de outlook, para gestionarlos se debe controlar el evento DragAndDropDatosMn")]
        [DefaultValue(false)]
        public bool AceptaCorreosOutlook { get; set; }

        [Description("Propiedad para indicar que el formulario permite arrastrar documentos, para gestionarlos se debe controlar el evento DragAndDropDatosMn")]
        [DefaultValue(false)]
        public bool AceptaDocumentos { get; set; }

        [Description("Se lanza cuando se produce el evento de arrastrar datos al formulario controlando el tipo de arrastre que esta permitido en el formulario")]
        public event DragAndDropMnEventHandler DragAndDropDatosMn;
        private const string ClaveEstadoVentana = "EstadoVentana";
        private const string ClaveAnchuraVentana = "Ancho";
        private const string ClaveAlturaVentana = "Alto";


        /// <summary>
        /// Only two behaviours exist. Any value other than No, Ninguno or Nunca equals
        /// RegistroWindows, so it saves and restores size and state.
        /// </summary>
        public enum eGuardarEstado
        {
            No,
            RegistroWindows,
            Ninguno = No,
            Nunca = No,
            Si = RegistroWindows,
            Siempre = RegistroWindows,
            Guardar = RegistroWindows,
            Registro = RegistroWindows,
            Completo = RegistroWindows,
            Todo = RegistroWindows,
            onClose = RegistroWindows,
            EstadoInicial = RegistroWindows,
            Dimensiones = RegistroWindows,
            Tamaño = RegistroWindows,
            Posicion = RegistroWindows,
            MinMax = RegistroWindows,
            PosicionDimensiones = RegistroWindows,
            POSICION_TAMAÑO = RegistroWindows,
            SoloPosiciónTamaño = RegistroWindows,
            TamanoYPosicion = RegistroWindows,
            TamañoPosicion = RegistroWindows,
            TamañoYPosicion = RegistroWindows,
            Solo_ClaveConfigIni = RegistroWindows,
            VersionNueva = RegistroWindows
        }
        public delegate void DragAndDropMnEventHandler(object sender, DragAndDropMnEventArgs e);

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Nothing is read at design time or for a disposed form.
            if (this.IsDisposed || this.DesignMode)
                return;
            // Restoring applies only to resizable or border-less forms; saving in OnFormClosing
            // has no such check.
            if (GuardarEstadoVentana == LorreVik.eGuardarEstado.RegistroWindows &&
                (FormBorderStyle == System.Windows.Forms.FormBorderStyle.Sizable ||
                FormBorderStyle == System.Windows.Forms.FormBorderStyle.SizableToolWindow ||
                FormBorderStyle == System.Windows.Forms.FormBorderStyle.None))
            {
                // Size is restored before re-centring, so CenterScreen and CenterParent use the
                // restored size. A non-numeric stored value makes Convert.ToInt32 throw.
                string temp = Auxiliar.Registro.leerClave(ClaveRegistro, ClaveAnchuraVentana);
                if (!string.IsNullOrEmpty(temp))
                    Width = Convert.ToInt32(temp);

                temp = Auxiliar.Registro.leerClave(ClaveRegistro, ClaveAlturaVentana);
                if (!string.IsNullOrEmpty(temp))
                    Height = Convert.ToInt32(temp);

                recolocarFormulario();

                // Window state is applied after size and position.
                temp = Auxiliar.Registro.leerClave(ClaveRegistro, ClaveEstadoVentana);
                if (!string.IsNullOrEmpty(temp))
                    WindowState = (FormWindowState)Convert.ToInt32(temp);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Closing before base.OnLoad means Load handlers never run for an invalidated form.
            if (FormInvalidado || formularioInvalidado)
            {
                Close();
            }
            else
            {
                base.OnLoad(e);
                // Child controls are only changed when some kind of drop is accepted; otherwise
                // the form simply gets AllowDrop false.
                if (AceptaCorreos || AceptaCorreosOutlook || AceptaDocumentos)
                    DeshabilitarAlowDrop(this);

                AllowDrop = AceptaCorreos || AceptaCorreosOutlook || AceptaDocumentos;
            }
        }

        /// <summary>
        /// Other StartPosition values keep the form's current Location.
        /// </summary>
        protected void recolocarFormulario()
        {
            if (StartPosition == FormStartPosition.CenterScreen)
            {
                CenterToScreen();
            }
            else if (StartPosition == FormStartPosition.CenterParent)
            {
                CenterToParent();
            }
        }

        /// <summary>
        /// Set by InvalidarForm and checked only in OnLoad, so it takes effect only if set before
        /// the form loads. The method's new modifier hides the base's static field of the same name
        /// inside this class.
        /// </summary>
        private bool formularioInvalidado;

        /// <summary>
        /// Marca este formulario como invalidado: al cargarse se cierra sin mostrarse.
        /// </summary>
        protected new void InvalidarForm()
        {
            formularioInvalidado = true;
        }

        protected void InvalidarFormulario(System.Windows.Forms.DialogResult resultado)
        {
            // Moves the window far outside normal screen coordinates before closing with the given
            // result.
            Location = new Point(-5000, -5000);
            DialogResult = resultado;
            Close();
        }
        /// <summary>
        /// Closes with Cancel unless another result is passed.
        /// </summary>
        protected void Cerrar(DialogResult resultado = DialogResult.Cancel)
        {
            DialogResult = resultado;
            Close();
        }

        [Browsable(true)]
        public eGuardarEstado GuardarEstadoVentana { get; set; }


        private string _claveRegistro = null;

        [Browsable(true)]
        public string ClaveRegistro
        {
            get
            {
                // A null or empty key falls back to a default that AuxIxraLix computes from this
                // form, and that default is then cached.
                if (string.IsNullOrEmpty(_claveRegistro))
                    _claveRegistro = AuxIxraLix.getClaveRegistroDefecto(this);
                return _claveRegistro;
            }
            set
            {
                _claveRegistro = value;
            }
        }


        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Base handlers run first, and e.Cancel is not checked, so state is written even when
            // closing is cancelled.
            base.OnFormClosing(e);
            if (GuardarEstadoVentana == eGuardarEstado.RegistroWindows)
            {
                // A minimised window saves nothing. A maximised one saves only its state (2),
                // leaving the previously stored width and height as the normal size.
                if (WindowState != FormWindowState.Minimized)
                {
                    Auxiliar.Registro.modificarClave(ClaveRegistro, ClaveEstadoVentana, ((int)WindowState).ToString());

                    if (WindowState != FormWindowState.Maximized)
                    {
                        Auxiliar.Registro.modificarClave(ClaveRegistro, ClaveAnchuraVentana, Width.ToString());
                        Auxiliar.Registro.modificarClave(ClaveRegistro, ClaveAlturaVentana, Height.ToString());
                    }
                }

            }

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Escape closes the form with Cancel, but only when cerrarConEscape is on.
            if (cerrarConEscape && e.KeyCode == Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }

            if (_OnAceptar != null && e.KeyCode == Keys.Return)
            {
                // Enter inside a RichTextBox, found through the FindFocusedControl extension,
                // stays with the text box instead of raising OnAceptar.
                if (ActiveControl != null && ActiveControl.FindFocusedControl() is RichTextBox)
                    e.Handled = false;
                else
                {
                    _OnAceptar(this, e);
                }
            }

        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // Copy is offered only for data of an accepted kind; the same test runs on enter and
            // on over.
            e.Effect = PermiteDragDrop(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = PermiteDragDrop(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            // Formats are tried in order: files, application mails, then FileGroupDescriptorW
            // mails. A branch is skipped when its flag is off, so data carrying several formats
            // can fall through to a later accepted one. The event fires only when the payload
            // holds at least one file name or mail id.
            DragAndDropMnEventArgs dragEvent = null;
            //Fichero
            if (AceptaDocumentos && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DragDropFicheros dragDrop = new DragDropFicheros(e.Data);
                if (dragDrop.FileNames.Count > 0)
                    dragEvent = new DragAndDropMnEventArgs(DragAndDropMnEventArgs.TipoDragAndDrop.Documentos, dragDrop);
            }
            else if (AceptaCorreos && e.Data.GetDataPresent(typeof(DragDropCorreos).FullName))
            {
                //http://www.codeproject.com/Articles/10829/How-to-create-custom-drag-n-drop-Data-Object-and-s
                DragDropCorreos dragDrop = e.Data.GetData(typeof(DragDropCorreos).FullName) as DragDropCorreos;
                // A missing or differently typed payload makes the null-conditional yield null,
                // which compares false, so no event is raised.
                if (dragDrop?.IdsCorreo.Count > 0)
                    dragEvent = new DragAndDropMnEventArgs(DragAndDropMnEventArgs.TipoDragAndDrop.Correos, dragDrop);
            }
            else if (AceptaCorreosOutlook && e.Data.GetDataPresent("FileGroupDescriptorW"))
            {
                DragDropOutlook dragDrop = new DragDropOutlook(e.Data);
                if (dragDrop.FileNames.Count > 0)
                    dragEvent = new DragAndDropMnEventArgs(DragAndDropMnEventArgs.TipoDragAndDrop.CorreosOutlook, dragDrop);
            }

            if (dragEvent != null)
                OnDragAndDropDatosMn(dragEvent);
        }

        private bool PermiteDragDrop(IDataObject data)
        {
            // Here the first format found decides: data with a file list is accepted only if
            // AceptaDocumentos is set, even if it also carries an accepted mail format.
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                return AceptaDocumentos;
            }
            else if (data.GetDataPresent(typeof(DragDropCorreos).FullName))
            {
                return AceptaCorreos;
            }
            else if (data.GetDataPresent("FileGroupDescriptorW"))
            {
                return AceptaCorreosOutlook;
            }
            else
                return false;
        }

        //Devuelve true si el tipo se gestiona por separado su dragAndDrop
        private bool EsTipoConDragAndDropPropio(Control control)
        {
            //OJO en la ventana flotante se debe atender la exclusiondrag&drop por el nombre del control opcprsGrid
            return _tiposConGestionPropiaDragDrop.Contains(control.GetType().Name) || FormulariosConGestionaDragDrop.Contains(control.Name);
        }
        //Esta función recorre los controles para deshabilitar el drop en los que no se especifique que lo quieren gestionar
        private void DeshabilitarAlowDrop(Control control)
        {
            if (this.IsDisposed || this.DesignMode)
                return;

            // The exemption is tested on the container being walked, not on c. Children of an
            // exempt container are neither recursed into nor changed, while the exempt container
            // itself is switched off by its own parent's pass.
            foreach (Control c in control.Controls)
            {
                //Los tipos que tienen gestion propia de drag & drop no se evalúan, se gestionan por separado
                if (!EsTipoConDragAndDropPropio(control) && c.HasChildren)
                {
                    // Recursion runs before the AllowDrop reset below, so a nested container
                    // briefly sets itself true at the end of its own call, then its parent sets it
                    // false.
                    DeshabilitarAlowDrop(c);
                }
                // WebBrowser controls keep their own drop setting.
                if (!EsTipoConDragAndDropPropio(control) && !(c is WebBrowser))
                    c.AllowDrop = false;
            }
            // Only the control the walk started from ends with AllowDrop true; OnLoad then sets
            // the form's value again.
            control.AllowDrop = true;
        }

        protected virtual void OnDragAndDropDatosMn(DragAndDropMnEventArgs e)
        {
            // Raised only when there are subscribers, with the form as sender.
            if (DragAndDropDatosMn != null)
                DragAndDropDatosMn(this, e);
        }
    }

    public class MNInvalidableForm : Form
    {

        /// <summary>
        /// Static, so one setting applies to every form in the process.
        /// </summary>
        public static eFormInvalidado InvalidarForm;

        public bool FormInvalidado
        {
            get
            {
                //Si el tipo de invalidación es por proceso, se checkea en la BBDD para ver si ha sido invalidado
                if (InvalidarForm == eFormInvalidado.Proceso)
                {
                    // With Proceso, every read asks isProcesoCancelado about the active process;
                    // OnLoad reads it once per load.
                    return Auxiliar.ComunicacionMN.isProcesoCancelado(Auxiliar.General.ProcesoActivo);
                }
                else
                    return InvalidarForm != eFormInvalidado.No;
            }
        }

        /// <summary>
        /// Servidor invalidates forms unconditionally, while Proceso does so only when the active
        /// process is reported cancelled.
        /// </summary>
        public enum eFormInvalidado
        {
            No,
            Servidor,
            Proceso
        }
    }

}
