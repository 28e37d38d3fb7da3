/*
 * Row for a record keyed by numexp, iyear and linea that attaches a codjuzga plus procedural data:
 * claimed and reconocidas amounts, dates, status strings and outcome text. FromDataRow fills an
 * instance through GenericEntityHelper. CrearParametrosExpjuzga builds the parameter list by hand,
 * one typed Parametro per column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class expjuzga
    {
        /// <summary>
        /// _Fields lists numexp, iyear and linea, the same three values that
        /// CrearParametrosExpjuzga adds first.
        /// </summary>
        public enum _Fields { iyear, linea, numexp }

        public bool? bIndeterminada { get; set; }
        public bool? bIndeterminadaReconocida { get; set; }
        public int? codjuzga { get; set; }
        public int? CodTipoProcedimiento { get; set; }
        public decimal? costas { get; set; }
        public decimal? costasReconocidas { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string fallo { get; set; }
        public string faseproc { get; set; }
        public decimal? fcuantia { get; set; }
        public decimal? fcuantiaReconocidas { get; set; }
        public DateTime? fecha { get; set; }
        public DateTime? FechaCierre { get; set; }
        /// <summary>
        /// idExpJuzga never goes into the parameter list, so CrearParametrosExpjuzga does not send
        /// it.
        /// </summary>
        public int idExpJuzga { get; set; }
        public decimal? intereses { get; set; }
        public decimal? interesesReconocidos { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public string NIG { get; set; }
        public string numasunto { get; set; }
        public string numero { get; set; }
        public int numexp { get; set; }
        public string posicion { get; set; }
        public bool principal { get; set; }
        public string resultado { get; set; }
        public string tipo { get; set; }

        public static expjuzga FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<expjuzga>(fila);
        }

        /// <summary>
        /// Unlike diremail, which lets GenericEntityHelper derive its parameters, this list is
        /// written out explicitly. A new property is only sent once a line for it is added here.
        /// </summary>
        public List<Parametro> CrearParametrosExpjuzga()
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numexp", numexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // Nullable properties such as codjuzga are passed as they are, so an unset value
            // reaches Parametro as null.
            parametros.Add(new Parametro(DbType.Int32, "codjuzga", codjuzga));
            parametros.Add(new Parametro(DbType.String, "numasunto", numasunto));
            parametros.Add(new Parametro(DbType.String, "faseproc", faseproc));
            parametros.Add(new Parametro(DbType.String, "estado1", estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", estado2));
            parametros.Add(new Parametro(DbType.String, "posicion", posicion));
            parametros.Add(new Parametro(DbType.String, "NIG", NIG));
            // principal is a non-nullable bool, so it always sends true or false, unlike
            // bIndeterminada, which may send null.
            parametros.Add(new Parametro(DbType.Boolean, "principal", principal));
            parametros.Add(new Parametro(DbType.Decimal, "fcuantia", fcuantia));
            parametros.Add(new Parametro(DbType.Decimal, "intereses", intereses));
            parametros.Add(new Parametro(DbType.Decimal, "costas", costas));
            parametros.Add(new Parametro(DbType.Boolean, "bIndeterminada", bIndeterminada));
            parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            parametros.Add(new Parametro(DbType.String, "numero", numero));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.String, "fallo", fallo));
            parametros.Add(new Parametro(DbType.String, "resultado", resultado));
            parametros.Add(new Parametro(DbType.DateTime, "FechaCierre", FechaCierre));
            parametros.Add(new Parametro(DbType.Decimal, "fcuantiaReconocidas", fcuantiaReconocidas));
            parametros.Add(new Parametro(DbType.Decimal, "interesesReconocidos", interesesReconocidos));
            parametros.Add(new Parametro(DbType.Decimal, "costasReconocidas", costasReconocidas));
            parametros.Add(new Parametro(DbType.Boolean, "bIndeterminadaReconocida", bIndeterminadaReconocida));
            // The parameter name starts with a lower-case c while the property is
            // CodTipoProcedimiento, so the command text must use this exact spelling.
            parametros.Add(new Parametro(DbType.Int32, "codTipoProcedimiento", CodTipoProcedimiento));
            return parametros;
        }
    }
}
