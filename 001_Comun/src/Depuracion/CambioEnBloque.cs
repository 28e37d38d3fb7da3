/*
 * Base class for applying one value to every row of a DataView behind a progress dialog.
 * EjecutarCambioEnBloque validates the input and asks for confirmation. CambiarEnBloque then runs
 * the subclass's MetodoCambioProgreso inside a ProgressForm, handing it an array with the rows and
 * the chosen value. Subclasses raise NumElementosCambiados and NumElementosIgnorados, and the
 * summary message reports them. Instancia, NumEmpresa and Tabla must be set first, because
 * subclasses pass them to the services.
 */
using Comun.Auxiliar;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Depuracion
{
    public abstract class CambioEnBloque
    {
        public string Instancia { get; set; }
        public int NumEmpresa { get; set; }
        public FactoriaCambioBloque.TablaDepuracion Tabla { get; set; }
        public string Campo { get; protected set; }
        public int NumElementosCambiados { get; protected set; }
        public int NumElementosIgnorados { get; protected set; }

        public abstract Dictionary<string, object> ObtenerListaValoresSeleccionables();
        public virtual bool ValidacionPrevia(DataView datos, out string error)
        {
            error = null;
            return true;
        }

        /// <summary>
        /// Subclasses may return an error text; any non-empty text shows a warning and stops the
        /// change before the confirmation step.
        /// </summary>
        virtual protected string ValidarDatos(DataView datos, object valor)
        {
            return null;
        }

        /// <summary>
        /// Falls back to NumEmpresa when the rows carry no empresaBD column.
        /// </summary>
        protected int NumeroDeEmpresa(DataRow fila)
        {
            int empresaBD = NumEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
                empresaBD = (int)fila["empresaBD"];
            return empresaBD;
        }

        /// <summary>
        /// Rows without an empresaBD column always count as data of the current company. A mismatch
        /// also increments NumElementosIgnorados, so this should be called only once per row.
        /// </summary>
        protected bool DatosDeOtraEmpresa(DataRow fila)
        {
            if (fila.Table.Columns.Contains("empresaBD"))
            {
                int empresaBD = Convert.ToInt32(fila["empresaBD"]);
                if (empresaBD != NumEmpresa)
                {
                    NumElementosIgnorados++;
                    return true;
                }
            }

            return false;
        }

        protected abstract void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e);

        private bool VerMensajeConfirmaCambioValor(string mensaje)
        {
            DialogResult res = MessageBoxHelper.ShowQuestion(mensaje);

            return (res == DialogResult.Yes);
        }

        public bool EjecutarCambioEnBloque(string etiquetaEntidad, DataView datos, object valor, bool confirmacion = true)
        {
            bool actualizado = false;
            string errorValidacion = ValidarDatos(datos, valor);
            if (!Cadenas.strVacio(errorValidacion))
            {
                MessageBoxHelper.ShowWarning(errorValidacion);
                return false;
            }

            bool continuar = true;
            if (confirmacion)
            {
                string mensaje = string.Format("Se va a cambiar el valor del campo {0} a {1} {2}. ¿Deseas continuar?",
                                                    Campo, datos.Count, etiquetaEntidad);

                // For Color, a single-row change is applied without asking; every other field
                // always asks, even for one row.
                if (Campo == "Color")
                {
                    if (datos.Count > 1)
                        continuar = VerMensajeConfirmaCambioValor(mensaje);
                }
                else
                {
                    // Los cambios en bloques de centros, usuario, tipo de factura o tipo de rectificación afectan a elementos sin
                    // ninguno de estos valores por lo que no conviene hacer ninguna indicación de que algún elemento no aparece en
                    // el listado. Se indica el mensaje de confirmación en todos los cambios de este tipo.
                    continuar = VerMensajeConfirmaCambioValor(mensaje);
                }
            }

            if (continuar)
                actualizado = CambiarEnBloque(etiquetaEntidad, datos, valor, confirmacion);

            return actualizado;
        }

        private bool CambiarEnBloque(string etiquetaEntidad, DataView datos, object valor, bool confirmacion = true)
        {
            bool actualizado = false;

            // The order matters: index 0 holds the DataView and index 1 the raw value, which is
            // how every MetodoCambioProgreso unpacks e.Argument.
            object[] parametros = new object[2] { datos, valor };
            var progreso = new ProgressForm("Cambiando...", string.Format("Cambiando {0}...", Campo), ProgressBarStyle.Marquee);
            progreso.DoWork += MetodoCambioProgreso;
            progreso.Argument = parametros;

            // Any dialog result other than OK is reported as an error, and the method returns
            // false without showing a summary.
            if (progreso.ShowDialog() != DialogResult.OK)
            {
                progreso.ShowErrorMessage();
                actualizado = false;
            }
            else
            {
                progreso.Close();
                actualizado = true;

                string mensajeResult = null;
                if (NumElementosCambiados > 0)
                {
                    mensajeResult = string.Format("Se ha actualizado el {0} de {1} {2}", Campo, NumElementosCambiados, etiquetaEntidad);
                    // For example, if 3 of 5 clients changed, the message reads "Se ha actualizado
                    // el Centro de 3 clientes de 5", plus the ignored count when rows were
                    // skipped. The "de 5" part is left out when every row changed.
                    if (NumElementosCambiados != datos.Count)
                        mensajeResult += string.Format(" de {0}", datos.Count);
                    if (NumElementosIgnorados > 0)
                        mensajeResult += string.Format(". No se ha podido cambiar el {0} en {1} elementos", Campo, NumElementosIgnorados);
                }
                else
                {
                    mensajeResult = string.Format("No se ha podido actualizar el {0} de ningún elemento", Campo);
                }

                // Without confirmation the change runs silently, with no question before it and no
                // summary after it.
                if (!string.IsNullOrEmpty(mensajeResult) && confirmacion)
                    MessageBoxHelper.ShowInfo(mensajeResult);
            }

            return actualizado;
        }
    }
}
