/*
 * Holds the header names sent when connecting to the chat hub, plus the display text that marks a
 * new group.
 */
namespace Modelo.FenbeNor.Auxiliar
{
    public class Constantes
    {
        public const string Username = "username";
        public const string IdEmpresa = "idempresa";
        public const string SesionCloud = "sesioncloud";
        public const string IdUsuario = "idusuario";
        public const string UsuarioServidor = "server.User";
        /// <summary>
        /// OperadorChat compares against this same literal text to show a blank initial.
        /// </summary>
        public const string NuevoGrupo = "<NUEVO GRUPO>";
    }
}
