/*
 * Validates a login and password against the domain and lists the domain's user accounts as
 * UsuarioDA objects holding the account name and display name.
 */
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;

namespace Comun.Auxiliar.DirectorioActivo
{
    public class UsuarioDA
    {
        public string SamAccountName { get; set; }
        public string Name { get; set; }

        public UsuarioDA()
        {
        }
    }

    public static class AuxDirectorioActivo
    {
        public static bool ValidarUsuario(string login, string pwd)
        {
            // An empty or null password is rejected before any domain call is made.
            if (string.IsNullOrEmpty(pwd))
            {
                return false;
            }
            // A null name binds the context to the default domain.
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain, null))
            {
                return context.ValidateCredentials(login, pwd);
            }
        }

        public static List<UsuarioDA> ObtenerListaUsuarios()
        {
            List<UsuarioDA> listaUsuarios = new List<UsuarioDA>();
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain, null))
            {
                // A blank UserPrincipal acts as the query example, so FindAll returns the domain's
                // user accounts.
                PrincipalSearcher ps = new PrincipalSearcher(new UserPrincipal(context));
                foreach (var user in ps.FindAll())
                {
                    // Name takes DisplayName, not the principal's Name property.
                    listaUsuarios.Add(new UsuarioDA() { SamAccountName = user.SamAccountName, Name = user.DisplayName});
                }
            }
            return listaUsuarios;
        }
    }
}
