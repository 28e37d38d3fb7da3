/*
 * Builds the map from each email-template entity to the record key that fills it, starting either
 * from a case or from a client. The constructor only stores identifiers; a caller sets
 * OrigenPlantilla and then calls ObtenerKeysOrigenCorreo, which recreates KeysPlantillas and sends
 * control to the case builder or the client builder. The case builder adds recipient keys first,
 * merges in the keys that the static CrearKeysExpedienteCorreo derives from the stored case, and
 * then adds follow-up keys when a follow-up date and line are both given. The client builder keys
 * everything on the stored code, plus optional course-case and opportunity keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Factorias;

namespace Comun.PlantillasCorreo.Auxiliar
{
    /// <summary>
    /// Holds the identifiers for one email, and after ObtenerKeysOrigenCorreo runs, the keys that
    /// the templates resolve against.
    /// </summary>
    public class KeysPlantillasCorreo
    {
        private readonly int _numEmpresa;
        private readonly string _instancia;
        private readonly int _codigo;
        private readonly int? _iyear;
        private readonly int? _destinatario;
        private readonly int? _lineaseg;
        private readonly DateTime? _fechaseg;
        private readonly int? _inumexpCurso;
        private readonly int? _iyearCurso;
        private readonly int? _icodopor;

        /// <summary>
        /// When never set, this holds Expedientes, the first enum member, so the case path runs by
        /// default.
        /// </summary>
        public KeysPlantillasCorreo.OrigenPlantillaCorreo OrigenPlantilla { get; set; }

        public enum OrigenPlantillaCorreo
        {
            Expedientes,
            Clientes
        }

        public KeysPlantillasCorreo(string instancia, int numEmpresa, int codigo, int? iyear = null, int? destinatario = null, int? lineaseg = null, DateTime? fechaseg = null, int? inumexpCurso = null, int? iyearCurso = null, int? icodopor = null)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _codigo = codigo;
            _iyear = iyear;
            _destinatario = destinatario;
            _lineaseg = lineaseg;
            _fechaseg = fechaseg;
            _inumexpCurso = inumexpCurso;
            _iyearCurso = iyearCurso;
            _icodopor = icodopor;
        }

        /// <summary>
        /// Null until ObtenerKeysOrigenCorreo runs; the private builders Add into it directly.
        /// </summary>
        public Dictionary<EntidadPlantilla, Key> KeysPlantillas { get; set; }

        public void ObtenerKeysOrigenCorreo()
        {
            // A fresh dictionary on each call matters because Dictionary.Add throws on a duplicate
            // key, so a second call into the old map would fail on its first entry.
            KeysPlantillas = new Dictionary<EntidadPlantilla, Key>();

            // Any other enum value leaves KeysPlantillas empty rather than throwing.
            switch (OrigenPlantilla)
            {
                case OrigenPlantillaCorreo.Expedientes:
                    CrearKeysExpedienteCorreo();
                    break;
                case OrigenPlantillaCorreo.Clientes:
                    CrearKeysClienteCorreo();
                    break;
            }
        }
        
        /// <summary>
        /// Expects KeysPlantillas to already exist, so it must run through ObtenerKeysOrigenCorreo
        /// or after the dictionary has been created; calling it twice on the same dictionary throws
        /// on the repeated Add calls.
        /// </summary>
        public void CrearKeysExpedienteCorreo()
        {
            if (_destinatario != null)
            {
                // Recipient keys go in first. The static builder leaves out the two profile and
                // summary entities when a recipient is given, so these recipient-based ones are
                // the only ones present.
                KeysPlantillas.Add(EntidadPlantilla.ClienteAlumno, new Key<clientes>(_destinatario).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.clientesCalidadProtocolos, new Key<cliValoresPerfil>(_destinatario).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.ResumenCliente, new Key<clientesresumen>(_destinatario).ConvertToKey());
            }
        
            // Passes the case year through, and the static method reads iyear.Value, so a null
            // year throws InvalidOperationException here.
            var keysExpediente = KeysPlantillasCorreo.CrearKeysExpedienteCorreo(_instancia, _numEmpresa, _destinatario, _codigo, _iyear);
        
            foreach (var entidad in keysExpediente.Keys)
            {
                // Entries already added above are kept, and the case-derived key is dropped for
                // any entity that is already present.
                if (!KeysPlantillas.ContainsKey(entidad))
                    KeysPlantillas.Add(entidad, keysExpediente[entidad]);
            }
        
            // Follow-up keys need both the date and the line; with only one of them the whole
            // block is skipped.
            if (_fechaseg != null && _lineaseg != null)
            {
                // All three follow-up entities resolve against the same segexp record, keyed by
                // case code, year, date and line.
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoExpediente, new Key<segexp>(_codigo, _iyear, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoExpedienteFasesActuacion, new Key<segexp>(_codigo, _iyear, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoExpedienteActividad, new Key<segexp>(_codigo, _iyear, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
                // The year's Value is read again here, so this block also needs a non-null year.
                var fase = Servicios.ServicioHistorial.obtenerFaseMasRecienteDeActuacion(_instancia, _numEmpresa, _codigo, _iyear.Value, _fechaseg.Value, _lineaseg.Value);
                if (fase != null)
                {
                    // The phase key uses only the phase id returned by the history lookup and is
                    // added only when a phase is found.
                    KeysPlantillas.Add(EntidadPlantilla.Fases, new Key<segfase>(fase.id).ConvertToKey());
                }
                var actuacion = Servicios.ServicioHistorial.buscarActuacionExpediente(_instancia, _numEmpresa, _codigo, _iyear.Value, _fechaseg.Value, _lineaseg.Value);
                // The case-court key is built from the case code and year plus the action's court
                // line, and only when the action has both a court code and a court line.
                if (actuacion != null)
                    if (actuacion.codjuzga != null&& actuacion.lineajuzga!=null)
                        KeysPlantillas.Add(EntidadPlantilla.ExpedienteJuzgado, new Key<expjuzga>(_codigo, _iyear.Value, actuacion.lineajuzga.Value).ConvertToKey());
            }
        
        }
        
        
        /// <summary>
        /// Returns a new dictionary and does not touch KeysPlantillas. For each party code set on
        /// the case, it adds the party's own key and, in most branches, the link-record key made of
        /// case number, year and that code. If the case is not found, only the Expte key comes
        /// back.
        /// </summary>
        public static Dictionary<EntidadPlantilla, Key> CrearKeysExpedienteCorreo(string instancia, int numEmpresa, int? destinatario, int codigo, int? iyear)
        {
            Dictionary<EntidadPlantilla, Key> keysPlantillas = new Dictionary<EntidadPlantilla, Key>();
        
            // Added before the lookup, so the Expte key is present even when the case does not
            // exist.
            keysPlantillas.Add(EntidadPlantilla.Expte, new Key<expedien>(codigo, iyear).ConvertToKey());
            // A null iyear throws here, because Value is read on a null Nullable<int>.
            expedien expediente = Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, codigo, iyear.Value, true);
            if (expediente != null)
            {
                if (expediente.codpropro != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.AbogadoCliente, new Key<abogados>(expediente.codpropro).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.RegistroAbogadoExpedienteCliente, new Key<expropro>(expediente.inumexp, expediente.iyear, expediente.codpropro).ConvertToKey());
                }
                if (expediente.codabopro != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.ProcuradorCliente, new Key<procurad>(expediente.codabopro).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.RegistroProcuradorExpedienteCliente, new Key<exabopro>(expediente.inumexp, expediente.iyear, expediente.codabopro).ConvertToKey());
                }
                if (expediente.codcontrario != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.ClienteContrario, new Key<cliecont>(expediente.codcontrario).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.RegistroClienteContrarioExpediente, new Key<exclicon>(expediente.inumexp, expediente.iyear, expediente.codcontrario).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.ExpedienteRepExpedienteClienteContrario, new Key<expedien>(expediente.inumexp, expediente.iyear).ConvertToKey());
                }
                if (expediente.codjuzga != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.Juzgados, new Key<juzgado>(expediente.codjuzga).ConvertToKey());
                    // The main-court lookup runs only when the case has a court code; the
                    // main-court key is skipped when nothing is found.
                    var jpExpe = Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia,numEmpresa,expediente.inumexp,expediente.iyear);
                    if (jpExpe != null)
                    {
                        keysPlantillas.Add(EntidadPlantilla.JuzgadoPrincipalExpediente,new Key<expjuzga>(jpExpe.numexp, jpExpe.iyear, jpExpe.linea).ConvertToKey());
                    }
                }
                if (expediente.codcliente != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.Cliente, new Key<clientes>(expediente.codcliente).ConvertToKey());
                    if (destinatario == null)
                    {
                        // solo si no hay destinatario
                        keysPlantillas.Add(EntidadPlantilla.clientesCalidadProtocolos, new Key<cliValoresPerfil>(expediente.codcliente).ConvertToKey());
                        keysPlantillas.Add(EntidadPlantilla.ResumenCliente, new Key<clientesresumen>(expediente.codcliente).ConvertToKey());
                    }
                    // Like the opposing-party branch, this adds a second entity keyed on the same
                    // case number and year, next to the link record.
                    keysPlantillas.Add(EntidadPlantilla.RegistroClienteExpedienteidCliente, new Key<exclipro>(expediente.inumexp, expediente.iyear, expediente.codcliente).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.ExpedienteRepExpedienteCliente, new Key<expedien>(expediente.inumexp, expediente.iyear).ConvertToKey());
                }
                if (expediente.codprocon != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.ProcuradorContrario, new Key<procurad>(expediente.codprocon).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.RegistroProcuradorContrarioExpediente, new Key<exprocon>(expediente.inumexp, expediente.iyear, expediente.codprocon).ConvertToKey());
                }
                if (expediente.codabocon != null)
                {
                    keysPlantillas.Add(EntidadPlantilla.AbogadoContrario, new Key<abogados>(expediente.codabocon).ConvertToKey());
                    keysPlantillas.Add(EntidadPlantilla.RegistroAbogadoContrarioExpediente, new Key<exabocon>(expediente.inumexp, expediente.iyear, expediente.codabocon).ConvertToKey());
                }
            }
            return keysPlantillas;
        }
        
        /// <summary>
        /// On this path _codigo is read as a client code and is not a case number.
        /// </summary>
        private void CrearKeysClienteCorreo()
        {
            KeysPlantillas.Add(EntidadPlantilla.Cliente, new Key<clientes>(_codigo).ConvertToKey());
            KeysPlantillas.Add(EntidadPlantilla.clientesCalidadProtocolos, new Key<cliValoresPerfil>(_codigo).ConvertToKey());
            KeysPlantillas.Add(EntidadPlantilla.ResumenCliente, new Key<clientesresumen>(_codigo).ConvertToKey());
        
            if (_fechaseg != null && _lineaseg != null)
            {
                // The three client follow-up entities share one segcli key made of client code,
                // date and line.
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoCliente, new Key<segcli>(_codigo, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoClienteFasesActuacionCliente, new Key<segcli>(_codigo, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
                KeysPlantillas.Add(EntidadPlantilla.SeguimientoClienteActividadCliente, new Key<segcli>(_codigo, _fechaseg.Value, _lineaseg.Value).ConvertToKey());
            }
        
            // Lifted comparisons on int? give false for null, so a null, zero or negative course
            // number or year skips the course keys.
            if (_inumexpCurso > 0 && _iyearCurso > 0)
            {
                KeysPlantillas.Add(EntidadPlantilla.ExpedienteCursoClienteExpedienteDatosGenerales, new Key<expedien>(_inumexpCurso, _iyearCurso).ConvertToKey());
                DataTable dtDatos = Servicios.ServicioClientes.obtenerClientesAlumno(_instancia, _numEmpresa, _codigo);
                // Takes icodcli from the first returned row and falls back to -1 when the table is
                // null or empty; for example, no rows still adds a clientes key with code -1.
                var codCliente = dtDatos != null && dtDatos.Rows.Count > 0 ? Convert.ToInt32(dtDatos.Rows[0]["icodcli"]) : -1;
                KeysPlantillas.Add(EntidadPlantilla.ClienteExpedienteCursoDatosGenerales, new Key<clientes>(codCliente).ConvertToKey());
            }
        
            // Adds the opportunity key only for a positive code; a null or non-positive code adds
            // nothing.
            if (_icodopor != null && _icodopor > 0)
                KeysPlantillas.Add(EntidadPlantilla.oporcliContacto, new Key<oporcli>(_icodopor).ConvertToKey());
        }
        
    }
}
