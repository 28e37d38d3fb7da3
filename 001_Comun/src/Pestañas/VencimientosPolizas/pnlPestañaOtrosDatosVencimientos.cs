/*
 * Shows one record from Servicio.buscarVencimiento in six editable fields: two dates
 * (mnCampoFecha1/2) and four text fields, of which mnCampo2 and mnCampo4 are combos. The host must
 * call Inicializar, which first runs CargarEtiquetas and then CargarDatos. CargarEtiquetas sets
 * each caption from AppContext.EtiquetasIni and adds a context menu to rename it. CargarDatos
 * copies the record into the controls. The public properties let the host read and write the
 * controls directly.
 */
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Comun.Pestañas.VencimientosPolizas
{
    public partial class pnlPestañaOtrosDatosVencimientos : UserControl
    {
        #region PRIVADAS

        /// <summary>
        /// These are field initializers, so the values are read from AppContext once, when the
        /// control is constructed.
        /// </summary>
        string _instancia = AppContext.AppContext.instancia;
        int _numEmpresa = AppContext.AppContext.numEmpresa;
        Operador _operador = AppContext.AppContext.operador;
        config _config = AppContext.AppContext.configuracion;

        /// <summary>
        /// Holds the record loaded by the last CargarDatos call, and stays null until Inicializar
        /// runs.
        /// </summary>
        clivencimientos vencimiento = null;
        Modelo.Servicios.ServicioClientes.ServicioClientes Servicio = Factorias.Servicios.ServicioClientes;

        /// <summary>
        /// Caption used for the rename entry in all six label context menus.
        /// </summary>
        const string MODIFICAR_ETIQ = "Modificar Etiqueta";
        #endregion
        public pnlPestañaOtrosDatosVencimientos()
        {
            InitializeComponent();
        }
        #region PROPIEDADES
        /// <summary>
        /// Date values pass straight through the control's Valor, with no conversion or validation
        /// here.
        /// </summary>
        public object valorCampoFecha1
        {
            get { return mnCampoFecha1.Valor; }
            set { mnCampoFecha1.Valor = value; }
        }
        public object valorCampoFecha2
        {
            get { return mnCampoFecha2.Valor; }
            set { mnCampoFecha2.Valor = value; }
        }
        /// <summary>
        /// Campo1 to Campo3 read and write the control's Text.
        /// </summary>
        public string valorCampo1
        {
            get { return mnCampo1.Text; }
            set { mnCampo1.Text = value; }
        }
        public string valorCampo2
        {
            get { return mnCampo2.Text; }
            set { mnCampo2.Text = value; }
        }
        public string valorCampo3
        {
            get { return mnCampo3.Text; }
            set { mnCampo3.Text = value; }
        }
        public string valorCampo4
        {
            get { return mnCampo4.Text; }
            set { mnCampo4.Valor = value; }
        }

        #endregion

        #region PUBLICAS

        /// <summary>
        /// Labels are loaded first, so the combos for mnCampo2 and mnCampo4 are set up before
        /// CargarDatos assigns their values.
        /// </summary>
        public void Inicializar(int idVencimiento)
        {
            CargarEtiquetas();

            CargarDatos(idVencimiento);
        }

        #endregion

        #region PRIVADAS
        void CargarDatos(int idVencimiento)
        {
            // The last argument is true for any nonzero id. For example, Inicializar(0) passes
            // false.
            vencimiento = Servicio.buscarVencimiento(_instancia, _numEmpresa, idVencimiento, idVencimiento != 0);

            // An empty nullable date sets Valor to null, which clears any date left from an
            // earlier load instead of keeping it.
            if (vencimiento.campofecha1.HasValue)
                mnCampoFecha1.Valor = vencimiento.campofecha1.Value;
            else
                mnCampoFecha1.Valor = null;

            if (vencimiento.campofecha2.HasValue)
                mnCampoFecha2.Valor = vencimiento.campofecha2.Value;
            else
                mnCampoFecha2.Valor = null;

            // The strings are copied as they are, so a null field is passed to the control as
            // null.
            mnCampo1.Valor = vencimiento.campo1;
            mnCampo2.Valor = vencimiento.campo2;
            mnCampo3.Valor = vencimiento.campo3;
            mnCampo4.Valor = vencimiento.campo4;
        }
        /// <summary>
        /// The ini section is looked up once and captured by all six rename handlers below.
        /// </summary>
        void CargarEtiquetas()
        {
            // Every handler shares this one local. Each menu click replaces it with a new dialog
            // for the field that was clicked.
            frmCambiarLabel frm;
            string seccion = AppContext.AppContext.EtiquetasIni.obtenerSeccion(Modelo.Configuracion.Enumeracion.ETIQEditables.MFT_Vencimientos);

            mnCampoFecha1.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampoFecha1;
            mnCampoFecha1.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampoFecha1.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The new text is first written to the ini under section seccion and key
                    // "Campofecha1". It is then assigned to the shared EtiquetasIni property and
                    // the control's caption. If the dialog is cancelled, none of the three change.
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campofecha1", frm.Texto);
                    mnCampoFecha1.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampoFecha1 = frm.Texto;
                }
            });

            mnCampoFecha2.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampoFecha2;
            mnCampoFecha2.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampoFecha2.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campofecha2", frm.Texto);
                    mnCampoFecha2.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampoFecha2 = frm.Texto;
                }
            });

            mnCampo1.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo1;
            mnCampo1.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampo1.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Each handler uses its own ini key ("Campofecha1", "Campofecha2" and "Campo1"
                    // to "Campo4"), so renaming one caption does not affect the others.
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campo1", frm.Texto);
                    mnCampo1.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo1 = frm.Texto;
                }
            });

            mnCampo2.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo2;
            mnCampo2.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampo2.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campo2", frm.Texto);
                    mnCampo2.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo2 = frm.Texto;
                }
            });

            mnCampo3.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo3;
            mnCampo3.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampo3.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campo3", frm.Texto);
                    mnCampo3.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo3 = frm.Texto;
                }
            });

            mnCampo4.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo4;
            mnCampo4.CrearContextMenuEtiqueta(MODIFICAR_ETIQ, (sender, args) =>
            {
                frm = new frmCambiarLabel(mnCampo4.Etiqueta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor(seccion, "Campo4", frm.Texto);
                    mnCampo4.Etiqueta = AppContext.AppContext.EtiquetasIni.VenCampo4 = frm.Texto;
                }
            });

            // Campo2 and Campo4 get editable combo lists, each linked to its own .dat file name
            // for this instance. The last two arguments are null.
            MNComboBoxEditable.crearComboBoxEditable(_instancia, mnCampo2, "DBcboCampo2_Vencimientos.dat", null, null);
            MNComboBoxEditable.crearComboBoxEditable(_instancia, mnCampo4, "DBcboCampo4_Vencimientos.dat", null, null);
        }
        #endregion

    }
}
