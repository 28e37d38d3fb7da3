/*
 * Data holder pairing an entry keyed by icodcliseg, dfechaseg and ilineaseg with one keyed by
 * icodcliclipers and ilineaclipers; every field except id is nullable.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;
    using System;

    public class clipers3segcli
    {
        public int id { get; set; }
        public Nullable<int> icodcliseg { get; set; }
        public Nullable<System.DateTime> dfechaseg { get; set; }
        public Nullable<int> ilineaseg { get; set; }
        public Nullable<int> icodcliclipers { get; set; }
        public Nullable<int> ilineaclipers { get; set; }

        
		
	}
}
