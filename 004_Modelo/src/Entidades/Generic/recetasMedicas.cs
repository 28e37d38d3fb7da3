/*
 * Reading CodReceta, NumReceta, NumLote, Dispensada or Usuario returns null until XML is set.
 * Setting any of them first creates XML on demand through RegistroXML. These pass-through members,
 * along with XML and IdRecetaXML, are marked Ignore in their Campo attribute, unlike the plain
 * column properties above them.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    /// <summary>
    /// Receta médica de un paciente (tabla recetasMedicas). Los datos oficiales de la receta (código,
    /// número, lote, dispensación) están en su registro recetasXML.
    /// </summary>
    public class recetasMedicas : IGenericEntity
    {
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int icodcli { get; set; }
        public int? icodusu { get; set; }
        /// <summary>
        /// When RegistroXML creates XML, it copies this value into XML.id.
        /// </summary>
        public int id_recetaXML { get; set; }
        public int? numero { get; set; }
        public DateTime? fechaprescripcion { get; set; }
        public string denominacion { get; set; }
        public string via { get; set; }
        public string formato { get; set; }
        public string duracion { get; set; }
        public string unidades { get; set; }
        public string dosificacion { get; set; }
        public string diagnostico { get; set; }
        public string instrucciones { get; set; }
        public string notas { get; set; }

        [Campo(Ignore = true)]
        public Modelo.Entidades.Generic.recetasXML XML { get; set; }

        /// <summary>
        /// Alias of id_recetaXML; both names read and write the same value.
        /// </summary>
        [Campo(Ignore = true)]
        public int IdRecetaXML { get { return id_recetaXML; } set { id_recetaXML = value; } }

        /// <summary>
        /// The getter yields null when XML is null. The setter goes through RegistroXML, so
        /// assigning works even when XML is not loaded.
        /// </summary>
        [Campo(Ignore = true)]
        public string CodReceta { get { return XML?.cve; } set { RegistroXML.cve = value; } }

        [Campo(Ignore = true)]
        public string NumReceta { get { return XML?.numero; } set { RegistroXML.numero = value; } }

        [Campo(Ignore = true)]
        public string NumLote { get { return XML?.numerolote; } set { RegistroXML.numerolote = value; } }

        [Campo(Ignore = true)]
        public short? Dispensada { get { return XML?.dispensada; } set { RegistroXML.dispensada = value; } }

        [Campo(Ignore = true)]
        public int? Usuario { get { return XML?.iusuario; } set { RegistroXML.iusuario = value; } }

        /// <summary>
        /// Creates XML lazily, copying id_recetaXML at that moment; later changes to id_recetaXML
        /// do not update XML.id. Example: with id_recetaXML 42 and XML null, setting NumLote to L1
        /// leaves XML as a new recetasXML with id 42 and numerolote L1.
        /// </summary>
        private recetasXML RegistroXML
        {
            get { return XML ?? (XML = new recetasXML() { id = id_recetaXML }); }
        }
    }
}
