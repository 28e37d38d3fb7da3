/*
 * Option bags passed when creating or editing actuaciones. The constructors set defaults: the
 * Gestor de consultas module, no opportunity, and every flag off.
 */
using Modelo.Entidades;
using System.Collections.Generic;

namespace Comun.Historial
{
    public class OpcionesAltaActuacion
    {
        public List<int> clientes;
        public List<int[]> expedientes;
        public frmEditarActuacion.módulo modulo;
        public int? icodOpor;
        public bool esGrabarYSeguir;
        public bool esPlanIndividual;
        public bool mostrarAvisoActusCreadas;
        public bool realizada;
        public string tipoClase;
        public string tipo;

        /// <summary>
        /// The clientes and expedientes lists are not created here and stay null until the caller
        /// assigns them.
        /// </summary>
        public OpcionesAltaActuacion()
        {
            modulo = frmEditarActuacion.módulo.GestorConsultas;
            icodOpor = null;
            esGrabarYSeguir = false;
            esPlanIndividual = false;
            mostrarAvisoActusCreadas = false;
            realizada = false;
            tipoClase = null;
            tipo = null;
        }
    }

    public class OpcionesEditarActuacion
    {
        public object parametros;
        public IActuacion actuacionBD;
        public bool soloRecobros;
        public bool desdeAgenda;

        /// <summary>
        /// Every field starts empty or false, so callers set only the options they need.
        /// </summary>
        public OpcionesEditarActuacion()
        {
            parametros = null;
            actuacionBD = null;
            soloRecobros = false;
            desdeAgenda = false;
        }
    }
}
