/*
 * Opens the evaluation selector on the evaluable tests of one course record. When a record number
 * is given, it is appended to the title as " number/year".
 */
using Modelo.Contexto;

namespace Comun.Evaluaciones
{
    /// <summary>
    /// Calificaciones del expediente (curso): sus pruebas evaluables.
    /// </summary>
    public class frmEvaluacionesExpediente : frmSeleccionarEvaluaciones
    {
        public frmEvaluacionesExpediente(ContextoUsu contexto, int inumexp, int iyear, int? numExpediente)
            : base(contexto.instancia, contexto.numEmpresa, inumexp, iyear, Tipo.PruebasEvaluables)
        {
            if (numExpediente.HasValue)
                Text = Text + " " + numExpediente.Value + "/" + iyear;
        }
    }
}
