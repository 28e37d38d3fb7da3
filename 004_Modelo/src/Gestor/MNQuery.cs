/*
 * Holds one company's SQL template for a data source and expands its placeholders. ConsultaSql
 * substitutes [tabla], [empresa] and [idgestorcache], and widens every "tipobd in (" list with the
 * extra client types gathered in ListaTiposCliente. obtenerCampoSql maps a logical field name to
 * its SQL expression through ColumnasPropias.
 */
using System;
using System.Collections.Generic;
using Modelo.Factorias;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Gestor;
using Modelo.Entidades;

namespace Modelo.Gestor
{
    public class MNQuery
    {
        public int empresa;
        public List<int> ListaTiposCliente;
        public int TipoCliente;
        public int IdCache;
        public Dictionary<string, string> ColumnasPropias { get; set; }
        public string ConsultaMN{ get; set; }
        public Modelo.Entidades.gestorbasedatos basedato;

        public MNQuery(int empresa) : this(empresa, -1) { }
        public MNQuery(int empresa, int tipoCliente)
        {
            this.empresa = empresa;
            this.ListaTiposCliente = new List<int>();
            this.TipoCliente = tipoCliente;
            // A negative tipoCliente means no client type, and the list then starts empty.
            if (tipoCliente >= 0) ListaTiposCliente.Add(tipoCliente);
        }

        public string ConsultaSql
        {
            get
            {
                if (string.IsNullOrEmpty(ConsultaMN)) return "";
                string consulta = ConsultaMN;
                if (TipoCliente >= 0) consulta = consulta.Replace("[tabla]", TipoCliente.ToString());
                foreach (int otroTipo in ListaTiposCliente)
                {
                    if (otroTipo == TipoCliente) continue;
                    // Each extra type is inserted at the front of the list. With TipoCliente 3 and
                    // list [5, 7], "tipobd in ([tabla])" becomes "tipobd in (3)", then "tipobd in
                    // (5, 3)", then "tipobd in (7, 5, 3)".
                    consulta = consulta.Replace("tipobd in (", "tipobd in (" + otroTipo.ToString() + ", ");
                }
                consulta = consulta.Replace("[empresa]", empresa.ToString());
                // IdCache is 0 unless assigned, so [idgestorcache] is replaced unless a negative
                // id is set.
                if (IdCache >= 0) consulta = consulta.Replace("[idgestorcache]", IdCache.ToString());
                return consulta;
            }
        }

        public string obtenerCampoSql(string campo)
        {
            if (campo == null) return "";
            // Lookup uses the lowercase name, and an unmapped field is returned unchanged, so it
            // is used as a plain column name.
            if (ColumnasPropias == null || !ColumnasPropias.ContainsKey(campo.ToLower())) return campo;
            return ColumnasPropias[campo.ToLower()];
        }
    }
}
