/*
 * Record with an int Codigo, estado and notas strings, thirty string slots Perso1 to Perso30, one
 * nullable date PersoFecha1 and five nullable double slots PersoNum1 to PersoNum5. It has no
 * behaviour; every slot is read and written directly by name.
 */
using System;

namespace Modelo.Entidades
{
    public class persoX
    {
        /// <summary>
        /// Codigo is non-nullable, so an unset instance reads 0.
        /// </summary>
        public int Codigo { get; set; }
        public string estado { get; set; }
        public string notas { get; set; }
        /// <summary>
        /// Slots are declared in text order, so Perso10 to Perso19 come before Perso2; each starts
        /// null.
        /// </summary>
        public string Perso1 { get; set; }
        public string Perso10 { get; set; }
        public string Perso11 { get; set; }
        public string Perso12 { get; set; }
        public string Perso13 { get; set; }
        public string Perso14 { get; set; }
        public string Perso15 { get; set; }
        public string Perso16 { get; set; }
        public string Perso17 { get; set; }
        public string Perso18 { get; set; }
        public string Perso19 { get; set; }
        public string Perso2 { get; set; }
        public string Perso20 { get; set; }
        public string Perso21 { get; set; }
        public string Perso22 { get; set; }
        public string Perso23 { get; set; }
        public string Perso24 { get; set; }
        public string Perso25 { get; set; }
        public string Perso26 { get; set; }
        public string Perso27 { get; set; }
        public string Perso28 { get; set; }
        public string Perso29 { get; set; }
        public string Perso3 { get; set; }
        public string Perso30 { get; set; }
        public string Perso4 { get; set; }
        public string Perso5 { get; set; }
        public string Perso6 { get; set; }
        public string Perso7 { get; set; }
        public string Perso8 { get; set; }
        public string Perso9 { get; set; }
        public DateTime? PersoFecha1 { get; set; }
        /// <summary>
        /// PersoNum values are double?, so null marks an empty slot and stored decimals carry
        /// binary rounding; 0.1 is not held exactly.
        /// </summary>
        public double? PersoNum1 { get; set; }
        public double? PersoNum2 { get; set; }
        public double? PersoNum3 { get; set; }
        public double? PersoNum4 { get; set; }
        public double? PersoNum5 { get; set; }
    }
}
