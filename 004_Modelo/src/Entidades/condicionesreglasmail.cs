/*
 * Links one condition, given by idcondicion and the text condicion, to a rule idregla; the ints
 * read 0 when unset.
 */
namespace Modelo.Entidades
{
    public class condicionesreglasmail
    {
        public int id
        {
            get;
            set;
        }
        public int idregla
        {
            get;
            set;
        }
        public int idcondicion
        {
            get;
            set;
        }
        public string condicion
        {
            get;
            set;
        }
    }

}
