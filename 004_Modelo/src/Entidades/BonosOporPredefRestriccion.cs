/*
 * Holds optional limits tied to one icodOpor: duration, amount, discount, sessions, time, expiry
 * date and two flags for permitted actuaciones and accounts. Every member except icodOpor is
 * nullable, so any limit can be absent.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;
namespace Modelo.Entidades
{
    public class bonosOporPredefRestriccion
    {
        public int icodOpor { get; set; }
        public Nullable<int> duracion { get; set; }
        public Nullable<decimal> importe { get; set; }
        public Nullable<decimal> dcto { get; set; }
        public Nullable<int> sesiones { get; set; }
        public Nullable<int> tiempo { get; set; }
        public Nullable<DateTime> fechacaducidad { get; set; }
        public Nullable<bool> btieneActuPermitida { get; set; }
        public Nullable<bool> btieneCuentaPermitida { get; set; }

    }
}
