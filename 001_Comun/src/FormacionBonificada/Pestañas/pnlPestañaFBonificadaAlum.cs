/*
 * Shows and edits a client's personal and employment data for subsidised training in nine MNCampo
 * fields placed inside pnlDatos. A caller either passes a client code to InicializarDatos, which
 * fetches the client through ServicioClientes, or hands a clientes object straight to CargarDatos.
 * Both paths fill the combo lists from the nested enums before copying the entity's values into
 * the fields. GuardarDatos copies the field values back onto a clientes object, and soloLectura
 * locks or unlocks every field at once.
 */
using Controles.Auxiliar.Extensiones;
using Modelo;
using Modelo.Entidades;
using Comun.AppContext;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaFBonificadaAlum : UserControl
    {
        /// <summary>
        /// These four values are read from AppContext once, when the control is constructed, so
        /// later changes to AppContext are not seen by this instance; Cliente uses the captured
        /// instance and company number for its lookup.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        private config _configuracion = AppContext.AppContext.configuracion;
        private Operador _operador = AppContext.AppContext.operador;

        /// <summary>
        /// Client code stored by InicializarDatos; until then it holds 0, which is what Cliente
        /// would pass to the lookup.
        /// </summary>
        private int _icodcli;
        private clientes _cliente;
        private bool _soloLectura = false;
        private const int NUM_COLUMNAS = 3;

        public pnlPestañaFBonificadaAlum()
        {
            InitializeComponent();
        }

        [DefaultValue(false)]
        public bool soloLectura
        {
            get => this._soloLectura;

            set
            {
                // Every child of pnlDatos is cast to MNCampo, so adding any other kind of control
                // to that panel would make this setter throw InvalidCastException.
                foreach (var item in pnlDatos.Controls)
                {
                    ((Controles.MNCampo)item).SoloLectura = value;
                }
                this._soloLectura = value;
            }
        }

        /// <summary>
        /// Returns _cliente when it is set; otherwise it queries ServicioClientes with the captured
        /// instance, company and _icodcli on every read, so each read can mean a new lookup.
        /// </summary>
        public clientes Cliente => _cliente ?? ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, false);

        public void InicializarDatos(int icodcli)
        {
            // _icodcli has to be stored before Cliente is read on the next line, because the
            // lookup is keyed on it.
            _icodcli = icodcli;
            CargarDatos(Cliente);
        }



        /// <summary>
        /// Expects a non-null client; a null one throws NullReferenceException when niss is read,
        /// after the combos have already been filled.
        /// </summary>
        public void CargarDatos(clientes cliente)
        {
            // Combo lists are filled first so that the combo fields already have their entries
            // when the client's stored values are assigned to them.
            CargarCombos();

            this.niss.Valor = cliente.niss;
            this.ctacotizacion.Valor = cliente.ctacotizacion;
            this.sexo.Valor = cliente.sexo;
            this.discapacidad.Valor = cliente.discapacidad;
            this.victimaterrorismo.Valor = cliente.victimaterrorismo;
            this.victimaviolencia.Valor = cliente.victimaviolencia;
            this.nivelestudios.Valor = cliente.nivelestudios;
            this.categoriaprofesional.Valor = cliente.categoriaprofesional;
            this.grupocotizacion.Valor = cliente.grupocotizacion;
        }

        /// <summary>
        /// Only writes into the given object; persisting it is left to the caller.
        /// </summary>
        public void GuardarDatos(clientes cliente)
        {
            // A field whose Valor is null is saved as null.
            cliente.niss = this.niss.Valor?.ToString();
            cliente.ctacotizacion = this.ctacotizacion.Valor?.ToString();
            cliente.sexo = this.sexo.Valor?.ToString();
            cliente.discapacidad = this.discapacidad.Valor?.ToString();
            cliente.victimaterrorismo = this.victimaterrorismo.Valor?.ToString();
            cliente.victimaviolencia = this.victimaviolencia.Valor?.ToString();
            cliente.nivelestudios = this.nivelestudios.Valor?.ToString();
            cliente.categoriaprofesional = this.categoriaprofesional.Valor?.ToString();
            cliente.grupocotizacion = this.grupocotizacion.Valor?.ToString();
        }

        private void CargarCombos()
        {
            // Each combo field takes its list from one enum; the three yes/no fields share SINO.
            this.nivelestudios.CampoCombo.AsignarEnum<NivelEstudios>();
            this.categoriaprofesional.CampoCombo.AsignarEnum<CategoriaProfesional>();
            this.grupocotizacion.CampoCombo.AsignarEnum<GrupoCotizacion>();
            this.sexo.CampoCombo.AsignarEnum<Genero>();
            this.discapacidad.CampoCombo.AsignarEnum<SINO>();
            this.victimaterrorismo.CampoCombo.AsignarEnum<SINO>();
            this.victimaviolencia.CampoCombo.AsignarEnum<SINO>();

        }

        /// <summary>
        /// Each member's numeric value matches the number that starts its Description text, e.g.
        /// Univ1Ciclo is 7 and its text begins with "7 -", so value and label stay aligned when
        /// either is changed together.
        /// </summary>
        public enum NivelEstudios
        {
            [Description("1 -  Menos que primaria")]
            MenosPrimaria = 1,

            [Description("2 -  Educación primaria")]
            Primaria = 2,

            [Description("3 -  Primera etapa de educación secundaria (título de primer y segundo ciclo de la ESO," +
                           " EGB, Graduado Escolar, Certificados de profesionalidad nivel 1 y 2).")]
            PriEducacionSecundaria = 3,

            [Description("4 -  Segunda etapa de educación secundaria (Bachillerato, FP de grado medio, BUP, FPI y FPII).")]
            SegEducacionSecundaria = 4,

            [Description("5 -  Educación postsecundaria no superior (Certificados de Profesionalidad de nivel 3).")]
            PostSecundaria = 5,

            [Description("6 -  Técnico Superior/FP grado superior y equivalentes")]
            TecnicoSuperior = 6,

            [Description("7 -  E. universitarios 1º ciclo (Diplomatura-Grados)")]
            Univ1Ciclo = 7,

            [Description("8 -  E. universitarios 2º ciclo (Licenciatura- Máster)")]
            Univ2Ciclo = 8,

            [Description("9 -  E. Universitarios 3º ciclo (Doctorado)")]
            Univ3Ciclo = 9,

            [Description("10 - Otras titulaciones")]
            OtrasTitulaciones = 10
        }

        /// <summary>
        /// Same numbering rule as NivelEstudios: values 1 to 11, each equal to its Description's
        /// leading number.
        /// </summary>
        public enum GrupoCotizacion
        {
            [Description("1 - Ingenieros y Licenciados")]
            Licenciados = 1,
            [Description("2 - Ingenieros Técnicos, Peritos y Ayudantes titulados")]
            IngTecnicos = 2,
            [Description("3 - Jefes administrativos y de taller")]
            JefesAdmin = 3,
            [Description("4 - Ayudantes no titulados")]
            AyudNoTitulo = 4,
            [Description("5 - Oficiales administrativos")]
            OficialAdm = 5,
            [Description("6 - Subalternos")]
            Subalternos = 6,
            [Description("7 - Auxiliares administrativos")]
            AuxAdmin = 7,
            [Description("8 - Oficiales de primera y segunda")]
            OficialPrimera = 8,
            [Description("9 - Oficiales de tercera y especialistas")]
            OficialTercera = 9,
            [Description("10 - Trabajadores mayores de 18 años no cualificados")]
            TrabMayor18NoCualif = 10,
            [Description("11 - Trabajadores menores de 18 años")]
            TrabMenor18 = 11
        }

        /// <summary>
        /// Values 1 to 5, each matching the leading number of its Description.
        /// </summary>
        public enum CategoriaProfesional
        {
            [Description("1 - Directivo")]
            Directivo = 1,
            [Description("2 - Mando Intermedio")]
            ManoIntermedio = 2,
            [Description("3 - Técnico")]
            Tecnico = 3,
            [Description("4 - Trabajador Cualificado")]
            TrabajadorCualificado = 4,
            [Description("5 - Trabajador con Baja Cualificación")]
            BajaCualificacion = 5,
        }

        /// <summary>
        /// No explicit values and no Description, so Hombre is 0 and Mujer is 1.
        /// </summary>
        public enum Genero
        {
            Hombre,
            Mujer
        }

        /// <summary>
        /// Private to this control; with no explicit values, Si is 0 and No is 1.
        /// </summary>
        private enum SINO
        {
            Si,
            No
        }

    }
}
