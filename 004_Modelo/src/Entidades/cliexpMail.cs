/*
 * Represents one entry of two kinds: an expediente, keyed by inumexp and iyear, or a bare client,
 * keyed by icodcli with iyear forced to -1. Each public constructor fixes the kind and chains to
 * the private one. The private constructor stores numEmpresa and recomendada and sets lineaseg to
 * -1. Equals and GetHashCode use only the private id plus iyear, so two entries with those values
 * equal collapse into one in sets and dictionaries.
 */
namespace Modelo.Entidades
{
    public class cliexpMail
    {
        public bool esExpediente { get; }
        public bool hasActuacion
        {
            get
            {
                // Every constructor sets lineaseg to -1, so this reads true only after a caller
                // assigns another value.
                return lineaseg != -1;
            }
        }
        public bool recomendada { get; }
        public int numEmpresa { get; }

        public int inumexp { get; set; }

        public int iyear { get; set; } 

        public string descripcion { get; set; }

        public int? expediente { get; set; } 

        public int? icodcli { get; set; }

        public string nombre { get; set; }

        public int tipobd { get; set; }

        public int lineaseg { get; set; } 

        public System.DateTime? fechaseg { get; set; } 

        private int id
        {
            get
            {
                // Takes inumexp for expediente entries and icodcli otherwise, with -1 when icodcli
                // is null. For example, a client entry with icodcli 57 gives 57.
                return (esExpediente) ? inumexp : icodcli ?? -1;
            }
        }

        private cliexpMail(int numEmpresa, bool recomendada)
        {
            this.numEmpresa = numEmpresa;
            this.recomendada = recomendada;
            this.lineaseg = -1;
            this.fechaseg = null;
        }

        public cliexpMail(int numEmpresa,
            int inumexp, int iyear, int? expediente, string descripcion,
            int? icodcli, string nombre, int tipobd,
            bool recomendada = true) : this(numEmpresa, recomendada)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.expediente = expediente;
            this.descripcion = descripcion;
            // A null icodcli is stored as -1, so an expediente built here never exposes a null
            // icodcli.
            this.icodcli = icodcli ?? -1;
            this.nombre = nombre;
            this.tipobd = tipobd;
            this.esExpediente = true;
        }

        public cliexpMail(int numEmpresa, int icodcli, string nombre, int tipobd, bool recomendada = true) : this(numEmpresa, recomendada)
        {
            this.icodcli = icodcli;
            this.nombre = nombre;
            this.tipobd = tipobd;
            // With -1 here, a client entry and an expediente sharing the same id still differ in
            // Equals through iyear.
            this.iyear = -1;
            this.esExpediente = false;
        }

        #region HashCode and Equals.
        public override bool Equals(object obj)
        {

            if (obj == null)
                return false;
            else if (!(obj is cliexpMail))
                return false;
            else
            {
                cliexpMail other = (cliexpMail)obj;
                // Kind is not compared directly. An expediente with inumexp 5 and iyear 2023 and a
                // client with icodcli 5 and iyear -1 share id 5, and only iyear tells them apart.
                return this.id.Equals(other.id) && this.iyear.Equals(other.iyear);
            }
        }

        public override int GetHashCode()
        {
            // XOR of the same two values Equals compares, so equal entries always share a hash.
            return id.GetHashCode() ^ iyear.GetHashCode();
        }
        #endregion // HashCode and Equals.
    }
}
