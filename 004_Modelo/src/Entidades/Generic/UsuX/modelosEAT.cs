/*
 * Stores the declaration fields and adds read-only computed boxes that form a chain.
 * RENDIMIENTONETOI feeds PORRENDIMIENTONETOI, which feeds RESULTADOI, while PORINGRESOSII feeds
 * RESULTADOII. Both results add into RESULTADOIMASRESULTADOII, which flows through C12MENOSC13 and
 * C14MENOSC15MENOSC16 to RESULTADO. Every step treats a null stored amount as zero and rounds
 * through Contabilidad.redondearEuros. Each getter recomputes the whole chain on every read, so
 * changing a stored field updates every later box at once.
 */
using System;
using Modelo.Conversores;

namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Declaración de un modelo de la AEAT (111, 115, 130, 347...). Las propiedades en mayúsculas son
    /// las casillas calculadas del modelo 130 y 115 a partir de las guardadas.
    /// </summary>
    public class modelosEAT : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int? tipomodelo { get; set; }
        public int? ejercicio { get; set; }
        public DateTime? fechapresentado { get; set; }
        public string administracion { get; set; }
        public string delegacion { get; set; }
        public string contacto { get; set; }
        public string emailcontacto { get; set; }
        public string movilcontacto { get; set; }
        public string telefonocontacto { get; set; }
        public string nif { get; set; }
        public string nifrepresentante { get; set; }
        public string nombre { get; set; }
        public string razonsocial { get; set; }
        public string observaciones { get; set; }
        public string numjustificante { get; set; }
        public string IBAN { get; set; }
        public string soporte { get; set; }
        public string tipodeclaracion { get; set; }
        public string periodo { get; set; }
        /// <summary>
        /// Flags are stored as nullable shorts, not bools, so null, 0 and 1 are all possible.
        /// </summary>
        public short? bbloqueado { get; set; }
        public short? bpresentado { get; set; }
        public short? bcomplementario { get; set; }
        public short? bcontapgc { get; set; }
        public short? bpfisica { get; set; }
        public int? numperceptoresEI { get; set; }
        public int? numperceptoresEII { get; set; }
        public int? numperceptoresEIII { get; set; }
        public int? numperceptoresEIV { get; set; }
        public int? numperceptoresI { get; set; }
        public int? numperceptoresII { get; set; }
        public int? numperceptoresIII { get; set; }
        public int? numperceptoresIV { get; set; }
        public int? numperceptoresV { get; set; }
        public int? numreceptores { get; set; }
        public int? numreceptoresinm { get; set; }
        public int? codadministracion { get; set; }
        public decimal? baseretencion { get; set; }
        /// <summary>
        /// c16 is subtracted as box [16] in C14MENOSC15MENOSC16.
        /// </summary>
        public decimal? c16 { get; set; }
        /// <summary>
        /// c7menosc16ant is subtracted as box [05] in RESULTADOI.
        /// </summary>
        public decimal? c7menosc16ant { get; set; }
        public decimal? contraprestacionesV { get; set; }
        public decimal? gastosI { get; set; }
        public decimal? importeanual { get; set; }
        public decimal? importeanualinm { get; set; }
        public decimal? importeingresosEI { get; set; }
        public decimal? importeingresosEII { get; set; }
        public decimal? importeingresosEIII { get; set; }
        public decimal? importeingresosEIV { get; set; }
        public decimal? importeingresosV { get; set; }
        public decimal? importepercepcionesI { get; set; }
        public decimal? importepercepcionesII { get; set; }
        public decimal? importepercepcionesIII { get; set; }
        public decimal? importepercepcionesIV { get; set; }
        public decimal? importeretencionesI { get; set; }
        public decimal? importeretencionesII { get; set; }
        public decimal? importeretencionesIII { get; set; }
        public decimal? importeretencionesIV { get; set; }
        public decimal? ingresosI { get; set; }
        public decimal? ingresosII { get; set; }
        /// <summary>
        /// minoracion is box [13], subtracted in C12MENOSC13.
        /// </summary>
        public decimal? minoracion { get; set; }
        /// <summary>
        /// rdoAnteriorNeg is box [15], subtracted in C14MENOSC15MENOSC16.
        /// </summary>
        public decimal? rdoAnteriorNeg { get; set; }
        /// <summary>
        /// rdoanterior serves as box [18] of RESULTADO and box [04] of RESULTADO115, so one stored
        /// value feeds both models.
        /// </summary>
        public decimal? rdoanterior { get; set; }
        public decimal? retencion { get; set; }
        public decimal? retencionI { get; set; }
        public decimal? retencionII { get; set; }
        public decimal? valorpercepcionesEI { get; set; }
        public decimal? valorpercepcionesEII { get; set; }
        public decimal? valorpercepcionesEIII { get; set; }
        public decimal? valorpercepcionesEIV { get; set; }

        /// <summary>[03] Rendimiento neto: ingresos [01] menos gastos [02].</summary>
        public decimal RENDIMIENTONETOI { get { return Contabilidad.redondearEuros((ingresosI ?? 0) - (gastosI ?? 0)); } }

        /// <summary>[04] El 20 % del rendimiento neto; cero si es negativo.</summary>
        public decimal PORRENDIMIENTONETOI { get { return RENDIMIENTONETOI < 0 ? 0 : Contabilidad.redondearEuros(RENDIMIENTONETOI * 20 / 100); } }

        /// <summary>[07] [04] menos [05] menos [06].</summary>
        public decimal RESULTADOI { get { return Contabilidad.redondearEuros(PORRENDIMIENTONETOI - (c7menosc16ant ?? 0) - (retencionI ?? 0)); } }

        /// <summary>[09] El 2 % de los ingresos [08].</summary>
        public decimal PORINGRESOSII { get { return Contabilidad.redondearEuros((ingresosII ?? 0) * 2 / 100); } }

        /// <summary>[11] [09] menos [10].</summary>
        public decimal RESULTADOII { get { return Contabilidad.redondearEuros(PORINGRESOSII - (retencionII ?? 0)); } }

        /// <summary>[12] [07] más [11]; cero si es negativo.</summary>
        public decimal RESULTADOIMASRESULTADOII { get { decimal total = RESULTADOI + RESULTADOII; return total > 0 ? Contabilidad.redondearEuros(total) : 0; } }

        /// <summary>[14] [12] menos [13].</summary>
        public decimal C12MENOSC13 { get { return Contabilidad.redondearEuros(RESULTADOIMASRESULTADOII - (minoracion ?? 0)); } }

        /// <summary>[17] [14] menos [15] menos [16].</summary>
        public decimal C14MENOSC15MENOSC16 { get { return Contabilidad.redondearEuros(C12MENOSC13 - (rdoAnteriorNeg ?? 0) - (c16 ?? 0)); } }

        /// <summary>[19] [17] menos [18].</summary>
        public decimal RESULTADO { get { return Contabilidad.redondearEuros(C14MENOSC15MENOSC16 - (rdoanterior ?? 0)); } }

        /// <summary>Modelo 115 [05]: retenciones [03] menos lo ingresado antes [04].</summary>
        public decimal RESULTADO115 { get { return Contabilidad.redondearEuros((retencion ?? 0) - (rdoanterior ?? 0)); } }
    }
}
