using System;
using System.Collections.Generic;
using Modelo.Contexto;

namespace Modelo.Servicios.ServicioExpedientes
{
	public partial class ServicioExpedientes
	{
		/// <summary>
		/// Número de alumnos del curso que cuentan como plaza, por cliente (empresa) al que están relacionados.
		/// Con bEstadoCursoPorTipo los estados son los de la empresa; si no, los comunes. Los estados
		/// de curso de esta versión no dependen del tipo de expediente (itipoexp).
		/// </summary>
		public Dictionary<int, int> obtenerTotalAlumRelCliCurso(ContextoUsu contexto, int inumexp, int iyear, bool bEstadoCursoPorTipo, int? itipoexp)
		{
			try
			{
				List<string> estados = ESTADOS_CURSO_ALUMNO(contexto.instancia, true, bEstadoCursoPorTipo ? contexto.numEmpresa : -1);
				return ExpedientesDao.obtenerTotalAlumRelCliCurso(contexto.instancia, contexto.numEmpresa, inumexp, iyear, estados);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, contexto.instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Número de alumnos del curso relacionados con el cliente icodcli que cuentan como plaza: solo los
		/// bonificados o solo los no bonificados.
		/// </summary>
		public int obtenerTotalAlumRelCliCursoBonificados(ContextoUsu contexto, int inumexp, int iyear, int icodcli, bool bonificados)
		{
			try
			{
				List<string> estados = ESTADOS_CURSO_ALUMNO(contexto.instancia, true, contexto.configuracion.bEstadoCursoPorTipo ? contexto.numEmpresa : -1);
				return ExpedientesDao.obtenerTotalAlumRelCliCursoBonificados(contexto.instancia, contexto.numEmpresa, inumexp, iyear, icodcli, bonificados, estados);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, contexto.instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Precio por alumno del cliente icodcli en el curso.
		/// </summary>
		public decimal obtenerPrecioClientePorAlumnoDeCurso(ContextoUsu contexto, int inumexp, int iyear, int icodcli)
		{
			try
			{
				return ExpedientesDao.obtenerPrecioClientePorAlumnoDeCurso(contexto.instancia, contexto.numEmpresa, inumexp, iyear, icodcli);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, contexto.instancia, "");
				throw;
			}
		}
	}
}
