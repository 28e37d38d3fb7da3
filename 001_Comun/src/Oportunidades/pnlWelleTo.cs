/*
 * Shows and edits an opportunity's configurable fields and a set of client profile fields, using
 * the MNCampo controls laid out in the designer part. A caller constructs the panel and then calls
 * CargarDatosMN. That call hides the panels the configuration does not enable, relabels them,
 * fills their drop-downs (or locks editing when read-only) and copies the opportunity's values in.
 * GuardarDatos later copies the control values back into an oporcli. The static pair
 * CargarDatosPerfilMNCliente and GuardarDatosPerfilMNCliente works on any ComponentesPanelMN: the
 * first loads the profile controls and returns the stored values, and the second needs that
 * dictionary as a baseline so it writes only changed fields. Profile field lists and their combo
 * items are fetched once and cached in static fields shared by every instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controles.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Comun.Auxiliar;

namespace Comun.Oportunidades
{
    public partial class pnlWelleTo : UserControl
    {
        /// <summary>
        /// Profile field ids. They are matched against campoPerfil.id when relabelling and used as
        /// keys into the dictionary of a client's stored profile values.
        /// </summary>
        const int IDCAMPO_SOFTWARECOMPETENCIA = 8;
        const int IDCAMPO_NUMEMPLEADOS = 7;
        const int IDCAMPO_FECHARENOVCOMP = 10;
        const int IDCAMPO_COLECTIVO = 3;
        const int IDCAMPO_COLECTIVO2 = 4;
        const int IDCAMPO_FECHAVTO = 31;
        const int IDCAMPO_TAMAÑO = 32;
        /// <summary>
        /// Profile lists and combo items are always fetched with these two fixed values rather than
        /// the panel's own instancia and numEmpresa, so one cached copy serves every instance.
        /// </summary>
        const string INSTANCIA_PERFIL = null;
        const int NUMEMPRESA_PERFIL = 2;
        /// <summary>
        /// Table key passed to the combo-filling and labelling helpers for the opportunity's own
        /// fields.
        /// </summary>
        public const string OPORCLI_COMBOVALORES = "oporcli";

        string instancia;
        int numEmpresa;
        Modelo.Entidades.config configuracion;
        /// <summary>
        /// Label cache handed to ponerEtiquetas; CargarDatosMN sets it on every call and may set it
        /// to null.
        /// </summary>
        DataTable _cacheetiexcel;
        /// <summary>
        /// When true, CargarDatosMN locks the scroll panel instead of filling the drop-downs.
        /// </summary>
        bool SoloLectura;

        Dictionary<int, string> valoresCliente;
        /// <summary>
        /// Loaded lazily from the service on first read unless CargarDatosMN has already stored a
        /// table here; passing null to CargarDatosMN clears it, so the next read fetches again.
        /// </summary>
        DataTable ComboValores => _comboValores ?? (_comboValores = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValores(instancia, OPORCLI_COMBOVALORES));
        DataTable _comboValores = null;
        ComponentesPanelMN _panelmn = null;


        /// <summary>
        /// Reads by casting the control's value to a nullable double, so the control must hold null
        /// or a double.
        /// </summary>
        public double? valorCampoNum2 { get { return (double?)mnCampoNum2.Valor; } set { mnCampoNum2.Valor = value; } }

        /// <summary>
        /// Crea una sección del expediente con todos los campos descritos en la oportunidad.
        /// </summary>
        public pnlWelleTo(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, bool SoloLectura)
        {
            // Must run first so the controls exist before anything else touches them; no data is
            // loaded until CargarDatosMN is called.
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.SoloLectura = SoloLectura;
        }

        /// <summary>
        /// Fetched on first use and kept for the life of the process; later changes to the profile
        /// definition are not seen until restart.
        /// </summary>
        static List<Modelo.Entidades.campoPerfil> camposPerfil => _camposPerfil ?? (_camposPerfil = Modelo.Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(INSTANCIA_PERFIL, NUMEMPRESA_PERFIL, true));
        static List<Modelo.Entidades.campoPerfil> _camposPerfil = null;

        /// <summary>
        /// Each list is requested from the "Perfil" table under the key "combo" plus the field id,
        /// e.g. "combo3" for IDCAMPO_COLECTIVO, and cached after the first call.
        /// </summary>
        static string[] comboValoresColectivo => _comboValoresColectivo ?? (_comboValoresColectivo = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(INSTANCIA_PERFIL, NUMEMPRESA_PERFIL, "Perfil", "combo" + IDCAMPO_COLECTIVO, false).ToArray());
        static string[] _comboValoresColectivo = null;
        static string[] comboValoresColectivo2 => _comboValoresColectivo2 ?? (_comboValoresColectivo2 = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(INSTANCIA_PERFIL, NUMEMPRESA_PERFIL, "Perfil", "combo" + IDCAMPO_COLECTIVO2, false).ToArray());
        static string[] _comboValoresColectivo2 = null;
        static string[] comboValoresSoftwareCompetencia => _comboValoresSoftwareCompetencia ?? (_comboValoresSoftwareCompetencia = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(INSTANCIA_PERFIL, NUMEMPRESA_PERFIL, "Perfil", "combo" + IDCAMPO_SOFTWARECOMPETENCIA, false).ToArray());
        static string[] _comboValoresSoftwareCompetencia = null;
        static string[] comboValoresTamaño => _comboValoresTamaño ?? (_comboValoresTamaño = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(INSTANCIA_PERFIL, NUMEMPRESA_PERFIL, "Perfil", "combo" + IDCAMPO_TAMAÑO, false).ToArray());
        static string[] _comboValoresTamaño = null;

        /// <summary>
        /// Built once per panel from this panel's profile controls. Members not assigned here, such
        /// as cbxTamaño or dtFechaVto, keep ComponentesPanelMN's own values, which is why the
        /// static helpers null-check every member.
        /// </summary>
        ComponentesPanelMN panelmn => _panelmn ?? (_panelmn = new ComponentesPanelMN
        {
            cbxSoftwareCompetencia = mnSoftwareCompetencia.CampoCombo,
            cbxLicencias = mnLicencias.CampoCombo,
            cbxColectivo = mnColectivo.CampoCombo,
            cbxColectivo2 = mnColectivo2.CampoCombo,
            dtFechaRenovComp = mnFechaRenovCompetencia.CampoFecha,
            lblColectivo = mnColectivo.lblCampo,
            lblColectivo2 = mnColectivo2.lblCampo,
            lblFechaRenovComp = mnFechaRenovCompetencia.lblCampo,
            lblProfesionales = mnLicencias.lblCampo,
            lblSoftware = mnSoftwareCompetencia.lblCampo
        });

        const string MODIFICAR_ETIQUETA = "Modificar Etiqueta";
        /// <summary>
        /// Describes a data source: the four-argument constructor marks it as a table with a column
        /// and company, and the one-argument form marks it as a file and leaves the other members
        /// at their defaults.
        /// </summary>
        class Fuente
        {
            public enum Tipo { Tabla, Fichero }
            public Tipo tipo;
            public string origen;
            public string campo;
            public int numEmpresa;
            public bool comun;

            public Fuente(string origen, string campo, int numEmpresa, bool comun)
            {
                tipo = Tipo.Tabla;
                this.origen = origen;
                this.campo = campo;
                this.numEmpresa = numEmpresa;
                this.comun = comun;
            }
            public Fuente(string origen)
            {
                tipo = Tipo.Fichero;
                this.origen = origen;
            }
        }

        /// <summary>
        /// Items.AddRange appends, so calling this twice on the same combos lists every value
        /// twice. The null-conditional calls skip any combo the caller left unset.
        /// </summary>
        static void RellenarDesplegables(ComponentesPanelMN mn)
        {
            mn.cbxColectivo?.Items.AddRange(comboValoresColectivo);
            mn.cbxColectivo2?.Items.AddRange(comboValoresColectivo2);
            mn.cbxSoftwareCompetencia?.Items.AddRange(comboValoresSoftwareCompetencia);
            mn.cbxTamaño?.Items.AddRange(comboValoresTamaño);
            // Clears the selection on every combo afterwards, including cbxLicencias, which gets
            // no items here, so nothing appears preselected before the stored values are applied.
            foreach (ComboBox c in new ComboBox[] { mn.cbxSoftwareCompetencia, mn.cbxLicencias, mn.cbxColectivo, mn.cbxColectivo2, mn.cbxTamaño})
                if (c != null) c.SelectedIndex = -1;
        }
        void RellenarDesplegablesOtrosDatos()
        {
            // Reads the property once so any lazy fetch happens a single time, and the same table
            // is shared by all the calls below.
            var cc = ComboValores;

            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo9, OPORCLI_COMBOVALORES, "Campo9", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo10, OPORCLI_COMBOVALORES, "Campo10", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo13, OPORCLI_COMBOVALORES, "Campo13", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo14, OPORCLI_COMBOVALORES, "Campo14", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo11, OPORCLI_COMBOVALORES, "Campo11", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo15, OPORCLI_COMBOVALORES, "Campo15", true, cc, true);
            // Applied after filling, so this combo only accepts values from its list while the
            // others keep their default style.
            mnCampoCombo15.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo8, OPORCLI_COMBOVALORES, "Campo8", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo22, OPORCLI_COMBOVALORES, "Campo22", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo16, OPORCLI_COMBOVALORES, "Campo16", true, cc, true);
            Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo12, OPORCLI_COMBOVALORES, "Campo12", true, cc, true);
        }

        /// <summary>
        /// Walks every profile field and copies its label onto the matching control. Ids with no
        /// control, or controls that are null, are skipped, and controls whose id is absent from
        /// the profile keep their designer text.
        /// </summary>
        static void CargarEtiquetasPerfil(ComponentesPanelMN mn)
        {
            // Componer labels
            foreach(var cp in camposPerfil)
            {
                if (cp.id == IDCAMPO_SOFTWARECOMPETENCIA && mn.lblSoftware != null)
                    mn.lblSoftware.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_NUMEMPLEADOS && mn.lblProfesionales != null)
                    mn.lblProfesionales.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_FECHARENOVCOMP && mn.lblFechaRenovComp != null)
                    mn.lblFechaRenovComp.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_COLECTIVO && mn.lblColectivo != null)
                    mn.lblColectivo.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_COLECTIVO2 && mn.lblColectivo2 != null)
                    mn.lblColectivo2.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_FECHAVTO && mn.lblFechaVto != null)
                    mn.lblFechaVto.Text = cp.etiqueta;
                else if (cp.id == IDCAMPO_TAMAÑO && mn.lblTamaño != null)
                    mn.lblTamaño.Text = cp.etiqueta;
            }
        }

        /// <summary>
        /// Pairs each control with its column name in the opportunity table so ponerEtiquetas can
        /// replace the designer captions. Dictionary.Add throws if the same control is added twice.
        /// The text fields map to "Campo5" and "Campo1", and date and number fields carry their
        /// "CampoFecha"/"CampoNum" prefix.
        /// </summary>
        void CargarEtiquetasOtrosDatos()
        {
            // Definir etiquetas
            Dictionary<Control, string> campos = new Dictionary<Control, string>();
            campos.Add(mnCampoCombo9, "Campo9");
            campos.Add(mnCampoCombo10, "Campo10");
            campos.Add(mnCampoCombo13, "Campo13");
            campos.Add(mnCampoFecha2, "CampoFecha2");
            campos.Add(mnCampoCombo14, "Campo14");
            campos.Add(mnCampoTxt5, "Campo5");
            campos.Add(mnCampoCombo11, "Campo11");
            campos.Add(mnCampoFecha3, "CampoFecha3");
            campos.Add(mnCampoFecha7, "CampoFecha7");
            campos.Add(mnCampoCombo15, "Campo15");
            campos.Add(mnCampoTxt1, "Campo1");
            campos.Add(mnCampoFecha5, "CampoFecha5");
            campos.Add(mnCampoCombo8, "Campo8");
            campos.Add(mnCampoFecha6, "CampoFecha6");
            campos.Add(mnCampoCombo22, "Campo22");
            campos.Add(mnCampoCombo16, "Campo16");
            campos.Add(mnCampoNum1, "CampoNum1");
            campos.Add(mnCampoCombo12, "Campo12");
            campos.Add(mnCampoFecha4, "CampoFecha4");
            campos.Add(mnCampoNum2, "CampoNum2");
            campos.Add(mnCampoNum3, "CampoNum3");
            campos.Add(mnCampoFecha8, "CampoFecha8");

            // Relies on _cacheetiexcel having been set beforehand, which is why CargarDatosMN
            // stores it before calling this method.
            Pestañas.pnlPestañaOtrosDatosOportunidades.ponerEtiquetas(instancia, campos, OPORCLI_COMBOVALORES, _cacheetiexcel);
        }

        private void Ocultar(params Control[] controles)
        {
            // Hiding is delegated so this panel follows the same rules as the editing form.
            frmEditarOportunidad.Ocultar(controles);
        }

        /// <summary>
        /// Hides a panel unless its configuration flag is exactly 1. A null flag or any other
        /// value, such as 0 or 2, hides the panel. The profile and filler panels are hidden in the
        /// designer and are not touched here.
        /// </summary>
        void OcultarCampos()
        {
            // Ocultar Campos
            int? op;
            if ((op = configuracion.verCampo1opor) == null || op.Value != 1) Ocultar(pnlCampo1);
            if ((op = configuracion.verCampo5opor) == null || op.Value != 1) Ocultar(pnlCampo5);
            if ((op = configuracion.verCampo8opor) == null || op.Value != 1) Ocultar(pnlCampo8);
            if ((op = configuracion.verCampo9opor) == null || op.Value != 1) Ocultar(pnlCampo9);
            if ((op = configuracion.verCampo10opor) == null || op.Value != 1) Ocultar(pnlCampo10);
            if ((op = configuracion.verCampo11opor) == null || op.Value != 1) Ocultar(pnlCampo11);
            if ((op = configuracion.verCampo12opor) == null || op.Value != 1) Ocultar(pnlCampo12);
            if ((op = configuracion.verCampo13opor) == null || op.Value != 1) Ocultar(pnlCampo13);
            if ((op = configuracion.verCampo14opor) == null || op.Value != 1) Ocultar(pnlCampo14);
            if ((op = configuracion.verCampo15opor) == null || op.Value != 1) Ocultar(pnlCampo15);
            if ((op = configuracion.verCampo16opor) == null || op.Value != 1) Ocultar(pnlCampo16);
            // This flag is compared with false instead of 1, so this panel hides only when that
            // comparison holds, unlike the nullable flags around it.
            if (configuracion.verCampo22opor == false) Ocultar(pnlCampo22);
            if ((op = configuracion.verCampoFecha2opor) == null || op.Value != 1) Ocultar(pnlCampoFecha2);
            if ((op = configuracion.verCampoFecha3opor) == null || op.Value != 1) Ocultar(pnlCampoFecha3);
            if ((op = configuracion.verCampoFecha4opor) == null || op.Value != 1) Ocultar(pnlCampoFecha4);
            if ((op = configuracion.verCampoFecha5opor) == null || op.Value != 1) Ocultar(pnlCampoFecha5);
            if ((op = configuracion.verCampoFecha6opor) == null || op.Value != 1) Ocultar(pnlCampoFecha6);
            if ((op = configuracion.verCampoFecha7opor) == null || op.Value != 1) Ocultar(pnlCampoFecha7);
            if ((op = configuracion.verCampoFecha8opor) == null || op.Value != 1) Ocultar(pnlCampoFecha8);
            if ((op = configuracion.verCampoNum1opor) == null || op.Value != 1) Ocultar(pnlCampoNum1);
            if ((op = configuracion.verCampoNum2opor) == null || op.Value != 1) Ocultar(pnlCampoNum2);
            if ((op = configuracion.verCampoNum3opor) == null || op.Value != 1) Ocultar(pnlCampoNum3);
        }

        /// <summary>
        /// Entry point after construction. The two caches are stored first because the labelling
        /// and combo-filling steps below read them. When oportunidad is null it is looked up by
        /// icodopor; otherwise icodopor is ignored.
        /// </summary>
        public void CargarDatosMN(int icodopor, Modelo.Entidades.oporcli oportunidad = null, DataTable comboValores = null, System.Data.DataTable cacheEtiexcel = null)
        {
            _comboValores = comboValores;
            _cacheetiexcel = cacheEtiexcel;
            OcultarCampos();
            CargarEtiquetasOtrosDatos();
            // In read-only mode the drop-downs get no items at all and the whole scroll area is
            // locked instead.
            if (!SoloLectura)
                RellenarDesplegablesOtrosDatos();
            else
                panelScroll.BloquearEdicion(false);
            // The assignments below assume the lookup returns an opportunity.
            oportunidad = oportunidad ?? Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor, true);
            mnCampoCombo9.Valor = oportunidad.Campo9;
            mnCampoCombo10.Valor = oportunidad.Campo10;
            mnCampoCombo13.Valor = oportunidad.Campo13;
            mnCampoFecha2.Valor = oportunidad.CampoFecha2;
            mnCampoCombo14.Valor = oportunidad.Campo14;
            // The two text fields are set through Text while every other control is set through
            // Valor.
            mnCampoTxt5.Text = oportunidad.Campo5;
            mnCampoCombo11.Valor = oportunidad.Campo11;
            mnCampoFecha3.Valor = oportunidad.CampoFecha3;
            mnCampoFecha7.Valor = oportunidad.CampoFecha7;
            mnCampoCombo15.Valor = oportunidad.Campo15;
            mnCampoTxt1.Text = oportunidad.Campo1;
            mnCampoFecha5.Valor = oportunidad.CampoFecha5;
            mnCampoCombo8.Valor = oportunidad.Campo8;
            mnCampoFecha6.Valor = oportunidad.CampoFecha6;
            mnCampoCombo22.Valor = oportunidad.Campo22;
            mnCampoCombo16.Valor = oportunidad.Campo16;
            mnCampoNum1.Valor = oportunidad.CampoNum1;
            mnCampoCombo12.Valor = oportunidad.Campo12;
            mnCampoFecha4.Valor = oportunidad.CampoFecha4;
            mnCampoNum2.Valor = oportunidad.CampoNum2;
            mnCampoNum3.Valor = oportunidad.CampoNum3;
            mnCampoFecha8.Valor = oportunidad.CampoFecha8;
        }

        /// <summary>
        /// Mirrors CargarDatosMN field for field. A null opportunity leaves nothing written. Values
        /// are read from every control whether or not its panel is hidden: combos and text through
        /// Text, dates through obtenerFecha and numbers through CampoNumero.obtenerDouble.
        /// </summary>
        public void GuardarDatos(Modelo.Entidades.oporcli oportunidad)
        {
            if (oportunidad != null)
            {
                oportunidad.Campo9 = mnCampoCombo9.Text;
                oportunidad.Campo10 = mnCampoCombo10.Text;
                oportunidad.Campo13 = mnCampoCombo13.Text;
                oportunidad.CampoFecha2 = mnCampoFecha2.obtenerFecha();
                oportunidad.Campo14 = mnCampoCombo14.Text;
                oportunidad.Campo5 = mnCampoTxt5.Text;
                oportunidad.Campo11 = mnCampoCombo11.Text;
                oportunidad.CampoFecha3 = mnCampoFecha3.obtenerFecha();
                oportunidad.CampoFecha7 = mnCampoFecha7.obtenerFecha();
                oportunidad.Campo15 = mnCampoCombo15.Text;
                oportunidad.Campo1 = mnCampoTxt1.Text;
                oportunidad.CampoFecha5 = mnCampoFecha5.obtenerFecha();
                oportunidad.Campo8 = mnCampoCombo8.Text;
                oportunidad.CampoFecha6 = mnCampoFecha6.obtenerFecha();
                oportunidad.Campo22 = mnCampoCombo22.Text;
                oportunidad.Campo16 = mnCampoCombo16.Text;
                oportunidad.CampoNum1 = mnCampoNum1.CampoNumero.obtenerDouble();
                oportunidad.Campo12 = mnCampoCombo12.Text;
                oportunidad.CampoFecha4 = mnCampoFecha4.obtenerFecha();
                oportunidad.CampoNum2 = mnCampoNum2.CampoNumero.obtenerDouble();
                oportunidad.CampoNum3 = mnCampoNum3.CampoNumero.obtenerDouble();
                oportunidad.CampoFecha8 = mnCampoFecha8.obtenerFecha();
            }
        }
        /// <summary>
        /// Labels the controls, fills and deselects the combos, and then applies the client's
        /// stored values, in that order so the values set below are not cleared by the reset. The
        /// returned dictionary must be kept and passed to GuardarDatosPerfilMNCliente as the
        /// baseline.
        /// </summary>
        public static Dictionary<int, string> CargarDatosPerfilMNCliente(string instancia, int numEmpresa, int icodcli, ComponentesPanelMN mn)
        {
            CargarEtiquetasPerfil(mn);
            RellenarDesplegables(mn);

            // Recuperar campos individuales perfil            
            var valoresCliente = Modelo.Factorias.Servicios.ServicioPerfil.obtenerValoresPerfil(instancia, numEmpresa, icodcli, camposPerfil);
            if (valoresCliente.ContainsKey(IDCAMPO_SOFTWARECOMPETENCIA) && mn.cbxSoftwareCompetencia != null)
                mn.cbxSoftwareCompetencia.Text = valoresCliente[IDCAMPO_SOFTWARECOMPETENCIA];
            if (valoresCliente.ContainsKey(IDCAMPO_NUMEMPLEADOS) && mn.cbxLicencias != null)
                mn.cbxLicencias.Text = valoresCliente[IDCAMPO_NUMEMPLEADOS];
            // Dates are applied only when a non-empty value is stored, so an empty value leaves
            // the date control as it was.
            if (valoresCliente.ContainsKey(IDCAMPO_FECHARENOVCOMP) && mn.dtFechaRenovComp != null && !string.IsNullOrEmpty(valoresCliente[IDCAMPO_FECHARENOVCOMP]))
                mn.dtFechaRenovComp.Text = valoresCliente[IDCAMPO_FECHARENOVCOMP];
            if (valoresCliente.ContainsKey(IDCAMPO_FECHAVTO) && mn.dtFechaVto != null && !string.IsNullOrEmpty(valoresCliente[IDCAMPO_FECHAVTO]))
                mn.dtFechaVto.Text = valoresCliente[IDCAMPO_FECHAVTO];
            if (valoresCliente.ContainsKey(IDCAMPO_COLECTIVO) && mn.cbxColectivo != null)
                mn.cbxColectivo.Text = valoresCliente[IDCAMPO_COLECTIVO];
            if (valoresCliente.ContainsKey(IDCAMPO_COLECTIVO2) && mn.cbxColectivo2 != null)
                mn.cbxColectivo2.Text = valoresCliente[IDCAMPO_COLECTIVO2];
            if (valoresCliente.ContainsKey(IDCAMPO_TAMAÑO) && mn.cbxTamaño != null)
                mn.cbxTamaño.Text = valoresCliente[IDCAMPO_TAMAÑO];

            return valoresCliente;
        }
        

        /// <summary>
        /// A missing key or a null stored value counts as "". The write happens only when the text
        /// differs by ordinal comparison: stored null with new "" writes nothing, while stored "A"
        /// with new "a" writes "a".
        /// </summary>
        static void GuardarValorSiModificado(string instancia, int numEmpresa, Dictionary<int, string> valoresCliente, int icodcli, int idcampo, string nuevoValor)
        {
            string valor = string.Empty;
            if (valoresCliente.ContainsKey(idcampo)) valor = valoresCliente[idcampo] ?? "";
            if (valor != nuevoValor)
                Modelo.Factorias.Servicios.ServicioPerfil.actualizarCliValor(instancia, numEmpresa, icodcli, idcampo, nuevoValor, true);
        }
        /// <summary>
        /// Each control present is compared against the baseline and saved only if it changed. The
        /// dictionary is not updated after writing, so saving twice with the same baseline writes
        /// the changed values again.
        /// </summary>
        public static void GuardarDatosPerfilMNCliente(string instancia, int numEmpresa, Dictionary<int, string> valoresCliente, int icodcli, ComponentesPanelMN mn)
        {
            // Guardar valores en perfil del cliente.
            if (mn.cbxSoftwareCompetencia != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_SOFTWARECOMPETENCIA, mn.cbxSoftwareCompetencia.Text);
            if (mn.cbxLicencias != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_NUMEMPLEADOS, mn.cbxLicencias.Text);
            // A date control holding DateTime.MinValue is saved as "", so an empty date matches an
            // empty or missing stored value and causes no write.
            if (mn.dtFechaRenovComp != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_FECHARENOVCOMP, mn.dtFechaRenovComp.DateTime == DateTime.MinValue ? "" : mn.dtFechaRenovComp.Text);
            if (mn.dtFechaVto != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_FECHAVTO, mn.dtFechaVto.DateTime == DateTime.MinValue ? "" : mn.dtFechaVto.Text);
            if (mn.cbxColectivo != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_COLECTIVO , mn.cbxColectivo.Text);
            if (mn.cbxColectivo2 != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_COLECTIVO2 , mn.cbxColectivo2.Text);
            if (mn.cbxTamaño != null) GuardarValorSiModificado(instancia, numEmpresa, valoresCliente, icodcli, IDCAMPO_TAMAÑO, mn.cbxTamaño.Text);
        }

     
    }
}
