using System.Windows.Forms;

namespace Comun.Auxiliar
{
}
