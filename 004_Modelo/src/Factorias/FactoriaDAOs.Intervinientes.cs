/*
 * Adds to the shared static FactoriaDAOs a single IntervinientesDaoSqlServer, built the first time
 * IntervinientesDAO is read and returned to every later caller.
 */
using Modelo.DAOs.IntervinientesDao;

namespace Modelo.Factorias
{
    public static partial class FactoriaDAOs
    {
        static IntervinientesDaoSqlServer intervinientesDAO;

        public static IntervinientesDaoSqlServer IntervinientesDAO
        {
            get
            {
                if (intervinientesDAO == null)
                    intervinientesDAO = new IntervinientesDaoSqlServer();
                return intervinientesDAO;
            }
        }
    }
}
