/*
 * Result enum where ok and correcto alias Éxito and error aliases Error, so aliased members
 * compare equal.
 */
using DalsaZa.Auxiliares;

namespace Modelo.CloudClienteServidor
{
    public enum EResultado { Éxito, Error, ok = Éxito, correcto = Éxito, error = Error }
}
