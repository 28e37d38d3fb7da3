/*
 * Shows an expediente's custom fields (text, combo, date and large-text MNCampo controls in a flow
 * panel) and moves their values to and from an expedien object by reflection, matching each
 * control's Name to a property name. inicializar must run first to store the context; cargarDatos
 * then rebuilds the static field configuration through recargarInterfaz, hides unconfigured
 * fields, fills combos, values and labels, and resizes. GuardarDatos writes the visible values
 * back into an expedien. For some program versions, LostFocus handlers on campotipo1 and two date
 * fields save changes to the database as soon as they change.
 */
using Comun.Auxiliar;
using Controles;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.GestionFormativa;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosPersonalizados : UserControl
    {

        /// <summary>
        /// Signature of ParentResizing, which redimensionarPanel raises after it recalculates
        /// MinimumSize so the parent can re-layout.
        /// </summary>
        public delegate void ParentResizingHandler(object sender);
        private expedien expedien;
        private string instancia;
        private int numEmpresa;
        private Operador operador;
        /// <summary>
        /// cargarDatos, establecerEtiquetas and the LostFocus handlers read this without a null
        /// check, so inicializar must have set it.
        /// </summary>
        private config configuracion;
        private tipoexp tipoexpediente;
        /// <summary>
        /// Static, so every instance shares it; each recargarInterfaz overwrites it, and
        /// cargarDatos hides any field whose name is not a key here.
        /// </summary>
        public static Dictionary<VisualizacionFichaExp.CamposFichaPersoExp, CampoFicha> datosPersonalizados;
        public bool CreacionEnBloque { get; set; }
        /// <summary>
        /// Passed to the class-occupancy update in GuardarNumeroMaxAlumnos; a null or empty array
        /// suppresses that prompt.
        /// </summary>
        public string[] IdsActuacionesExpediente { get; set; }
        public ParentResizingHandler ParentResizing;
        /// <summary>
        /// Invoked only after class occupancy has been updated with the new number of places.
        /// </summary>
        public Action ActualizarPestañas;
        public pnlDatosPersonalizados()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only stores the context; no control is touched until cargarDatos.
        /// </summary>
        public void inicializar(string instancia, int numEmpresa, expedien expedien, Operador operador, config configuracion, tipoexp tipoexpediente)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.expedien = expedien;
            this.operador = operador;
            this.configuracion = configuracion;
            this.tipoexpediente = tipoexpediente;
        }

        /// <summary>
        /// Splits the panel width, minus 40, into three integer columns. With the designer width
        /// 531: (531-40)/3 = 163, so proportion 1 gives 163 and proportion 3 gives 163*3+12 = 501.
        /// </summary>
        private int calcularWidthCampo(int proporcion)
        {
            int anchoColumna = (pnlFilasDatos.Width - 40) / 3;
            return proporcion == 3 ? anchoColumna * proporcion + 12 : anchoColumna * proporcion;
        }

        /// <summary>
        /// Splits the panel height, minus 22, into six integer rows. With the designer height 354:
        /// (354-22)/6 = 55, so proportion 3 gives 165.
        /// </summary>
        private int calcularHeightCampo(int proporcion)
        {
            int altoFila = (pnlFilasDatos.Height - 22) / 6;
            return altoFila * proporcion;
        }

        /// <summary>
        /// Casts every child to MNCampo, so the flow panel must hold only MNCampo controls. Fields
        /// with FilasQueOcupa 0 keep their height; only larger ones (campotipo7 uses 3) are
        /// resized, with the inner large-text box set 40 pixels shorter.
        /// </summary>
        public void redimensionarPanel()
        {
            foreach (Control campo in pnlFilasDatos.Controls)
            {
                campo.Width = calcularWidthCampo(((MNCampo)campo).ColumnasQueOcupa);
                if (((MNCampo)campo).FilasQueOcupa > 0)
                {                
                    campo.Height = calcularHeightCampo(((MNCampo)campo).FilasQueOcupa);
                    ((Control)((MNCampo)campo).CampoTextoGrande).Height = campo.Height - 40;
                }
                campo.Invalidate();
            }

            // Starts at 20 when no field is visible; otherwise the bottom of the lowest visible
            // field plus the header height plus 20. Example: a field at Y 211 with height 46 and a
            // 54-pixel header give 211+46+54+20 = 331.
            int altoMaximoControles = 20;
            var camposVisibles = pnlFilasDatos.Controls.OfType<Control>().Where(c => c.Visible);
            if (camposVisibles.Any())
                altoMaximoControles = camposVisibles.Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;
            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, altoMaximoControles);

            ParentResizing?.Invoke(this);
        }

        /// <summary>
        /// recargarInterfaz runs first so visibility and the static configuration are current
        /// before the loop decides which fields to fill.
        /// </summary>
        public void cargarDatos(expedien expedien)
        {
            this.expedien = expedien;
            recargarInterfaz();

            // The title label's context menu edits its text; its Tag "Inf" becomes the key
            // "ExpInf" in grabarEtiquetas.
            if (configuracion.baplicatodosexp == (short)1)
            {
                ContextMenu cm = new ContextMenu();
                MenuItem miMI = new MenuItem("Modificar Etiqueta", new EventHandler(editarEtiquetas));
                cm.MenuItems.Add(miMI);
                lblDatosPersonalizados.ContextMenu = cm;
            }

            // Combo values for table "expedien" are fetched once and shared by every combo field
            // in cargarCombos.
            DataTable cachecombovalores = ServicioComun.obtenerDatosComboValores(instancia, "expedien");
            foreach (MNCampo campo in pnlFilasDatos.Controls)
            {
                if (!datosPersonalizados.ContainsKey(VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposFichaPersoExp>(campo.Name)))
                    campo.Visible = false;

                if (!campo.Visible)  
                    continue;

                // A visible field whose name matches no expedien property gets no combo, label
                // menu or value.
                var propertyInfo = expedien.GetType().GetProperty(campo.Name.ToString());
                if (propertyInfo == null)
                    continue;

                if (CreacionEnBloque && campo.Name == "codcliente")
                    campo.Enabled = false;

                // Every loaded field gets a label-editing menu, except campotipo1 while
                // bcontrolcursocompleto is set.
                if (configuracion.baplicatodosexp == (short)1 && (campo.Name != "campotipo1" || (campo.Name == "campotipo1" && !configuracion.bcontrolcursocompleto)))
                {
                    editarEtiquetasMNCampo(campo);
                }
                cargarCombos(campo, cachecombovalores);

                // The raw property value goes straight into Valor; date fields start with Valor
                // null in the designer.
                object value = propertyInfo.GetValue(expedien, null);
                campo.Valor = value;
            }
            // Sizing runs after visibility is final, so only visible fields count toward the
            // minimum height.
            redimensionarPanel();
            establecerEtiquetas();
            // The handlers are attached only when the target field is visible, and each handler
            // re-checks the program version before saving.
            if ((ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas || configuracion.bcontrolcursos) && campotipo1.Visible)
            {
                campotipo1.CampoTexto.LostFocus += GuardarNumeroMaxAlumnos;
            }

            if(ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas)
            {
                if (campofechatipo1.Visible)
                    campofechatipo1.CampoFecha.LostFocus += GuardarFechaTipo1;
            }
           
            if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas)
            {
                if (campofechatipo2.Visible)
                    campofechatipo2.CampoFecha.LostFocus += GuardarFechaTipo2;
            }
        }

        /// <summary>
        /// Hidden fields are skipped, so their properties keep whatever the expedien already holds.
        /// </summary>
        public void GuardarDatos(expedien expediente)
        {
            foreach (MNCampo campo in pnlFilasDatos.Controls)
            {
                if (!campo.Visible)
                    continue;

                var propertyInfo = expediente.GetType().GetProperty(campo.Name);

                if (propertyInfo != null)
                {
                    // Nullable properties are converted to their underlying type. Example: "12"
                    // for an int? property becomes 12.
                    Type t = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
                    object campoValor = campo.Valor;

                    object convertedValue = null;

                    // An empty string and null both store null; any other value goes through
                    // Convert.ChangeType, which throws on text that does not parse, and nothing
                    // here catches it.
                    if (campoValor is string)
                        convertedValue = string.IsNullOrEmpty((string)campo.Valor) ? null : Convert.ChangeType(campo.Valor, t);
                    else
                        convertedValue = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, t);

                    propertyInfo.SetValue(expediente, convertedValue, null);
                }
            }
        }

        /// <summary>
        /// Runs on LostFocus of campotipo1 and does nothing when the text equals the stored
        /// expedien.campotipo1. The new value is saved to the expedien and to its database column
        /// before the confirmed class update, and course occupancy indicators are recalculated
        /// after every change.
        /// </summary>
        private void GuardarNumeroMaxAlumnos(object sender, EventArgs args)
        {
            if ((ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas || configuracion.bcontrolcursos) && campotipo1.Valor.ToString() != expedien.campotipo1)
            {
                // An empty value becomes "0", so the stored value and the Int32.TryParse below get a
                // number.
                if (campotipo1.Valor.ToString() == "") campotipo1.Valor = "0";
                bool nuevoNumeroAlumnos = false;
                // The classes are offered the new places only when they are a whole number.
                int plazas = 0;
                if (IdsActuacionesExpediente?.Length > 0 && expedien.campotipo1 != campotipo1.Valor.ToString() && Int32.TryParse(campotipo1.Valor.ToString(), out plazas))
                    nuevoNumeroAlumnos = MessageBoxHelper.Confirm("¿Deseas actualizar el campo plazas totales de las clases a partir de hoy?");

                // The in-memory copy is updated first so a later LostFocus with the same text does
                // not save again.
                expedien.campotipo1 = campotipo1.Valor.ToString();
                ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "campotipo1", campotipo1.Valor);

                if (nuevoNumeroAlumnos)
                {
                    ServicioHistorial.ActualizarOcupacionClases(instancia, numEmpresa, IdsActuacionesExpediente, plazas);
                    ActualizarPestañas?.Invoke();
                }
                GestionFormativa.RecalcularIndicadoresOcupacionCursos(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
            }
        }

        /// <summary>
        /// Saves campofechatipo1 alone when its value, compared as a nullable DateTime, differs
        /// from the stored one, updating both the expedien and its database column.
        /// </summary>
        private void GuardarFechaTipo1(object sender, EventArgs args)
        {
            if((ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas) && (DateTime?)campofechatipo1.Valor != expedien.campofechatipo1)
            {
                if (campofechatipo1.Valor?.ToString() == "") campofechatipo1.Valor = "0";
                expedien.campofechatipo1 = (DateTime?)campofechatipo1.Valor;
                ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "campofechatipo1", campofechatipo1.Valor);
            }
        }

        /// <summary>
        /// Same flow as GuardarFechaTipo1, for campofechatipo2 and its column.
        /// </summary>
        private void GuardarFechaTipo2(object sender, EventArgs args)
        {
            if ((ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.autoescuela || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas) && (DateTime?)campofechatipo2.Valor != expedien.campofechatipo2)
            {
                if (campofechatipo2.Valor?.ToString() == "") campofechatipo2.Valor = "0";
                expedien.campofechatipo2 = (DateTime?)campofechatipo2.Valor;
                ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "campofechatipo2", campofechatipo2.Valor);
            }
        }

        /// <summary>
        /// Only campotipo4, campotipo5 and campotipo6 get a data source; the context menu option
        /// and the combo's add-element event both open editarCboValores.
        /// </summary>
        private void cargarCombos(MNCampo campo, DataTable cachecombovalores)
        {
            string textoOpcion = "Modificar Lista Selección...";
            switch (campo.Name)
            {
                case nameof(expedien.campotipo4):
                case nameof(expedien.campotipo5):
                case nameof(expedien.campotipo6):
                    campo.crearContextMenu(textoOpcion, (sender, args) => editarCboValores(campo.Name));
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(MNComboBoxEditable.GetValoresFromCombovalores(cachecombovalores, campo.Name));
                    ((CustomizableComboBox)campo.CampoCombo).OnAnhadirElementoCombo += (sender, args) => editarCboValores(campo.Name);
                    break;
            }
        }

        /// <summary>
        /// Global labels apply when labels are shared by all expedientes (baplicatodosexp 1) or no
        /// expediente type is set; otherwise the type's own labels apply.
        /// </summary>
        private void establecerEtiquetas()
        {
            if (configuracion.baplicatodosexp == (short)1 || tipoexpediente == null)
            {
                // Pongo las etiquetas por defecto
                lblDatosPersonalizados.Text = AppContext.AppContext.EtiquetasIni.ExpInf;
                campotipo1.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo1;
                campotipo2.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo2;
                campotipo3.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo3;
                campotipo4.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo4;
                campotipo5.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo5;
                campotipo6.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo6;
                campotipo7.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampotipo7;
                campofechatipo1.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampofechatipo1;
                campofechatipo2.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampofechatipo2;
                campofechatipo3.Etiqueta = AppContext.AppContext.EtiquetasIni.Expcampofechatipo3;
            }
            else
            {
                // Pongo las etiquetas correspondientes al tipo de expediente
                lblDatosPersonalizados.Text = tipoexpediente.etipaneltitulo;
                campotipo1.Etiqueta = tipoexpediente.etipanelcampotipo1;
                campotipo2.Etiqueta = tipoexpediente.etipanelcampotipo2;
                campotipo3.Etiqueta = tipoexpediente.etipanelcampotipo3;
                campotipo4.Etiqueta = tipoexpediente.etipanelcampotipo4;
                campotipo5.Etiqueta = tipoexpediente.etipanelcampotipo5;
                campotipo6.Etiqueta = tipoexpediente.etipanelcampotipo6;
                campotipo7.Etiqueta = tipoexpediente.etipanelcampotipo7;
                campofechatipo1.Etiqueta = tipoexpediente.etipanelfechatipo1;
                campofechatipo2.Etiqueta = tipoexpediente.etipanelfechatipo2;
                campofechatipo3.Etiqueta = tipoexpediente.etipanelfechatipo3;
            }
        }

        /// <summary>
        /// Opens the value editor for this combo as a modal dialog, then reloads the combo from the
        /// service whatever the dialog result.
        /// </summary>
        private void editarCboValores(string nombreCombo)
        {
            MNCampo campo = (MNCampo)pnlFilasDatos.Controls[nombreCombo];
            bool? bLigadasRemesa = false;
            string campoBD = "";
            string nombreTabla = "";
            TipoCampo tipo = TipoCampo.Texto;
            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(instancia, 0, "expedien",
                nombreCombo, null, null, false, bLigadasRemesa, campoBD, nombreTabla,
                tipo, tipo);
            frm.ShowDialog();

            var ordenarCbo = MNComboBoxEditable.OrdenarComboValores;
            ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(ServicioComun.obtenerComboValores(instancia, "expedien", nombreCombo, ordenarCbo));
        }

        /// <summary>
        /// texto changes only when the dialog returns OK; the result tells the caller whether to
        /// save.
        /// </summary>
        private bool verFormularioEditarEtiqueta(ref string texto)
        {
            frmNombre frm = new frmNombre("Introduzca el nuevo valor", "Valor", texto);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                texto = frm.Nombre;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// On accept, the label is saved before the field shows the new text.
        /// </summary>
        private void editarEtiquetasMNCampo(MNCampo campo)
        {
            campo.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
            {
                string texto = campo.Etiqueta;
                if (verFormularioEditarEtiqueta(ref texto))
                {
                    grabarEtiquetas(campo.Name, texto);
                    campo.Etiqueta = texto;
                }
            });
        }

        private void editarEtiquetas(object sender, EventArgs args)
        {
            // The label is reached through the menu's SourceControl, so this handler works for
            // whichever label opened the menu.
            Label lblPadre = (Label)((ContextMenu)((MenuItem)sender).Parent).SourceControl;

            string texto = lblPadre.Text;
            if (verFormularioEditarEtiqueta(ref texto))
            {
                grabarEtiquetas(lblPadre.Tag.ToString(), texto, true);
                lblPadre.Text = texto;
            }
        }

        /// <summary>
        /// The key gets the prefix "Exp", so "campotipo1" becomes "Expcampotipo1" and "Inf" becomes
        /// "ExpInf", the same names establecerEtiquetas reads. The value is written to the
        /// "FormExpPral" section, copied into the matching static property of EtiquetasIni when one
        /// exists, and written through escribirEtiquetaExcel.
        /// </summary>
        private void grabarEtiquetas(string llave, string valor, bool esTitulo = false)
        {
            string nombreEtiqueta = "Exp" + llave;
            AppContext.AppContext.EtiquetasIni.cambiarValor("FormExpPral", nombreEtiqueta, valor);
            Type tipo = typeof(EtiquetasIni);
            System.Reflection.PropertyInfo prop = tipo.GetProperty(nombreEtiqueta);
            if (prop != null)
                prop.SetValue(null, valor, null);
            ServicioComun.escribirEtiquetaExcel(instancia, "expedien", nombreEtiqueta, valor);
        }

        /// <summary>
        /// Reloads the configuration into the static dictionary, then walks its keys in order,
        /// skipping keys with no control of the same name.
        /// </summary>
        private void recargarInterfaz()
        {
            datosPersonalizados = VisualizacionFichaExp.cargarConfiguracionDatosPersoExp(instancia, numEmpresa,
                   IdPaneles.panelDatosPersonalizadosExpediente, configuracion);

            int? tabIndex = null;
            foreach (VisualizacionFichaExp.CamposFichaPersoExp llave in datosPersonalizados.Keys)
            {
                CampoFicha valoresCampo = VisualizacionFichaExp.camposPersonalizadosExp[llave];
                Control campo = null;
                if (!pnlFilasDatos.Controls.ContainsKey(llave.ToString()))
                    continue;
                campo = pnlFilasDatos.Controls[llave.ToString()];

                // The first matched control keeps its designer TabIndex and each later one gets
                // the next number, so tab order follows the dictionary order.
                tabIndex = tabIndex.HasValue ? tabIndex + 1 : campo.TabIndex;

                campo.Visible = valoresCampo.visible;
                campo.TabIndex = tabIndex.Value;
                // SendToBack moves the control to the end of the Controls collection, and the flow
                // panel lays out in collection order, so configured fields end up in dictionary
                // order after any unconfigured ones.
                campo.SendToBack();
            }
        }
    }
}
