using System.Linq;

namespace Comun
{
    /// <summary>
    /// Lista de objetivos predefinidos de las actuaciones (combovalores segcli/sobjetivo): se
    /// pueden añadir o quitar valores y seleccionar uno.
    /// </summary>
    public class frmObjetivosPredefinidos : frmSeleccionarComboValores
    {
        public frmObjetivosPredefinidos(string instancia, int numEmpresa)
            : base(instancia, numEmpresa, "segcli", "sobjetivo", null, textoFormulario: "Objetivos predefinidos", MostrarBotonSeleccionar: true)
        {
        }

        public string ObjetivoSeleccionado
        {
            get { return valoresSeleccionados().FirstOrDefault(); }
        }
    }
}
