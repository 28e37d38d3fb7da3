namespace Modelo.Entidades
{
    /// <summary>
    /// Permisos de un operador en una empresa: el trabajador (icodcli) al que está ligado y sus usuarios.
    /// </summary>
    public class trabajadorOperador
    {
        public int icodope { get; set; }
        public int iempresa { get; set; }
        public int icodcli { get; set; }
        public int? usuario { get; set; }
        public int? subusuario { get; set; }
        public int? subusuagenda { get; set; }
        public int? subusuhoja { get; set; }
        public int? subusualertas { get; set; }
        public int? subususeg { get; set; }
        public int subusuactpredef { get; set; }
    }
}
