/*
 * Carries search criteria as auto-properties: checkbox Booleans, description texts, an optional
 * date range, optional filter ids and an OrdenImprimirAgenda member, with no logic.
 */
using System;

namespace Modelo.Entidades
{
    public class agendabusc
    {
        public bool chkActuaciones { get; set; }
        public bool chkAvisos { get; set; }
        public bool chkDescActuacion { get; set; }
        public bool chkDescExpedien { get; set; }
        public bool chkSenalamientos { get; set; }
        public bool chkVencimientos { get; set; }
        public string descActuacion { get; set; }
        public string descExpedien { get; set; }
        /// <summary>
        /// fechaFin and fechaInicio are nullable and unchecked, so either may be absent, or the end
        /// may precede the start.
        /// </summary>
        public DateTime? fechaFin { get; set; }
        public DateTime? fechaInicio { get; set; }
        public int? icodcli { get; set; }
        public Modelo.Entidades.OrdenImprimirAgenda orden { get; set; }
        public short prioritarias { get; set; }
        public int realizadas { get; set; }
        public int? subusu { get; set; }
        public int? tipoexp { get; set; }
    }
}
