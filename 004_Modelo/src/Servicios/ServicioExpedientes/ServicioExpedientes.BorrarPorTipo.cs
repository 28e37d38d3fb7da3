/*
 * Removes a client's link to an expediente line by dispatching on tipoCliente to the borrar method
 * for that kind of client, and returns that method's result unchanged.
 */
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Quita del expediente la relación de la línea con la ficha del tipo de cliente indicado, con el borrado propio de ese tipo.
        /// Devuelve lo que devuelve ese borrado (el nuevo principal, o -1).
        /// </summary>
        public int borrarClienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcliente, tipoCliente tipo)
        {
            // Every case forwards the same six arguments; only the chosen method differs. A
            // tipoCliente value that is not listed here falls through to the default branch
            // without any error.
            switch (tipo)
            {
                case tipoCliente.Trabajador:
                    return borrarTrabajadorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Potencial:
                    return borrarClientePotencialDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Tercero:
                    return borrarTerceroDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Paciente:
                    return borrarPacienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Alumno:
                    return borrarAlumnoDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Compañía:
                    return borrarCompaniaDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.MascotaTutor:
                    return borrarMascotaDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Mutua:
                    return borrarMutuaDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Proveedor:
                    return borrarProveedorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Voluntario:
                    return borrarVoluntarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.Financiador:
                    return borrarFinanciadorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                case tipoCliente.TerceraEdad:
                    return borrarTerceraEdadDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
                default:
                    // Calls the six-parameter overload without tipo, not this method itself, so
                    // there is no recursion; every type not named above is removed this way.
                    return borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
            }
        }
    }
}
