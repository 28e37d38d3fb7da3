using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class docs
    {
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public int clasificacion { get; set; }
        public int codsubusu { get; set; }
        public string fase { get; set; }
        public DateTime fecha { get; set; }
        public DateTime fechaAlta { get; set; }
        public DateTime? fechaHora { get; set; }
        public int? icodcli { get; set; }
        public int id { get; set; }
        public int idAdjun { get; set; }
        public int idcarpeta { get; set; }
        public int idsegodont { get; set; }
        public short? idTablaOrigen { get; set; }
        public int inumexp { get; set; }
        public int inumfactura { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public bool publicarweb { get; set; }
        public string ruta { get; set; }
        public string serie { get; set; }
        public string tipoDocumento { get; set; }
        public string tipoEntidad { get; set; }
        public int tipoprof { get; set; }
        public Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta { get; set; }
        public string titulo { get; set; }
        public int yearfact { get; set; }

        public static docs crearInstanciaDocumento(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<docs>(fila);
        }
    }
}
