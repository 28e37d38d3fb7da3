/*
 * Defines an age indicator: the user names it, picks a unit (days, months or years) and two date
 * sources, and on accept it is saved as a persoCampos field of the tab. The constructors fill the
 * unit combo and both date combos. Date options are the tab's column-0 values, then
 * module-specific dates for AtencionCliente or Oportunidades, then "Hoy" and "Última fecha". On
 * accept, GuardarDato asks GetFecha to turn each chosen label into a token of a pipe-separated
 * info string, then creates or updates the field. CalcularValorEdad is a static helper that turns
 * two dates into the number.
 */
namespace Comun.Pestañas.FechasClave
{
    using Modelo;
    using static Modelo.Configuracion.Visualizacion;
    using Modelo.Entidades;
    using static Modelo.Factorias.Servicios;
    using Modelo.Servicios.ServicioPerso;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class FrmEditarEdad : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Read from AppContext once, when the form is created.
        /// </summary>
        protected string instancia = Comun.AppContext.AppContext.instancia;
        protected int numEmpresa = Comun.AppContext.AppContext.numEmpresa;

        /// <summary>
        /// True only when the editing constructor is used; GuardarDato uses it to choose between
        /// ActualizarCampo and CrearCampo.
        /// </summary>
        private bool esModifica;
        private long codigo;
        private persoPestanas pestaña;
        private List<persoCampos> fechas;
        private Modelo.Gestor.ModulosControl modulo;
        /// <summary>
        /// Maps each key of CAMPOS_FECHA_OPOR_TAREAS to the label shown in the combos. It is used
        /// to preselect a stored key and, in GetFecha, to turn a label back into its key.
        /// </summary>
        private Dictionary<string, string> etiquetasFechasEspecificas;

        private int orden { get; set; }
        /// <summary>
        /// Zero for a new field; after CrearCampo it holds the returned id, and it is public so the
        /// caller can read it.
        /// </summary>
        public int idCampo;

        public FrmEditarEdad(persoPestanas pestaña, long codigo, int orden, Modelo.Gestor.ModulosControl modulo)
        {
            this.pestaña = pestaña;
            this.codigo = codigo;
            this.idCampo = 0;
            this.orden = orden;
            this.modulo = modulo;
            this.etiquetasFechasEspecificas = new Dictionary<string, string>();

            // Must run before the Inicializar calls, because they fill combos created here.
            this.InitializeComponent();

            this.InicializarComboFormato(null);
            this.InicializarCombosFecha(null, null);
        }

        /// <summary>
        /// Editing constructor. The date values arrive as stored in info: "Hoy", "Última fecha", a
        /// specific-date key or a numeric field id.
        /// </summary>
        public FrmEditarEdad(persoPestanas pestaña, long codigo, int idCampo, string formado, string valorInicialFecha1, string valorInicialFecha2, string etiqueta, int orden, Modelo.Gestor.ModulosControl modulo)
        {
            this.pestaña = pestaña;
            this.codigo = codigo;
            this.esModifica = true;
            this.idCampo = idCampo;
            this.orden = orden;
            this.modulo = modulo;
            this.etiquetasFechasEspecificas = new Dictionary<string, string>();

            this.InitializeComponent();

            this.InicializarComboFormato(formado);
            this.InicializarCombosFecha(valorInicialFecha1, valorInicialFecha2);

            if (!string.IsNullOrEmpty(etiqueta))
                this.txtNombreIndicador.Text = etiqueta;
        }

        #region "FUNCIONES AUXILIARES"

        /// <summary>
        /// A null or unknown value falls back to the first item, "Días".
        /// </summary>
        private void InicializarComboFormato(string valorInicial)
        {
            this.cmbFormato.CampoCombo.Items.Clear();

            this.cmbFormato.CampoCombo.Items.Add("Días");
            this.cmbFormato.CampoCombo.Items.Add("Meses");
            this.cmbFormato.CampoCombo.Items.Add("Años");

            if (!string.IsNullOrEmpty(valorInicial) && this.cmbFormato.CampoCombo.Items.Contains(valorInicial))
                this.cmbFormato.CampoCombo.SelectedItem = valorInicial;
            else
                this.cmbFormato.CampoCombo.SelectedItem = this.cmbFormato.CampoCombo.Items[0];
        }

        /// <summary>
        /// Adds entries to the dictionary without clearing it, so it relies on running once per
        /// form; Dictionary.Add throws on a repeated key.
        /// </summary>
        private void AñadirFechasEspecificas()
        {
            if (this.modulo == Modelo.Gestor.ModulosControl.AtencionCliente || this.modulo == Modelo.Gestor.ModulosControl.Oportunidades)
            {
                // "1" for AtencionCliente and "0" for Oportunidades. It is passed to
                // CargarEtiquetas and decides how "Fecha Alta" is relabelled below.
                string isOport = this.modulo == Modelo.Gestor.ModulosControl.AtencionCliente ? "1" : "0";
                VisualizacionFichaOportunidad.CargarEtiquetas(this.instancia, isOport);

                foreach (var campo in Modelo.Servicios.ServicioPerso.ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS)
                {
                    // Takes the label of the first entry under the field's value; the
                    // null-conditional gives null if that entry is null.
                    string etiqueta = VisualizacionFichaOportunidad.datosGenerales[campo.Value][0]?.etiqueta;
                    if(!string.IsNullOrEmpty(etiqueta) && etiqueta == "Fecha Alta")
                        etiqueta = isOport == "1" ? "Fecha Tarea" : "Fecha Oportunidad";

                    this.cmbFecha1.CampoCombo.Items.Add(etiqueta);
                    this.cmbFecha2.CampoCombo.Items.Add(etiqueta);
                    this.etiquetasFechasEspecificas.Add(campo.Key, etiqueta);
                }
            }
        }

        /// <summary>
        /// Items go in this order: tab dates, specific dates, "Hoy", "Última fecha". A stored value
        /// is resolved as a special word, then as a specific key, and otherwise as a numeric id.
        /// </summary>
        private void InicializarCombosFecha(string valorInicialFecha1, string valorInicialFecha2)
        {
            this.cmbFecha1.CampoCombo.Items.Clear();
            this.cmbFecha2.CampoCombo.Items.Clear();

            // GuardarDato saves indicators with columna 1, so this filter keeps indicators out of
            // the date lists.
            this.fechas = Modelo.Factorias.Servicios.ServicioPerso
                .ObtenerPersoValores(this.instancia, this.numEmpresa, this.pestaña, this.codigo)
                .Where(x => x.columna == 0)
                .ToList();

            this.cmbFecha1.CampoCombo.Items.AddRange(this.fechas.Select(x => x.etiqueta).Cast<object>().ToArray());
            this.cmbFecha2.CampoCombo.Items.AddRange(this.fechas.Select(x => x.etiqueta).Cast<object>().ToArray());

            this.AñadirFechasEspecificas();

            this.cmbFecha1.CampoCombo.Items.Add("Hoy");
            this.cmbFecha2.CampoCombo.Items.Add("Hoy");
            this.cmbFecha1.CampoCombo.Items.Add("Última fecha");
            this.cmbFecha2.CampoCombo.Items.Add("Última fecha");

            if (!string.IsNullOrEmpty(valorInicialFecha1) && valorInicialFecha1 == "Hoy")
                this.cmbFecha1.Text = "Hoy";
            else if (!string.IsNullOrEmpty(valorInicialFecha1) && valorInicialFecha1 == "Última fecha")
                this.cmbFecha1.Text = "Última fecha";
            else if(!string.IsNullOrEmpty(valorInicialFecha1) && this.etiquetasFechasEspecificas.Keys.Contains(valorInicialFecha1))
                this.cmbFecha1.Text = this.etiquetasFechasEspecificas[valorInicialFecha1];
            else
            {
                // Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric
                // text. Only an exact single match is selected; otherwise the first item is
                // selected.
                var campoFecha1 = this.fechas.Where(x => x.id == Convert.ToInt32(valorInicialFecha1)).ToArray();
                if (campoFecha1.Length == 1)
                    this.cmbFecha1.Text = campoFecha1[0].etiqueta;
                else
                    this.cmbFecha1.CampoCombo.SelectedIndex = 0;
            }

            if (!string.IsNullOrEmpty(valorInicialFecha2) && valorInicialFecha2 == "Hoy")
                this.cmbFecha2.Text = "Hoy";
            else if (!string.IsNullOrEmpty(valorInicialFecha2) && valorInicialFecha2 == "Última fecha")
                this.cmbFecha2.Text = "Última fecha";
            else if (!string.IsNullOrEmpty(valorInicialFecha2) && this.etiquetasFechasEspecificas.Keys.Contains(valorInicialFecha2))
                this.cmbFecha2.Text = this.etiquetasFechasEspecificas[valorInicialFecha2];
            else
            {
                var campoFecha2 = this.fechas.Where(x => x.id == Convert.ToInt32(valorInicialFecha2)).ToArray();
                if (campoFecha2.Length == 1)
                    this.cmbFecha2.Text = campoFecha2[0].etiqueta;
                else
                    this.cmbFecha2.CampoCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Always returns true, so accepting always saves.
        /// </summary>
        private bool ValidarFormulario()
        {
            return true;
        }

        // return es el valor de fecha
        private DateTime GetFecha(string textoEtiqueta, List<persoCampos> fechas, ref string info)
        {
            // DateTime(1,1,1) means "no concrete date". It is returned for "Hoy", "Última fecha",
            // specific dates, unknown labels and empty values, and CalcularValorEdad returns 0
            // when it sees it.
            DateTime resultado = new DateTime(1, 1, 1);
            if (textoEtiqueta == "Hoy")
                info += "Hoy|";
            else if (textoEtiqueta == "Última fecha")
                info += "Última fecha|";
            else if (this.etiquetasFechasEspecificas.Values.Contains(textoEtiqueta))
                info += this.etiquetasFechasEspecificas.FirstOrDefault(x => x.Value == textoEtiqueta).Key + "|";
            else
            {
                // Needs exactly one field with this label; with none or several, nothing is
                // appended and info lacks this token.
                var campo = fechas.Where(x => x.etiqueta == textoEtiqueta).ToArray();
                if(campo.Length == 1)
                {
                    info += campo[0].id + "|";
                    if(!string.IsNullOrEmpty(campo[0].valor))
                        resultado = Convert.ToDateTime(campo[0].valor);
                }
            }

            return resultado;
        }

        /// <summary>
        /// The unit names must match the combo items exactly; any other formato yields 0. Results
        /// are signed and positive when fecha1 is later.
        /// </summary>
        public static int CalcularValorEdad(int idCampo, long codigo, string formato, DateTime fecha1, DateTime fecha2)
        {
            // Checks both dates against the 1/1/1 marker that GetFecha uses for "no date".
            if ((fecha1.Year == 1 && fecha1.Month == 1 && fecha1.Day == 1) || (fecha2.Year == 1 && fecha2.Month == 1 && fecha2.Day == 1))
            {
                return 0;
            }
            else
            {
                int valor = 0;
                switch (formato)
                {
                    case "Días":
                        valor = (int)(fecha1 - fecha2).Days;
                        break;
                    case "Meses":
                        // Day of month is ignored: year 5 month 3 against year 4 month 11 gives
                        // (1*12)+3-11 = 4.
                        valor = ((fecha1.Year - fecha2.Year) * 12) + fecha1.Month - fecha2.Month;
                        break;
                    case "Años":
                        // Counts calendar years only, so month 1 of year 6 against month 12 of
                        // year 5 gives 1.
                        valor = fecha1.Year - fecha2.Year;
                        break;
                }

                return valor;
            }
        }

        private void GuardarDato()
        {
            // The order of the two GetFecha calls fixes the token order, e.g. "Meses|12|Hoy|" for
            // field 12 against today.
            string info = this.cmbFormato.Text + "|";
            var fecha1 = GetFecha(this.cmbFecha1.Text, this.fechas, ref info);
            var fecha2 = GetFecha(this.cmbFecha2.Text, this.fechas, ref info);

            var nuevoCampo = new persoCampos();
            nuevoCampo.id = this.idCampo;
            // Column 1 marks the field as an indicator rather than a date value.
            nuevoCampo.columna = 1;
            nuevoCampo.etiqueta = this.txtNombreIndicador.Text;
            nuevoCampo.idPestana = this.pestaña.id;
            nuevoCampo.tipoCampo = 0;
            nuevoCampo.visualizar = 1;
            nuevoCampo.info = info;
            nuevoCampo.orden = this.orden;

            if (this.esModifica)
                Modelo.Factorias.Servicios.ServicioPerso.ActualizarCampo(this.instancia, nuevoCampo);
            else
                 this.idCampo = Modelo.Factorias.Servicios.ServicioPerso.CrearCampo(this.instancia, nuevoCampo);

            // Setting DialogResult on a modal form closes it and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region "EVENTOS"
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // ValidarFormulario always returns true, so this check never stops the save.
            if (!this.ValidarFormulario()) return;

            this.GuardarDato();           
        }
        #endregion
    }
}
