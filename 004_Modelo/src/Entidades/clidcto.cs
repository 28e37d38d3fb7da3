/*
 * Links a document record to a client. It extends the IDocumentoActuacion base with an icodcli
 * key. crearParametros appends that key after the base parameters, and FromDataRow reads it back
 * once the base columns are filled.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace Modelo.Entidades
{
    // Clase para clidcto
    public class clidcto : IDocumentoActuacion
    {
        public int icodcli { get; set; }

        public override List<Parametro> crearParametros()
        {
            List<Parametro> parametros = base.crearParametros();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return parametros;
        }

        public static clidcto FromDataRow(DataRow fila)
        {
            clidcto refilacliDcto = new clidcto();
            FillEntityWithDataRow(refilacliDcto, fila);
            // Convert.ToInt32 throws on a DBNull icodcli, so every row passed here must carry a
            // client code.
            refilacliDcto.icodcli = Convert.ToInt32(fila["icodcli"]);
            return refilacliDcto;
        }
    }
}
