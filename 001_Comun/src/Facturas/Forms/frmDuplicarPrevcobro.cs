/*
 * Copies one or more prevcobros records, either into a given year or, in block mode, across a date
 * range at a chosen frequency. The enBloque flag is fixed by the constructor and decides which
 * fields Load shows, which checks ValidarDatos runs and which branch the background worker takes.
 * Accept packs every field value into one object array and hands it to a ProgressForm. The form
 * runs AsyncTraspasarCobros, which calls AuxCobros once per record and counts failures. That count
 * comes back as the worker result and picks the final message.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    public partial class frmDuplicarPrevcobro : LorreVik
    {
        private ContextoUsu contexto;
        private List<prevcobros> previsiones;
        private bool enBloque;

        /// <summary>
        /// Casts the shared context, so this throws InvalidCastException if the context passed in
        /// is not a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Wraps a single record in a one-element list, so the rest of the form only ever works on
        /// a list; enBloque defaults to false, which is year mode.
        /// </summary>
        public frmDuplicarPrevcobro(ContextoUsu contexto, prevcobros prevision, bool enBloque = false) : this(contexto, new List<prevcobros>() { prevision }, enBloque)
        {

        }

        public frmDuplicarPrevcobro(ContextoUsu contexto, List<prevcobros> previsiones, bool enBloque)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.previsiones = previsiones;
            this.enBloque = enBloque;
        }

        /// <summary>
        /// Year mode hides the three date fields and the frequency panel and prefills the current
        /// year. Block mode hides the year field and defaults both start dates to 1 January and the
        /// end date to 31 December of AppContext.ejercicio.
        /// </summary>
        private void ConfigurarVisibilidad()
        {
            if (!enBloque)
            {
                mnFechaCobro.Visible = mnFechaVenci.Visible = mnFechaHasta.Visible = false;
                pnlCombo.Visible = false;
                mnAnhoFecha.CampoNumero.Text = DateTime.Today.Year.ToString();
            }
            else
            {
                mnAnhoFecha.Visible = false;
                mnFechaCobro.CampoFecha.DateTime = new DateTime(AppContext.AppContext.ejercicio, 1, 1);
                mnFechaVenci.CampoFecha.DateTime = mnFechaCobro.CampoFecha.DateTime;
                mnFechaHasta.CampoFecha.DateTime = new DateTime(AppContext.AppContext.ejercicio, 12, 31);

                CargarComboFrecuencia();
            }
        }

        /// <summary>
        /// Binds the combo to the PeriodicidadesCobros enum. The repeat-count field starts hidden
        /// and is shown, with the combo docked left, only while Repetitivo is selected; otherwise
        /// the combo fills the panel.
        /// </summary>
        private void CargarComboFrecuencia()
        {
            mnCmbFrecuencia.CampoCombo.AsignarEnumDataSource<expModalidadesCobro.PeriodicidadesCobros>();
            mnNumVeces.Visible = false;
            mnCmbFrecuencia.Dock = DockStyle.Fill;

            mnCmbFrecuencia.CampoCombo.SelectedValueChanged += (sender, args) =>
            {
                expModalidadesCobro.PeriodicidadesCobros pericodicidad = (expModalidadesCobro.PeriodicidadesCobros)mnCmbFrecuencia.CampoCombo.SelectedValue;
                if (pericodicidad == expModalidadesCobro.PeriodicidadesCobros.Repetitivo)
                {
                    mnNumVeces.Visible = true;
                    mnCmbFrecuencia.Dock = DockStyle.Left;
                }
                else
                {
                    mnNumVeces.Visible = false;
                    mnCmbFrecuencia.Dock = DockStyle.Fill;
                }
            };
        }

        private int ObtenerPeriodo()
        {
            return Convert.ToInt32((expModalidadesCobro.PeriodicidadesCobros)mnCmbFrecuencia.CampoCombo.SelectedValue);
        }

        /// <summary>
        /// Returns true when the input is usable. Every failing check shows its own message rather
        /// than stopping at the first one. The year must lie between 1900 and the current year plus
        /// 30. The start date may not be later than either the end date or the due-date start.
        /// </summary>
        private bool ValidarDatos()
        {
            bool respuesta = false;
            if (!enBloque)
            {
                int anho = mnAnhoFecha.CampoNumero.IntValue;
                if ((anho < 1900) || (anho > DateTime.Now.Year + 30))
                {
                    MessageBoxHelper.ShowInfo("El año indicado no es correcto.");
                    respuesta = true;
                }
            }
            else
            {
                if ((mnFechaCobro.CampoFecha.DateTime > mnFechaHasta.CampoFecha.DateTime) || (mnFechaCobro.CampoFecha.DateTime > mnFechaVenci.CampoFecha.DateTime))
                {
                    MessageBoxHelper.ShowInfo("Las fechas seleccionadas no son correctas");
                    respuesta = true;
                }
                if (mnCmbFrecuencia.CampoCombo.SelectedValue == null)
                {
                    MessageBoxHelper.ShowInfo("Selecciona un período correcto");
                    respuesta = true;
                }
            }

            return !respuesta;
        }

        /// <summary>
        /// The argument array is laid out as: [0] the records, [1] the year, [2] and [4] the same
        /// combo value, [3] the repeat count, [5] to [7] the start, due-date start and end dates.
        /// Each branch reads only the slots it needs.
        /// </summary>
        private void AsyncTraspasarCobros(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] oArguments = (object[])e.Argument;
            List<prevcobros> previsiones = (List<prevcobros>)oArguments[0];
            AuxCobros auxCobros = new AuxCobros(contexto);
            int countProgreso = 0, countErroneos = 0;

            if (enBloque)
            {
                expModalidadesCobro.PeriodicidadesCobros periodicidad = (expModalidadesCobro.PeriodicidadesCobros)oArguments[2];
                // The repeat count is forced to 0 unless the periodicity is Repetitivo, so a stale
                // value in the hidden field is ignored.
                int numVeces = (periodicidad != expModalidadesCobro.PeriodicidadesCobros.Repetitivo) ? 0 : (int)oArguments[3];
                expModalidadesCobro.PeriodicidadesCobros periodo = (expModalidadesCobro.PeriodicidadesCobros)oArguments[4];
                DateTime rangoAltaIni = (DateTime)oArguments[5];
                DateTime rangoVenciIni = (DateTime)oArguments[6];
                DateTime rangoHasta = (DateTime)oArguments[7];

                foreach (prevcobros prevision in previsiones)
                {
                    sender.SetProgress(++countProgreso / previsiones.Count,
                        string.Format("Traspasando cobro {0}/{1} ({2} errores)", countProgreso, previsiones.Count, countErroneos), false);
                    // A false return counts as one error and the loop moves on, so one failed
                    // record does not stop the rest.
                    if (!auxCobros.CopiarPrevisionPeriodo(prevision, periodo, rangoAltaIni, rangoVenciIni, rangoHasta, numVeces))
                        countErroneos++;
                }
            }
            else
            {
                int anho = (int)oArguments[1];
                foreach (prevcobros prevision in previsiones)
                {
                    sender.SetProgress(++countProgreso / previsiones.Count,
                        string.Format("Traspasando cobro {0}/{1} ({2} errores)", countProgreso, previsiones.Count, countErroneos), false);
                    if (!auxCobros.CopiarPrevisionAno(prevision, anho))
                        countErroneos++;
                }
            }

            // Wrapped in a list because btnAceptar reads the count back as element 0 of
            // progreso.Result.Result.
            e.Result = new List<object>() { countErroneos };
        }

        #region Eventos control
        private void frmDuplicarCobro_Load(object sender, EventArgs e)
        {
            ConfigurarVisibilidad();

            // When BotoneraArriba is set, Accept and Cancel move into a bar above the content and
            // pnlBotones is passed along with them.
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar }, null, false, null, new Panel[] { pnlBotones });
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (ValidarDatos())
            {
                ProgressForm progreso = new ProgressForm("Traspasando cobros");
                // All fields are packed in both modes, including hidden ones; the worker's branch
                // decides which of them matter.
                object[] arguments = { previsiones, mnAnhoFecha.CampoNumero.IntValue, mnCmbFrecuencia.CampoCombo.SelectedValue, mnNumVeces.CampoNumero.IntValue, mnCmbFrecuencia.CampoCombo.SelectedValue, mnFechaCobro.CampoFecha.DateTime, mnFechaVenci.CampoFecha.DateTime, mnFechaHasta.CampoFecha.DateTime };
                progreso.DoWork += AsyncTraspasarCobros;
                progreso.Argument = arguments;

                // Anything other than OK means the worker failed, and ProgressForm shows its
                // error.
                if (progreso.ShowDialog(this) != DialogResult.OK)
                    progreso.ShowErrorMessage();
                else
                {
                    List<object> oResult = (List<object>)progreso.Result.Result;
                    int countErroneos = Convert.ToInt32(oResult[0]);

                    // The wording depends on how many records there were: with 5 records and 2
                    // failures the warning reads "Se han copiado 3 cobros con 2 errores".
                    if (previsiones.Count == 1)
                    {
                        if (countErroneos == 0)
                            MessageBoxHelper.ShowInfo("Se ha copiado el cobro");
                        else
                            MessageBoxHelper.ShowError("La copia del cobro ha fallado");
                    }
                    else
                    {
                        if (countErroneos == 0)
                            MessageBoxHelper.ShowInfo("Se han copiado todos los cobros");
                        else
                            MessageBoxHelper.ShowWarning(string.Format("Se han copiado {0} cobros con {1} errores", previsiones.Count - countErroneos, countErroneos));
                    }

                }
                // Set after both outcomes, so the caller gets OK for every attempt that passed
                // validation, even when the copy itself failed.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton, so Escape ends here too.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
