/*
 * Describes a tipoPrevias record: an identity id, a description of up to 100 characters, a raw int
 * tipo, several boolean flags, and read-only views that turn tipo into the ENTRADA/SALIDA enum and
 * its text.
 */
using System.ComponentModel;
using Modelo.Entidades.Generic;
using Modelo.Conversores;

namespace Modelo.Entidades
{
    public class tipoPrevias : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity=true)]
        public int id { get; set; }
        [DAOs.Attributes.Campo(MaxLength=100)]
        public string descripcion { get; set; }
        public int tipo { get; set; }
        public bool saldoCliente { get; set; }
        public bool saldoContrario { get; set; }
        public bool saldoExpediente { get; set; }
        public bool esFijo { get; set; }
        [DAOs.Attributes.Campo(Ignore = true)]
        public TipoTipoPrevias Tipo
        {
            // The cast is unchecked: tipo 1 gives SALIDA, but a stored 2 yields an unnamed enum
            // value rather than an error.
            get { return (TipoTipoPrevias)tipo; }
        }
        [DAOs.Attributes.Campo(Ignore = true)]
        public string TipoToDescription
        {
            get { return Tipo.ToDescription(); }
        }

        public enum TipoTipoPrevias
        {
            [Description("Entrada")]
            ENTRADA = 0,
            [Description("Salida")]
            SALIDA = 1
        }
        public bool impprincipal { get; set; }
    }
}
