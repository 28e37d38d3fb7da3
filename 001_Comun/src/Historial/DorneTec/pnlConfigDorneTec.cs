/*
 * Loads the DorneTec settings into the panel and writes back only the ones the user changed.
 * CargarDatos must run before GuardarDatos: it stores the context, creates gestorCC and copies
 * each loaded value into a field that GuardarDatos later compares with the matching control.
 * Values are read from and saved through gestorCC, static ServicioHistorial calls and
 * contexto.configuracion. Two modal dialogs feed the panel: picking a predefined actuación puts
 * its code in mnPredefLiquidacion.Tag, and editing the language list reloads the language combo.
 */
using Comun;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo;

namespace Comun.Historial.DorneTec
{
    public partial class pnlConfigDorneTec : UserControl
    {
        /// <summary>
        /// Both previa-kind combos are filled from these four names in this order, so the value
        /// stored and saved is a position in that list (0 for PREVIAS through 3 for PREVIAS3).
        /// Reordering them changes what saved values mean.
        /// </summary>
        private const string PREVIAS = "Previas";
        private const string PREVIAS1 = "Previas1";
        private const string PREVIAS2 = "Previas2";
        private const string PREVIAS3 = "Previas3";

        private Modelo.Contexto.ContextoUsu contexto;
        private Modelo.Auxiliar.DorneTec.GestorDorneTec gestorCC;

        /// <summary>
        /// These hold the SelectedIndex values loaded in CargarDatos; GuardarDatos saves a combo's
        /// index only when it differs from these.
        /// </summary>
        private  int tipoPreviaCobro = 0;   //indica si crear previa tipo cobro a contrario
        private  int tipoPreviaLiquidacion = 0;    //indica si crear previa tipo liquidacion cobros

        /// <summary>
        /// Loaded tipoPrevias ids. A value of 0 or less matches no item, so
        /// ConfigurarComboTiposPrevia falls back to the first type.
        /// </summary>
        private  int  idTipoPreviaCobro = 0;
        private  int  idTipoPreviaLiquid = 0;

        /// <summary>
        /// Stays null when no code is stored, and it is compared with mnPredefLiquidacion.Tag when
        /// saving.
        /// </summary>
        private int? codigoActuaci = null;             //Codigo de Actuacion predefinida que se creará al hacer una liquidación de Cobros

        /// <summary>
        /// Snapshots of the loaded values, used only for change detection in GuardarDatos.
        /// </summary>
        private string numGestor;
        private string idiomaSel;
        private bool ocultarColumnas = false;
        private bool realizarActuExcel = false;

        public pnlConfigDorneTec()
        {
            InitializeComponent();
        }

        #region Métodos públicos
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto)
        {
            this.contexto = contexto;

            gestorCC = new Modelo.Auxiliar.DorneTec.GestorDorneTec(contexto);

            mnNumGestor.Valor = numGestor = this.gestorCC.ObtenerNumeroGestor();
            Controles.MNCampo.SetConfiguracionEtiqueta(mnNumGestor, label1);

            ((Controles.CustomizableComboBox)cmbIdioma.CampoCombo).AsignarDataSource(gestorCC.ObtenerListaIdiomas());
            ((Controles.CustomizableComboBox)cmbIdioma.CampoCombo).OnAnhadirElementoCombo += new EventHandler(this.GestionarIdiomas);
            // The add-element event is wired before the value is set, and GestionarIdiomas reloads
            // this same data source.
            cmbIdioma.Valor = idiomaSel = this.gestorCC.IdiomaSeleccionado();
            Controles.MNCampo.SetConfiguracionEtiqueta(cmbIdioma, label1);                                  

            chkPreviaActuCobroContrario.Checked = contexto.configuracion.bPreviaActuCobroContrario;
            chkPreviaLiquidacionCobros.Checked = contexto.configuracion.bPreviaLiquidacionCobros;

            string[] tipos = {PREVIAS, PREVIAS1, PREVIAS2, PREVIAS3 };
            cmbTipoPrevia1.Properties.Items.AddRange(tipos);
            cmbTipoPrevia2.Properties.Items.AddRange(tipos);



            // The stored number becomes the combo position directly, so it has to fall within the
            // four entries of tipos.
            cmbTipoPrevia1.SelectedIndex = tipoPreviaCobro = 
                Modelo.Factorias.Servicios.ServicioHistorial.ObtenerTipoPreviaCobroContrario(contexto.instancia, contexto.numEmpresa);
            cmbTipoPrevia2.SelectedIndex = tipoPreviaLiquidacion =
                Modelo.Factorias.Servicios.ServicioHistorial.ObtenerTipoPreviaLiquidacionCobros(contexto.instancia, contexto.numEmpresa);

            mnPredefLiquidacion.CampoBoton.Click += SelPredefinida_Click;
            // Tag is cleared first so it stays null when no code is stored or the actuación is not
            // found.
            mnPredefLiquidacion.Tag = null;


            codigoActuaci = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuaciLiquidacionCobros(contexto.instancia,
                contexto.numEmpresa);
            if (codigoActuaci.HasValue)
            {
                
                Modelo.Entidades.actuaci itemActuacion =
                Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(contexto.instancia,
                contexto.numEmpresa, codigoActuaci.Value);


                // If the stored code matches no predefined actuación, the field stays empty and
                // Tag stays null. For a stored 12, GuardarDatos then sees 12 != null and saves -1.
                if (itemActuacion != null)
                {
                    mnPredefLiquidacion.Valor = itemActuacion.descripcion;
                    mnPredefLiquidacion.Tag = codigoActuaci.Value;
                }
            }

            List<Modelo.Entidades.tipoPrevias> listaTiposPrevias =
                Modelo.Factorias.Servicios.ServicioFacturacion.buscarTodosTipoprevias(contexto.instancia);



            idTipoPreviaCobro = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerValorTipoPreviaCobroContrario(contexto.instancia, contexto.numEmpresa);
            idTipoPreviaLiquid = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerValorTipoPreviaLiquidacion(contexto.instancia, contexto.numEmpresa);



            ConfigurarComboTiposPrevia(cmbValorTipoPrevia1, listaTiposPrevias, idTipoPreviaCobro);
            ConfigurarComboTiposPrevia(cmbValorTipoPrevia2, listaTiposPrevias, idTipoPreviaLiquid);

            ocultarColumnas = gestorCC.SelOcultarColumnas();
            chkOcultarColumnas.Checked = ocultarColumnas;

            realizarActuExcel = gestorCC.SelRealizarActusExcel();
            chkRealizarActuExcel.Checked = realizarActuExcel;

        }

        /// <summary>
        /// Uses contexto and gestorCC set by CargarDatos, so calling it first would dereference
        /// null fields.
        /// </summary>
        public void GuardarDatos()
        {

            // Convert.ToString turns a null Valor into an empty string, so a null loaded number
            // counts as changed once the field holds "".
            if (numGestor != Convert.ToString(mnNumGestor.Valor))
                gestorCC.GuardarNumeroGestor(Convert.ToString(mnNumGestor.Valor));
            if (idiomaSel != Convert.ToString(cmbIdioma.Valor))
                gestorCC.GuardarIdioma(Convert.ToString(cmbIdioma.Valor));



            if (chkPreviaActuCobroContrario.Checked != contexto.configuracion.bPreviaActuCobroContrario)
               Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(contexto.instancia, 
               contexto.numEmpresa, chkPreviaActuCobroContrario.Checked, "bPreviaActuCobroContrario");

            if (chkPreviaLiquidacionCobros.Checked != contexto.configuracion.bPreviaLiquidacionCobros)
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(contexto.instancia,
                contexto.numEmpresa, chkPreviaLiquidacionCobros.Checked, "bPreviaLiquidacionCobros");




            // The previa kind is saved only while its checkbox is ticked, so a combo change made
            // with the box unticked is not kept.
            if (chkPreviaActuCobroContrario.Checked && cmbTipoPrevia1.SelectedIndex != tipoPreviaCobro)
                Modelo.Factorias.Servicios.ServicioHistorial.GuardarTipoPreviaCobroContrario(contexto.instancia,
                    contexto.numEmpresa, cmbTipoPrevia1.SelectedIndex);
            if (chkPreviaLiquidacionCobros.Checked && cmbTipoPrevia2.SelectedIndex != tipoPreviaLiquidacion)
                Modelo.Factorias.Servicios.ServicioHistorial.GuardarTipoPreviaLiquidacionCobros(contexto.instancia,
                    contexto.numEmpresa, cmbTipoPrevia2.SelectedIndex);






                // Tag holds a boxed int or null, so `as int?` yields the code or null. With a
                // loaded 12 and a picked 15, 15 is saved. With no selection, -1 is saved.
                int? idActuacionSeleccionada = mnPredefLiquidacion.Tag as int?;

                if (codigoActuaci != idActuacionSeleccionada)
                    Modelo.Factorias.Servicios.ServicioHistorial.GuardarActuaciLiquidacionCobros(contexto.instancia, contexto.numEmpresa, idActuacionSeleccionada ?? -1);



                // With no type selected this returns -1. That differs from a loaded 0, so -1 gets
                // saved.
                int idTipoPreviaCobroSel = ObtenerTipoPreviaSeleccionada(cmbValorTipoPrevia1);
                if (idTipoPreviaCobro != idTipoPreviaCobroSel)
                    Modelo.Factorias.Servicios.ServicioHistorial.GuardarValorTipoPreviaCobroContrario(contexto.instancia,
                        contexto.numEmpresa, idTipoPreviaCobroSel);

                int idTipoPreviaLiquidSel = ObtenerTipoPreviaSeleccionada(cmbValorTipoPrevia2);
                if (idTipoPreviaLiquid != idTipoPreviaLiquidSel)
                    Modelo.Factorias.Servicios.ServicioHistorial.GuardarValorTipoPreviaLiquidacion(contexto.instancia,
                        contexto.numEmpresa, idTipoPreviaLiquidSel);

            if (ocultarColumnas != chkOcultarColumnas.Checked)
                gestorCC.GuardarSelOcultarColumnas(chkOcultarColumnas.Checked);

            if (realizarActuExcel != chkRealizarActuExcel.Checked)
                gestorCC.GuardarRealizarActuExcel(chkRealizarActuExcel.Checked);

        }
        #endregion








        #region  Suscripción de eventos

        /// <summary>
        /// Only the first actuación returned by the dialog is used. Cancelling or an empty
        /// selection keeps the current text and Tag.
        /// </summary>
        private void SeleccionarPredefinida()
        {
            using (Comun.frmActuacionesPredefinidas frmActuacioPredefinida =
                new Comun.frmActuacionesPredefinidas(contexto, null))
            {
                if (frmActuacioPredefinida.ShowDialog(this) == DialogResult.OK)
                {
                    List<Modelo.Entidades.actuaci> listaActuacionesPredefSeleccionadas =
                        frmActuacioPredefinida.obtenerActuacionesSeleccionadas();

                    if ((listaActuacionesPredefSeleccionadas?.Count ?? 0) > 0)
                    {
                        Modelo.Entidades.actuaci itemActuacion = listaActuacionesPredefSeleccionadas[0];
                        mnPredefLiquidacion.Valor = itemActuacion.descripcion;
                        mnPredefLiquidacion.Tag = itemActuacion.codigo;
                    }

                }
            }



        }

        /// <summary>
        /// The combo items are the tipoPrevias objects themselves, which lets
        /// ObtenerTipoPreviaSeleccionada cast SelectedItem back. The item is matched by id, and
        /// otherwise the first item is selected. For example, with a stored 0 and a first item with
        /// id 3, the combo shows id 3, and GuardarDatos saves 3 even if the user changes nothing.
        /// </summary>
        private void ConfigurarComboTiposPrevia(Controles.MNCampo comboTipo, List<Modelo.Entidades.tipoPrevias> lista,int idTipoPrevia)
        {
            Controles.MNCampo.SetConfiguracionEtiqueta(comboTipo, label1);

            comboTipo.CampoCombo.DisplayMember = "descripcion";
            comboTipo.CampoCombo.ValueMember = "id";
                
            comboTipo.CampoCombo.Items.Clear();
            comboTipo.CampoCombo.Items.AddRange(lista.ToArray());
            // Matches the list width to the text box of mnNumGestor so the fields line up.
            comboTipo.CampoCombo.Width = mnNumGestor.CampoTexto.Width;

            if (idTipoPrevia > 0)
            {
                foreach (Modelo.Entidades.tipoPrevias tp in lista)
                {
                    if (tp.id == idTipoPrevia)
                    {
                        comboTipo.CampoCombo.SelectedItem = tp;
                        break;
                    }
                }
            }
            if (comboTipo.CampoCombo.SelectedIndex == -1 && 
                comboTipo.CampoCombo.Items.Count > 0)
                comboTipo.CampoCombo.SelectedIndex = 0;

        }

        /// <summary>
        /// Returns -1 for no selection, otherwise the id of the selected object.
        /// </summary>
        private int ObtenerTipoPreviaSeleccionada(Controles.MNCampo comboTipo)
        {
            if (comboTipo.CampoCombo.SelectedIndex == -1) return -1;
            return ((Modelo.Entidades.tipoPrevias)comboTipo.CampoCombo.SelectedItem).id;
        }

        private void SelPredefinida_Click(object sender, EventArgs e)
        {
            SeleccionarPredefinida();
        }

        /// <summary>
        /// Opens the shared value-list editor modally and then reloads the language list whatever
        /// the dialog result. cmbIdioma.Valor and idiomaSel are not updated here.
        /// </summary>
        protected void GestionarIdiomas(object sender, EventArgs args)
        {
            using(frmSeleccionarComboValores  frmSel = new frmSeleccionarComboValores (contexto.instancia, 0, "DorneTec", "IdiomaCC",
                    null, null, false, false, "Idioma", "", Modelo.Configuracion.Visualizacion.TipoCampo.Texto,
                    Modelo.Configuracion.Visualizacion.TipoCampo.Texto, false, "Lista de idiomas", "Nuevo", null, false, false,
                    null, "", "Tipo"))
            {
                frmSel.ShowDialog();
            }

            ((Controles.CustomizableComboBox)cmbIdioma.CampoCombo).AsignarDataSource(gestorCC.ObtenerListaIdiomas());
        }

        #endregion
    }
}
