/*
 * Dated stage line keyed by number, year and line. fase starts empty and its setter turns null
 * into empty, so it never reads null.
 */
using System;

namespace Modelo.Entidades
{
    public class expFase
    {
        private string _fase = "";

        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public DateTime? fecha { get; set; }
        public string fase
        {
            get { return this._fase; }
            set { this._fase = value == null ? "" : value; }
        }
        public short? principal { get; set; }
    }
}
