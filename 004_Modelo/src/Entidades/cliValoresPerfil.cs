/*
 * Stores one value for a field id under an icodcli; _Fields has icodcli as its only member.
 */
namespace Modelo.Entidades
{
    public class cliValoresPerfil
    {
        public enum _Fields { icodcli }

        public int icodcli { get; set; }
        public int idcampo { get; set; }
        public string valor { get; set; }
    }
}
