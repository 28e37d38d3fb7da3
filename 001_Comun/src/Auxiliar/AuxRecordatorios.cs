/*
 * Holds the fixed list of reminder lead times shown to the user, ordered from immediate sending up
 * to one week.
 */
namespace Comun.Auxiliar {
    public class AuxRecordatorios {
        public static string[] PERIODOS = new string[] {
            "Envío Inmediato",
            "1 hora",
            "2 horas",
            "3 horas",
            "4 horas",
            "1 día",
            "2 días",
            "3 días",
            "4 días",
            "5 días",
            "6 días",
            "1 semana"
        };
    }
}
