// Stands in for AuxValidarAccesoCarcasa.cs (out of the build: it needs a licence-key generator,
// which can't be had here) with the one member AppContext.LicenciaValida calls. The key is always
// asked for: nothing passes the licence check.
namespace Comun.Carcasa.Auxiliar
{
    public class AuxValidarAccesoCarcasa
    {
        public static bool PedirClave(string instancia, int? icodcli)
        {
            return true;
        }
    }
}
