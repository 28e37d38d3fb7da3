/*
 * Entity tagged with EntidadClase whose properties each carry an EntidadCampo attribute naming a
 * column constant in DB.segexpTerceros. It inherits from Entidad and adds no methods of its own.
 * All six fields are non-nullable value types.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	[EntidadClase("segexpterceros")]
    public class segexpTerceros : Entidad
    {
		[EntidadCampo(DB.segexpTerceros.inumexp)]
		public Int32 inumexp { get; set; }

		[EntidadCampo(DB.segexpTerceros.iyear)]
		public Int32 iyear { get; set; }

		[EntidadCampo(DB.segexpTerceros.dfechaact)]
		public DateTime dfechaact { get; set; }

		[EntidadCampo(DB.segexpTerceros.linea)]
		public Int32 linea { get; set; }

		[EntidadCampo(DB.segexpTerceros.icodtercero)]
		public Int32 icodtercero { get; set; }

		[EntidadCampo(DB.segexpTerceros.principal)]
		public Boolean principal { get; set; }

		#region "Métodos genéricos"
        #endregion
	}
}
