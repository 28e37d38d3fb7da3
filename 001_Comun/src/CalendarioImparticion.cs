using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_centro
{

	private string cifField;

	private string nombreCentroField;

	private string direccionDetalladaField;

	private string codPostalField;

	private string localidadField;

	private string paisField;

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

	public string pais
	{
		get
		{
			return this.paisField;
		}
		set
		{
			this.paisField = value;
		}
	}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_asistenciaTeleformacion
{

	private t_centro centroField;

	private string telefonoField;

	public t_centro centro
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class modalidad3
{

	private t_asistenciaTeleformacion asistenciaTeleformacionField;

	private t_horario horarioField;

	private t_Tutor_Teleformacion[] tutorField;

	public t_asistenciaTeleformacion asistenciaTeleformacion
	{
		get
		{
			return this.asistenciaTeleformacionField;
		}
		set
		{
			this.asistenciaTeleformacionField = value;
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

	[System.Xml.Serialization.XmlElementAttribute("Tutor")]
	public t_Tutor_Teleformacion[] Tutor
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_horario
{

	private decimal horaTotalesField;

	private string horaInicioTramo1Field;

	private string horaFinTramo1Field;

	private string horaInicioTramo2Field;

	private string horaFinTramo2Field;

	private string diasField;

	public decimal horaTotales
	{
		get
		{
			return this.horaTotalesField;
		}
		set
		{
			this.horaTotalesField = value;
		}
	}

	public string horaInicioTramo1
	{
		get
		{
			return this.horaInicioTramo1Field;
		}
		set
		{
			this.horaInicioTramo1Field = value;
		}
	}

	public string horaFinTramo1
	{
		get
		{
			return this.horaFinTramo1Field;
		}
		set
		{
			this.horaFinTramo1Field = value;
		}
	}

	public string horaInicioTramo2
	{
		get
		{
			return this.horaInicioTramo2Field;
		}
		set
		{
			this.horaInicioTramo2Field = value;
		}
	}

	public string horaFinTramo2
	{
		get
		{
			return this.horaFinTramo2Field;
		}
		set
		{
			this.horaFinTramo2Field = value;
		}
	}

	public string dias
	{
		get
		{
			return this.diasField;
		}
		set
		{
			this.diasField = value;
		}
	}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_Tutor
{

	private decimal numeroHorasField;

	private int tipoDocumentoField;

	private string documentoField;

	private string nombreField;

	private string apellido1Field;

	private string apellido2Field;

	private string telefonoField;

	private string correoElectronicoField;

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

	public t_Tutor_Teleformacion To_TutorTeleformacion()
	{
		t_Tutor_Teleformacion tutorTele = new t_Tutor_Teleformacion();

		tutorTele.numeroHoras = this.numeroHoras;
		tutorTele.documento = this.documento;
		tutorTele.tipoDocumento = this.tipoDocumento;
		tutorTele.nombre = this.nombre;
		tutorTele.apellido1 = this.apellido1;
		tutorTele.apellido2 = this.apellido2;
		tutorTele.telefono = this.telefono;
		tutorTele.correoElectronico = this.correoElectronico;

		return tutorTele;
	}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_calendario
{

	private string fecha_imparticionField;

	private string horario_inicio_tramo1Field;

	private string horario_fin_tramo1Field;

	private string horario_inicio_tramo2Field;

	private string horario_fin_tramo2Field;

	public string fecha_imparticion
	{
		get
		{
			return this.fecha_imparticionField;
		}
		set
		{
			this.fecha_imparticionField = value;
		}
	}

	public string horario_inicio_tramo1
	{
		get
		{
			return this.horario_inicio_tramo1Field;
		}
		set
		{
			this.horario_inicio_tramo1Field = value;
		}
	}

	public string horario_fin_tramo1
	{
		get
		{
			return this.horario_fin_tramo1Field;
		}
		set
		{
			this.horario_fin_tramo1Field = value;
		}
	}

	public string horario_inicio_tramo2
	{
		get
		{
			return this.horario_inicio_tramo2Field;
		}
		set
		{
			this.horario_inicio_tramo2Field = value;
		}
	}

	public string horario_fin_tramo2
	{
		get
		{
			return this.horario_fin_tramo2Field;
		}
		set
		{
			this.horario_fin_tramo2Field = value;
		}
	}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class t_lugarImparticion
{

	private string cifField;

	private string nombreCentroField;

	private string direccionDetalladaField;

	private string codPostalField;

	private string localidadField;

	private string paisField;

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

	public string pais
	{
		get
		{
			return this.paisField;
		}
		set
		{
			this.paisField = value;
		}
	}
}
