/*
 * Declares the classes that XmlSerializer writes to and reads back from four XML documents, whose
 * roots are AccionesFormativas, grupos (used by two classes) and participantes, all with no XML
 * namespace. Each class is a plain set of fields behind get/set properties. Element names, nesting
 * and repetition come entirely from property names, member types and the Xml attributes on them.
 * Calling code either fills an object tree and serializes it, or lets the serializer build the
 * tree from a document. The only logic is in t_centro_presencial, which copies its five address
 * fields into new t_centro or t_lugarImparticion objects.
 */
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public partial class AccionesFormativas
{

	/// <summary>
	/// Starts as null, so a new AccionesFormativas has no actions until an array is assigned, and
	/// serializing it then writes only the root element.
	/// </summary>
	private AccionesFormativasAccionFormativa[] accionFormativaField;

	/// <summary>
	/// XmlElement on an array makes every item a direct child named AccionFormativa with no
	/// wrapping element, so three actions serialize as three sibling AccionFormativa elements under
	/// the root.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("AccionFormativa")]
	public AccionesFormativasAccionFormativa[] AccionFormativa
	{
		get
		{
			return this.accionFormativaField;
		}
		set
		{
			this.accionFormativaField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class AccionesFormativasAccionFormativa
{

	private string codAccionField;

	private string nombreAccionField;

	private string codGrupoAccionField;

	private string codAreaProfesionalField;

	/// <summary>
	/// Holds exactly one of the three modality objects declared on Item; its runtime type, not a
	/// separate flag, decides which modality the action has.
	/// </summary>
	private object itemField;

	private string cifPlataformaField;

	private string razonSocialPlataformaField;

	private string uriField;

	private string usuarioField;

	private string passwordField;

	private string nivelFormacionField;

	private string modPromocionField;

	private string objetivosField;

	private string contenidosField;

	private string observacionesField;

	/// <summary>
	/// Properties without XmlElement serialize under their own name, so codAccion becomes a
	/// codAccion element; XML names are case-sensitive, so renaming or recasing any property here
	/// changes the document format.
	/// </summary>
	public string codAccion
	{
		get
		{
			return this.codAccionField;
		}
		set
		{
			this.codAccionField = value;
		}
	}

	public string nombreAccion
	{
		get
		{
			return this.nombreAccionField;
		}
		set
		{
			this.nombreAccionField = value;
		}
	}

	public string codGrupoAccion
	{
		get
		{
			return this.codGrupoAccionField;
		}
		set
		{
			this.codGrupoAccionField = value;
		}
	}

	public string codAreaProfesional
	{
		get
		{
			return this.codAreaProfesionalField;
		}
		set
		{
			this.codAreaProfesionalField = value;
		}
	}

	/// <summary>
	/// Each XmlElement pairs an element name with a type. Reading modalidadMixta creates a
	/// t_modalidadMixta and stores it here. Writing picks the element name from the stored object's
	/// type, so an object of any other type makes serialization fail, and null writes nothing.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("modalidadMixta", typeof(t_modalidadMixta))]
	[System.Xml.Serialization.XmlElementAttribute("modalidadPresencial", typeof(t_modalidadPresencial))]
	[System.Xml.Serialization.XmlElementAttribute("modalidadTeleformacion", typeof(t_modalidadTeleformacion))]
	public object Item
	{
		get
		{
			return this.itemField;
		}
		set
		{
			this.itemField = value;
		}
	}

	public string cifPlataforma
	{
		get
		{
			return this.cifPlataformaField;
		}
		set
		{
			this.cifPlataformaField = value;
		}
	}

	public string razonSocialPlataforma
	{
		get
		{
			return this.razonSocialPlataformaField;
		}
		set
		{
			this.razonSocialPlataformaField = value;
		}
	}

	public string uri
	{
		get
		{
			return this.uriField;
		}
		set
		{
			this.uriField = value;
		}
	}

	public string usuario
	{
		get
		{
			return this.usuarioField;
		}
		set
		{
			this.usuarioField = value;
		}
	}

	public string password
	{
		get
		{
			return this.passwordField;
		}
		set
		{
			this.passwordField = value;
		}
	}

	public string nivelFormacion
	{
		get
		{
			return this.nivelFormacionField;
		}
		set
		{
			this.nivelFormacionField = value;
		}
	}

	public string modPromocion
	{
		get
		{
			return this.modPromocionField;
		}
		set
		{
			this.modPromocionField = value;
		}
	}

	public string objetivos
	{
		get
		{
			return this.objetivosField;
		}
		set
		{
			this.objetivosField = value;
		}
	}

	public string contenidos
	{
		get
		{
			return this.contenidosField;
		}
		set
		{
			this.contenidosField = value;
		}
	}

	public string observaciones
	{
		get
		{
			return this.observacionesField;
		}
		set
		{
			this.observacionesField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_modalidadPresencial
{

	private string horasPrField;

	/// <summary>
	/// Hours stay as strings, so the serializer copies the text as it is and checks neither that it
	/// is a number nor its decimal separator; any arithmetic has to parse it first.
	/// </summary>
	public string horasPr
	{
		get
		{
			return this.horasPrField;
		}
		set
		{
			this.horasPrField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_modalidadMixta
{

	/// <summary>
	/// Has the same two members as t_modalidadTeleformacion; the two are told apart only by which
	/// class was instantiated, since Item derives the element name from the type.
	/// </summary>
	private string horasPrField;

	private string horasTeField;

	public string horasPr
	{
		get
		{
			return this.horasPrField;
		}
		set
		{
			this.horasPrField = value;
		}
	}

	public string horasTe
	{
		get
		{
			return this.horasTeField;
		}
		set
		{
			this.horasTeField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_modalidadTeleformacion
{

	/// <summary>
	/// Same shape as t_modalidadMixta; which of the two a reader gets depends only on the element
	/// name found under the action.
	/// </summary>
	private string horasPrField;

	private string horasTeField;

	public string horasPr
	{
		get
		{
			return this.horasPrField;
		}
		set
		{
			this.horasPrField = value;
		}
	}

	public string horasTe
	{
		get
		{
			return this.horasTeField;
		}
		set
		{
			this.horasTeField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public partial class grupos
{

	/// <summary>
	/// Every grupo element sits directly under the grupos root with no wrapper; the array is null
	/// until assigned.
	/// </summary>
	private gruposGrupo[] grupoField;

	[System.Xml.Serialization.XmlElementAttribute("grupo")]
	public gruposGrupo[] grupo
	{
		get
		{
			return this.grupoField;
		}
		set
		{
			this.grupoField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class gruposGrupo
{

	private string idAccionField;

	private string idGrupoField;

	private string descripcionField;

	private string numeroParticipanteField;

	/// <summary>
	/// Dates are plain strings with no DateTime conversion, so whoever fills these fields must
	/// produce the text format the document needs.
	/// </summary>
	private string fechaInicioField;

	private string fechaFinField;

	private string responsableField;

	private string telefonoContactoField;

	private modalidad jornadaPresencialField;

	private modalidad3 distanciaTeleformacionField;

	private t_aula_virtual aulaVirtualField;

	private t_empresa[] empresasParticipantesField;

	private string observacionesField;

	public string idAccion
	{
		get
		{
			return this.idAccionField;
		}
		set
		{
			this.idAccionField = value;
		}
	}

	public string idGrupo
	{
		get
		{
			return this.idGrupoField;
		}
		set
		{
			this.idGrupoField = value;
		}
	}

	public string descripcion
	{
		get
		{
			return this.descripcionField;
		}
		set
		{
			this.descripcionField = value;
		}
	}

	/// <summary>
	/// The capital N of this property becomes the element name NumeroParticipante, unlike the
	/// lowercase names of its neighbours.
	/// </summary>
	public string NumeroParticipante
	{
		get
		{
			return this.numeroParticipanteField;
		}
		set
		{
			this.numeroParticipanteField = value;
		}
	}

	public string fechaInicio
	{
		get
		{
			return this.fechaInicioField;
		}
		set
		{
			this.fechaInicioField = value;
		}
	}

	public string fechaFin
	{
		get
		{
			return this.fechaFinField;
		}
		set
		{
			this.fechaFinField = value;
		}
	}

	public string responsable
	{
		get
		{
			return this.responsableField;
		}
		set
		{
			this.responsableField = value;
		}
	}

	public string telefonoContacto
	{
		get
		{
			return this.telefonoContactoField;
		}
		set
		{
			this.telefonoContactoField = value;
		}
	}

	public modalidad jornadaPresencial
	{
		get
		{
			return this.jornadaPresencialField;
		}
		set
		{
			this.jornadaPresencialField = value;
		}
	}

	public modalidad3 distanciaTeleformacion
	{
		get
		{
			return this.distanciaTeleformacionField;
		}
		set
		{
			this.distanciaTeleformacionField = value;
		}
	}

	/// <summary>
	/// A null aulaVirtual omits the whole element; when set, its four string members become child
	/// elements.
	/// </summary>
	public t_aula_virtual aulaVirtual
	{
		get
		{
			return this.aulaVirtualField;
		}
		set
		{
			this.aulaVirtualField = value;
		}
	}

	/// <summary>
	/// XmlArrayItem keeps a wrapper: the array becomes an EmpresasParticipantes element holding one
	/// empresa element per t_empresa, e.g. two companies give two empresa children inside it.
	/// </summary>
	[System.Xml.Serialization.XmlArrayItemAttribute("empresa", IsNullable = false)]
	public t_empresa[] EmpresasParticipantes
	{
		get
		{
			return this.empresasParticipantesField;
		}
		set
		{
			this.empresasParticipantesField = value;
		}
	}

	public string observaciones
	{
		get
		{
			return this.observacionesField;
		}
		set
		{
			this.observacionesField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class modalidad
{

	private t_centro_presencial centroField;

	private t_lugarImparticion lugarImparticionField;

	private t_horario horarioField;

	private t_calendario[] calendarioField;

	private t_Tutor[] tutorField;

	/// <summary>
	/// centro is typed t_centro_presencial while lugarImparticion is t_lugarImparticion;
	/// To_lugarImparticion on the centre builds the latter from the former.
	/// </summary>
	public t_centro_presencial centro
	{
		get
		{
			return this.centroField;
		}
		set
		{
			this.centroField = value;
		}
	}

	public t_lugarImparticion lugarImparticion
	{
		get
		{
			return this.lugarImparticionField;
		}
		set
		{
			this.lugarImparticionField = value;
		}
	}

	public t_horario horario
	{
		get
		{
			return this.horarioField;
		}
		set
		{
			this.horarioField = value;
		}
	}

	/// <summary>
	/// Without a wrapper, each calendar is a calendario child of the modality element, repeated
	/// once per array item.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("calendario")]
	public t_calendario[] calendario
	{
		get
		{
			return this.calendarioField;
		}
		set
		{
			this.calendarioField = value;
		}
	}

	/// <summary>
	/// The attribute gives the capitalised element name Tutor, repeated once per tutor.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("Tutor")]
	public t_Tutor[] Tutor
	{
		get
		{
			return this.tutorField;
		}
		set
		{
			this.tutorField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_centro_presencial
{

	private string cifField;

	private string nombreCentroField;

	private string direccionDetalladaField;

	private string codPostalField;

	private string localidadField;

	public string cif
	{
		get
		{
			return this.cifField;
		}
		set
		{
			this.cifField = value;
		}
	}

	public string nombreCentro
	{
		get
		{
			return this.nombreCentroField;
		}
		set
		{
			this.nombreCentroField = value;
		}
	}

	public string direccionDetallada
	{
		get
		{
			return this.direccionDetalladaField;
		}
		set
		{
			this.direccionDetalladaField = value;
		}
	}

	public string codPostal
	{
		get
		{
			return this.codPostalField;
		}
		set
		{
			this.codPostalField = value;
		}
	}

	public string localidad
	{
		get
		{
			return this.localidadField;
		}
		set
		{
			this.localidadField = value;
		}
	}

	/// <summary>
	/// Builds a new t_centro by copying the five fields; reassigning a field on either object
	/// afterwards does not change the other, while the strings themselves are shared and immutable.
	/// </summary>
	public t_centro To_Centro()
	{
		t_centro centro = new t_centro();

		centro.cif = this.cif;
		centro.nombreCentro = this.nombreCentro;
		centro.direccionDetallada = this.direccionDetallada;
		centro.codPostal = this.codPostal;
		centro.localidad = this.localidad;

		return centro;
	}

	/// <summary>
	/// Same five-field copy as To_Centro but into a t_lugarImparticion, so one centre can fill both
	/// centro and lugarImparticion of a modalidad.
	/// </summary>
	public t_lugarImparticion To_lugarImparticion()
	{
		t_lugarImparticion centro = new t_lugarImparticion();

		centro.cif = this.cif;
		centro.nombreCentro = this.nombreCentro;
		centro.direccionDetallada = this.direccionDetallada;
		centro.codPostal = this.codPostal;
		centro.localidad = this.localidad;

		return centro;
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_aula_virtual
{

	private string medioField;

	private string conexionField;

	private string contactoField;

	private string telefonoField;

	public string medio
	{
		get
		{
			return this.medioField;
		}
		set
		{
			this.medioField = value;
		}
	}

	public string conexion
	{
		get
		{
			return this.conexionField;
		}
		set
		{
			this.conexionField = value;
		}
	}

	public string contacto
	{
		get
		{
			return this.contactoField;
		}
		set
		{
			this.contactoField = value;
		}
	}

	public string telefono
	{
		get
		{
			return this.telefonoField;
		}
		set
		{
			this.telefonoField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_empresa
{

	private string cifEmpresaParticipanteField;

	private string jornadaLaboralField;

	public string cifEmpresaParticipante
	{
		get
		{
			return this.cifEmpresaParticipanteField;
		}
		set
		{
			this.cifEmpresaParticipanteField = value;
		}
	}

	public string jornadaLaboral
	{
		get
		{
			return this.jornadaLaboralField;
		}
		set
		{
			this.jornadaLaboralField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_Tutor_Teleformacion
{

	/// <summary>
	/// A decimal is always written and reads as 0 when the element is absent; 12.5 hours serialize
	/// as 12.5, with a point whatever the machine culture.
	/// </summary>
	private decimal numeroHorasField;

	/// <summary>
	/// An int code written as digits; 0 is written when it was never set.
	/// </summary>
	private int tipoDocumentoField;

	private string documentoField;

	private string nombreField;

	private string apellido1Field;

	private string apellido2Field;

	private string telefonoField;

	private string correoElectronicoField;

	private t_Tutor_TeleformacionTutoria[] tutoriaField;

	public decimal numeroHoras
	{
		get
		{
			return this.numeroHorasField;
		}
		set
		{
			this.numeroHorasField = value;
		}
	}

	public int tipoDocumento
	{
		get
		{
			return this.tipoDocumentoField;
		}
		set
		{
			this.tipoDocumentoField = value;
		}
	}

	public string documento
	{
		get
		{
			return this.documentoField;
		}
		set
		{
			this.documentoField = value;
		}
	}

	public string nombre
	{
		get
		{
			return this.nombreField;
		}
		set
		{
			this.nombreField = value;
		}
	}

	public string apellido1
	{
		get
		{
			return this.apellido1Field;
		}
		set
		{
			this.apellido1Field = value;
		}
	}

	public string apellido2
	{
		get
		{
			return this.apellido2Field;
		}
		set
		{
			this.apellido2Field = value;
		}
	}

	public string telefono
	{
		get
		{
			return this.telefonoField;
		}
		set
		{
			this.telefonoField = value;
		}
	}

	public string correoElectronico
	{
		get
		{
			return this.correoElectronicoField;
		}
		set
		{
			this.correoElectronicoField = value;
		}
	}

	/// <summary>
	/// Each tutoria is a direct child of the tutor element, with no wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("tutoria")]
	public t_Tutor_TeleformacionTutoria[] tutoria
	{
		get
		{
			return this.tutoriaField;
		}
		set
		{
			this.tutoriaField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_Tutor_TeleformacionTutoria
{

	private t_tipoTutoria tipoTutoriaField;

	private string descripcionField;

	/// <summary>
	/// tipoTutoria is a class, not a number, so it nests: a tutorias value of 2 becomes a tutorias
	/// element holding 2 inside a tipoTutoria element, and a null tipoTutoria omits both.
	/// </summary>
	public t_tipoTutoria tipoTutoria
	{
		get
		{
			return this.tipoTutoriaField;
		}
		set
		{
			this.tipoTutoriaField = value;
		}
	}

	public string descripcion
	{
		get
		{
			return this.descripcionField;
		}
		set
		{
			this.descripcionField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_tipoTutoria
{

	private int tutoriasField;

	public int tutorias
	{
		get
		{
			return this.tutoriasField;
		}
		set
		{
			this.tutoriasField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute("grupos", Namespace = "", IsNullable = false)]
public partial class gruposFin
{

	/// <summary>
	/// Shares the grupos root name with the grupos class but holds t_grupo items, so the same root
	/// element is read as one shape or the other depending on which type the XmlSerializer was
	/// created for.
	/// </summary>
	private t_grupo[] grupoField;

	[System.Xml.Serialization.XmlElementAttribute("grupo")]
	public t_grupo[] grupo
	{
		get
		{
			return this.grupoField;
		}
		set
		{
			this.grupoField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_grupo
{

	private string idAccionField;

	private string idGrupoField;

	private t_participante[] participantesField;

	private t_coste[] costesField;

	public string idAccion
	{
		get
		{
			return this.idAccionField;
		}
		set
		{
			this.idAccionField = value;
		}
	}

	public string idGrupo
	{
		get
		{
			return this.idGrupoField;
		}
		set
		{
			this.idGrupoField = value;
		}
	}

	/// <summary>
	/// Wrapped array: a participantes element with one participante child per item; costes below
	/// works the same way with coste children.
	/// </summary>
	[System.Xml.Serialization.XmlArrayItemAttribute("participante", IsNullable = false)]
	public t_participante[] participantes
	{
		get
		{
			return this.participantesField;
		}
		set
		{
			this.participantesField = value;
		}
	}

	[System.Xml.Serialization.XmlArrayItemAttribute("coste", IsNullable = false)]
	public t_coste[] costes
	{
		get
		{
			return this.costesField;
		}
		set
		{
			this.costesField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_participante
{

	private string nifField;

	private int n_TIPO_DOCUMENTOField;

	private string nombreField;

	private string primerApellidoField;

	private string segundoApellidoField;

	private string nissField;

	private string cifEmpresaField;

	private string ctaCotizacionField;

	private string fechaNacimientoField;

	private string emailField;

	private string telefonoField;

	private t_sexo sexoField;

	private int categoriaprofesionalField;

	private int grupocotizacionField;

	private int nivelestudiosField;

	private bool discapacidadField;

	private bool afectadosTerrorismoField;

	private bool afectadosViolenciaGeneroField;

	private t_diploma diplomaAcreditativoField;

	private string fechaInicioTeleformacionField;

	private string fechaFinTeleformacionField;

	public string nif
	{
		get
		{
			return this.nifField;
		}
		set
		{
			this.nifField = value;
		}
	}

	/// <summary>
	/// The uppercase property name is the element name; as an int it is written as 0 when unset.
	/// </summary>
	public int N_TIPO_DOCUMENTO
	{
		get
		{
			return this.n_TIPO_DOCUMENTOField;
		}
		set
		{
			this.n_TIPO_DOCUMENTOField = value;
		}
	}

	public string nombre
	{
		get
		{
			return this.nombreField;
		}
		set
		{
			this.nombreField = value;
		}
	}

	public string primerApellido
	{
		get
		{
			return this.primerApellidoField;
		}
		set
		{
			this.primerApellidoField = value;
		}
	}

	public string segundoApellido
	{
		get
		{
			return this.segundoApellidoField;
		}
		set
		{
			this.segundoApellidoField = value;
		}
	}

	public string niss
	{
		get
		{
			return this.nissField;
		}
		set
		{
			this.nissField = value;
		}
	}

	public string cifEmpresa
	{
		get
		{
			return this.cifEmpresaField;
		}
		set
		{
			this.cifEmpresaField = value;
		}
	}

	public string ctaCotizacion
	{
		get
		{
			return this.ctaCotizacionField;
		}
		set
		{
			this.ctaCotizacionField = value;
		}
	}

	public string fechaNacimiento
	{
		get
		{
			return this.fechaNacimientoField;
		}
		set
		{
			this.fechaNacimientoField = value;
		}
	}

	public string email
	{
		get
		{
			return this.emailField;
		}
		set
		{
			this.emailField = value;
		}
	}

	public string telefono
	{
		get
		{
			return this.telefonoField;
		}
		set
		{
			this.telefonoField = value;
		}
	}

	/// <summary>
	/// t_sexo's first member is Hombre, so a participant whose sexo was never set is written as
	/// Hombre rather than left out.
	/// </summary>
	public t_sexo sexo
	{
		get
		{
			return this.sexoField;
		}
		set
		{
			this.sexoField = value;
		}
	}

	/// <summary>
	/// categoriaprofesional, grupocotizacion and nivelestudios are int codes that are always
	/// written, 0 when unset.
	/// </summary>
	public int categoriaprofesional
	{
		get
		{
			return this.categoriaprofesionalField;
		}
		set
		{
			this.categoriaprofesionalField = value;
		}
	}

	public int grupocotizacion
	{
		get
		{
			return this.grupocotizacionField;
		}
		set
		{
			this.grupocotizacionField = value;
		}
	}

	public int nivelestudios
	{
		get
		{
			return this.nivelestudiosField;
		}
		set
		{
			this.nivelestudiosField = value;
		}
	}

	/// <summary>
	/// The three flags are written as true or false and read back as false when their element is
	/// missing.
	/// </summary>
	public bool discapacidad
	{
		get
		{
			return this.discapacidadField;
		}
		set
		{
			this.discapacidadField = value;
		}
	}

	public bool afectadosTerrorismo
	{
		get
		{
			return this.afectadosTerrorismoField;
		}
		set
		{
			this.afectadosTerrorismoField = value;
		}
	}

	public bool afectadosViolenciaGenero
	{
		get
		{
			return this.afectadosViolenciaGeneroField;
		}
		set
		{
			this.afectadosViolenciaGeneroField = value;
		}
	}

	/// <summary>
	/// Defaults to S, the first member of t_diploma, when never assigned.
	/// </summary>
	public t_diploma DiplomaAcreditativo
	{
		get
		{
			return this.diplomaAcreditativoField;
		}
		set
		{
			this.diplomaAcreditativoField = value;
		}
	}

	/// <summary>
	/// Kept as text like the group dates, with no date parsing on read or write.
	/// </summary>
	public string fechaInicioTeleformacion
	{
		get
		{
			return this.fechaInicioTeleformacionField;
		}
		set
		{
			this.fechaInicioTeleformacionField = value;
		}
	}

	public string fechaFinTeleformacion
	{
		get
		{
			return this.fechaFinTeleformacionField;
		}
		set
		{
			this.fechaFinTeleformacionField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_coste
{

	private string cifagrupadaField;

	private decimal directosField;

	private decimal indirectosField;

	private decimal organizacionField;

	private decimal salarialesField;

	private t_periodo[] periodosField;

	/// <summary>
	/// cifagrupada is text; the four amounts below are decimals, always written with a point and
	/// read as 0 when absent.
	/// </summary>
	public string cifagrupada
	{
		get
		{
			return this.cifagrupadaField;
		}
		set
		{
			this.cifagrupadaField = value;
		}
	}

	public decimal directos
	{
		get
		{
			return this.directosField;
		}
		set
		{
			this.directosField = value;
		}
	}

	public decimal indirectos
	{
		get
		{
			return this.indirectosField;
		}
		set
		{
			this.indirectosField = value;
		}
	}

	public decimal organizacion
	{
		get
		{
			return this.organizacionField;
		}
		set
		{
			this.organizacionField = value;
		}
	}

	public decimal salariales
	{
		get
		{
			return this.salarialesField;
		}
		set
		{
			this.salarialesField = value;
		}
	}

	/// <summary>
	/// Wrapped as periodos with one periodo child per entry; mes 3 with importe 120.50 gives a
	/// periodo holding mes 3 and importe 120.50.
	/// </summary>
	[System.Xml.Serialization.XmlArrayItemAttribute("periodo", IsNullable = false)]
	public t_periodo[] periodos
	{
		get
		{
			return this.periodosField;
		}
		set
		{
			this.periodosField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_periodo
{

	private int mesField;

	private decimal importeField;

	/// <summary>
	/// No range check is made here; any int, including 0 or 13, is written as given.
	/// </summary>
	public int mes
	{
		get
		{
			return this.mesField;
		}
		set
		{
			this.mesField = value;
		}
	}

	public decimal importe
	{
		get
		{
			return this.importeField;
		}
		set
		{
			this.importeField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public partial class participantes
{

	private participantesParticipante[] participanteField;

	/// <summary>
	/// Each participante is a direct child of the participantes root, with no wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute("participante")]
	public participantesParticipante[] participante
	{
		get
		{
			return this.participanteField;
		}
		set
		{
			this.participanteField = value;
		}
	}

}

[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class participantesParticipante
{

	private int n_TIPO_DOCUMENTOField;

	private string d_DOCUMENTOField;

	private string d_NOMBREField;

	private string d_APELLIDO1Field;

	private string d_APELLIDO2Field;

	private string d_NISSField;

	private string f_NACIMIENTOField;

	private sexo b_SEXOField;

	/// <summary>
	/// Members use uppercase names such as D_DOCUMENTO and F_NACIMIENTO, and those exact names
	/// become the element names, unlike t_participante's lowercase names.
	/// </summary>
	public int N_TIPO_DOCUMENTO
	{
		get
		{
			return this.n_TIPO_DOCUMENTOField;
		}
		set
		{
			this.n_TIPO_DOCUMENTOField = value;
		}
	}

	public string D_DOCUMENTO
	{
		get
		{
			return this.d_DOCUMENTOField;
		}
		set
		{
			this.d_DOCUMENTOField = value;
		}
	}

	public string D_NOMBRE
	{
		get
		{
			return this.d_NOMBREField;
		}
		set
		{
			this.d_NOMBREField = value;
		}
	}

	public string D_APELLIDO1
	{
		get
		{
			return this.d_APELLIDO1Field;
		}
		set
		{
			this.d_APELLIDO1Field = value;
		}
	}

	public string D_APELLIDO2
	{
		get
		{
			return this.d_APELLIDO2Field;
		}
		set
		{
			this.d_APELLIDO2Field = value;
		}
	}

	public string D_NISS
	{
		get
		{
			return this.d_NISSField;
		}
		set
		{
			this.d_NISSField = value;
		}
	}

	public string F_NACIMIENTO
	{
		get
		{
			return this.f_NACIMIENTOField;
		}
		set
		{
			this.f_NACIMIENTOField = value;
		}
	}

	/// <summary>
	/// Uses the two-member sexo enum rather than t_sexo, and is written as M when never set.
	/// </summary>
	public sexo B_SEXO
	{
		get
		{
			return this.b_SEXOField;
		}
		set
		{
			this.b_SEXOField = value;
		}
	}

}

/// <summary>
/// XmlSerializer writes these identifiers as the element text and expects them on reading, so Mujer
/// is written as Mujer, unknown text makes reading fail, and renaming a member changes the format.
/// </summary>
[System.SerializableAttribute()]
public enum t_sexo
{

	Hombre,

	Mujer,

	Ninguno,
}

/// <summary>
/// Values travel as the letters M and F, separate from t_sexo's names.
/// </summary>
[System.SerializableAttribute()]
public enum sexo
{

	M,

	F,
}

/// <summary>
/// Written as S or N; an unassigned field holds S because it is the first member.
/// </summary>
[System.SerializableAttribute()]
public enum t_diploma
{

	S,

	N,
}
