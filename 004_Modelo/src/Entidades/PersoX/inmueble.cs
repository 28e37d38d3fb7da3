/*
 * Renames the slots of perso1 for this record. Every property here reads and writes an inherited
 * PersoN or PersoNumN member and keeps no value of its own, so both names always show the same
 * data.
 */
namespace Modelo.Entidades.PersoX
{
    /// <summary>
    /// Inmueble: la ficha personalizada número 1 (perso1) con los nombres de sus campos.
    /// </summary>
    public class inmueble : perso1
    {
        /// <summary>
        /// Text fields map in order to Perso1 through Perso15, so email maps to Perso14; changing a
        /// mapping here moves that field's data to another slot.
        /// </summary>
        public string descripcion { get => Perso1; set => Perso1 = value; }
        public string nif { get => Perso2; set => Perso2 = value; }
        public string telefono1 { get => Perso3; set => Perso3 = value; }
        public string fax { get => Perso4; set => Perso4 = value; }
        public string codCCC { get => Perso5; set => Perso5 = value; }
        public string direccion { get => Perso6; set => Perso6 = value; }
        public string poblacion { get => Perso7; set => Perso7 = value; }
        public string codPostal { get => Perso8; set => Perso8 = value; }
        public string provincia { get => Perso9; set => Perso9 = value; }
        public string nacionalidad { get => Perso10; set => Perso10 = value; }
        public string telefono2 { get => Perso11; set => Perso11 = value; }
        public string telefono3 { get => Perso12; set => Perso12 = value; }
        public string movil1 { get => Perso13; set => Perso13 = value; }
        public string email { get => Perso14; set => Perso14 = value; }
        public string web { get => Perso15; set => Perso15 = value; }
        /// <summary>
        /// num1 to num5 pass straight through to PersoNum1 to PersoNum5 as double?, so null stays
        /// null.
        /// </summary>
        public double? num1 { get => PersoNum1; set => PersoNum1 = value; }
        public double? num2 { get => PersoNum2; set => PersoNum2 = value; }
        public double? num3 { get => PersoNum3; set => PersoNum3 = value; }
        public double? num4 { get => PersoNum4; set => PersoNum4 = value; }
        public double? num5 { get => PersoNum5; set => PersoNum5 = value; }
    }
}
