/*
 * Edits one block of social data (cargo, notario, duration, four dates, an auxiliary combo,
 * inscripción and notes) kept in a DatosSocialesComunesInferior. Vista should be set before
 * Inicializar, because Vista picks the database field that Inicializar uses to fill
 * mnAuxiliarCombo. Inicializar stores the context and data object, builds the editable combos,
 * optionally hooks a person selector on the notary field, then copies the data into the controls.
 * GuardarDatos writes the control values back into that same object and returns it.
 */
using Comun.Seleccion;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales
{
    public partial class pnlDatosSocialesComunInferior : UserControl
    {
        Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Uses an "as" cast, so a context that is not a ContextoCom throws NullReferenceException
        /// here.
        /// </summary>
        string instancia { get { return (contexto as Modelo.Contexto.ContextoCom).instancia; } }
        int numEmpresa { get { return contexto.numEmpresa; } }
        private ModoVista _Vista = ModoVista.normal;
        [DefaultValue(false)]
        public ModoVista Vista
        {
            get { return _Vista; }
            set
            {
                // The layout step below runs even when the value is unchanged. Setting normal
                // afterwards does not undo changes made by an earlier mode.
                if (_Vista != value)
                    _Vista = value;
                if (_Vista == ModoVista.apoderado)
                    CargarOptApoderados();
                else if (_Vista == ModoVista.administrador)
                    CargarOptAdmin();
            }
        }

        /// <summary>
        /// Enlarges the top pane to 180 px so the inscripción row fits: it starts at y=117 and is
        /// 46 tall, ending at 163.
        /// </summary>
        private void CargarOptApoderados()
        {
            mnAuxiliarCombo.Visible = mnInscripcion.Visible = true;
            _campoComboBD = "naturalezaPoder";
            mnAuxiliarCombo.Etiqueta = "Naturaleza Poder";
            mnSplit.SplitterDistance = 180;
        }

        /// <summary>
        /// Reuses the auxiliary combo as "Estado" and restores its designer position and size.
        /// Inscripción stays hidden in this mode.
        /// </summary>
        private void CargarOptAdmin()
        {
            mnAuxiliarCombo.Visible = true;
            mnAuxiliarCombo.Location = new System.Drawing.Point(184, 13);
            mnAuxiliarCombo.Etiqueta = "Estado";
            mnAuxiliarCombo.Size = new System.Drawing.Size(149, 43);
            _campoComboBD = "estadoAdmin";
        }
        
        /// <summary>
        /// Field name passed to crearComboBoxEditable for mnAuxiliarCombo. It stays null while
        /// Vista is normal.
        /// </summary>
        private string _campoComboBD;

        public enum ModoVista
        {
            normal,
            apoderado,
            administrador
        }
        public pnlDatosSocialesComunInferior()
        {
            InitializeComponent();
        }

        DatosSocialesComunesInferior datos;

        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, DatosSocialesComunesInferior datos)
        {
            this.contexto = contexto;
            this.datos = datos;

            // In normal mode the auxiliary combo gets no item list.
            if (Vista != ModoVista.normal)
                Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnAuxiliarCombo, "datosSociales", _campoComboBD);


            // With the flag at 1, the notary field keeps its designer read-only state and is
            // filled only through the person selector. Otherwise it becomes directly editable and
            // no selector is hooked.
            if(contexto.configuracion.bverficper2 == 1)
                CargarEventos();
            else
                mnNotario.SoloLectura = false;

            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnCargo, "datosSociales", "cargo");
            CargarDatos();
        }

        private void CargarEventos()
        {
            // Hooks the inner text box, so a double-click or typing opens the selector.
            mnNotario.CampoTexto.DoubleClick += mnNotario_DoubleClick;
            mnNotario.CampoTexto.KeyPress += mnNotario_KeyPress;
        }

        private void CargarDatos()
        {
            mnCargo.Valor = datos.cargo;
            mnNotario.Valor = datos.notario;
            mnDuracion.Valor = datos.duracion;
            mnFechaCese.Valor = datos.fechaCese;
            mnFechaNomb.Valor = datos.fechaNombra;
            mnFechaVence.Valor = datos.fechaVence;
            mnFechaPoder.Valor = datos.fechaPoder;
            mnAuxiliarCombo.Valor = datos.comboAuxiliar;
            mnInscripcion.Valor = datos.inscripcion;
            pnlPestañaNotas.CargarDatos(datos.notas, false, false);
        }

        /// <summary>
        /// The casts expect each control to return a string, a DateTime? or null. Only the duration
        /// is converted: a value of 5 becomes "5", and null becomes "".
        /// </summary>
        public DatosSocialesComunesInferior GuardarDatos()
        {
            datos.cargo = (string)mnCargo.Valor;
            datos.notario = (string)mnNotario.Valor;
            if (mnDuracion.Valor != null)
                datos.duracion = mnDuracion.Valor.ToString();
            else
                datos.duracion = "";
            datos.fechaCese = (DateTime?)mnFechaCese.Valor;
            datos.fechaNombra = (DateTime?)mnFechaNomb.Valor;
            datos.fechaVence = (DateTime?)mnFechaVence.Valor;
            datos.fechaPoder = (DateTime?)mnFechaPoder.Valor;
            datos.notas = pnlPestañaNotas.getTextoNotas();
            datos.comboAuxiliar = (string)mnAuxiliarCombo.Valor;
            datos.inscripcion = (string)mnInscripcion.Valor;
            return datos;
        }



        private void mnNotario_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarPersoX xPersoX = new frmSeleccionarPersoX(contexto, TipoPersoX.Perso2,-1,-1, true))
            {
                if (xPersoX.ShowDialog() == DialogResult.OK)
                {
                    mnNotario.Valor = xPersoX.persona;
                }
            }
        }

        private void mnNotario_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A printable key opens the selector with that character as the starting search text.
            // Control keys such as Backspace are ignored.
            if (!Char.IsControl(e.KeyChar))
            {
                using (frmSeleccionarPersoX xPersoX = new frmSeleccionarPersoX(contexto, TipoPersoX.Perso2,-1,-1, true))
                {
                    xPersoX.txtIniTecleado = e.KeyChar.ToString();
                    if (xPersoX.ShowDialog() == DialogResult.OK)
                    {
                        mnNotario.Valor = xPersoX.persona;
                    }
                }
            }
        }

        private void mnDuracion_Load(object sender, EventArgs e)
        {

        }
    }

    /// <summary>
    /// Plain data carrier for the panel. The dates are nullable so that an empty date field maps to
    /// null.
    /// </summary>
    public class DatosSocialesComunesInferior
    {
        public string cargo { get; set; }
        public string notario { get; set; }
        public string duracion { get; set; }
        public string notas { get; set; }
        public string comboAuxiliar { get; set; }
        public string inscripcion { get; set; }
        public DateTime? fechaNombra { get; set; }
        public DateTime? fechaVence { get; set; }
        public DateTime? fechaCese { get; set; }
        public DateTime? fechaPoder { get; set; }
    }


}
