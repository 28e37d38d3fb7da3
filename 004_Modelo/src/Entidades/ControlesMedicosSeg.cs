/*
 * Data holder for one recorded instance of a medical control for a client. It links to the
 * predefined and the assigned control, records when the control was taken, and holds a wide set of
 * optional readings. Almost every reading is nullable, so any group that was not captured can stay
 * null.
 */
namespace Modelo.Entidades
{
    using System;
    using Modelo.DAOs.Factorias;

    public class ControlesMedicosSeg
    {
        public int id { get; set; }
        /// <summary>
        /// Either link may be null, so a record can exist without a predefined or an assigned
        /// control behind it.
        /// </summary>
        public Nullable<int> idControlMedicoPredef { get; set; }
        public Nullable<int> idControlMedicoAsignado { get; set; }
        public int icodcli { get; set; }
        public string tipoControlMedico { get; set; }
        public string descripcionControlMedico { get; set; }
        /// <summary>
        /// Date and time live in two separate nullable DateTime properties, so code that needs a
        /// single moment has to combine them.
        /// </summary>
        public Nullable<System.DateTime> fecha { get; set; }
        public Nullable<System.DateTime> hora { get; set; }
        public int codsubusu { get; set; }
        public Nullable<System.DateTime> dfechaactSegcli { get; set; }
        public Nullable<int> lineaSegCli { get; set; }
        public string notas { get; set; }
        public string resultado { get; set; }
        /// <summary>
        /// Numeric readings are nullable doubles, so an unmeasured value is null rather than 0.
        /// </summary>
        public Nullable<double> sistolica { get; set; }
        public Nullable<double> diastolica { get; set; }
        public Nullable<double> pam { get; set; }
        public Nullable<double> peso { get; set; }
        public Nullable<double> talla { get; set; }
        public Nullable<double> imc { get; set; }
        public Nullable<double> alturaRodilla { get; set; }
        public string cantidad { get; set; }
        public Nullable<double> cantidadPanhales { get; set; }
        public Nullable<int> numPanales { get; set; }
        public Nullable<double> dosisSintrom { get; set; }
        public Nullable<double> inrSintrom { get; set; }
        /// <summary>
        /// Each of the five meal slots has a nullable double here and a nullable bool below.
        /// porIngesta has a double but no matching bool.
        /// </summary>
        public Nullable<double> porDesayuno { get; set; }
        public Nullable<double> porComida { get; set; }
        public Nullable<double> porMerienda { get; set; }
        public Nullable<double> porCena { get; set; }
        public Nullable<double> porResopon { get; set; }
        public Nullable<double> porIngesta { get; set; }
        public Nullable<bool> chkDesayuno { get; set; }
        public Nullable<bool> chkComida { get; set; }
        public Nullable<bool> chkMerienda { get; set; }
        public Nullable<bool> chkCena { get; set; }
        public Nullable<bool> chkResopon { get; set; }


        /// <summary>
        /// The cura, deposiciones and sonda fields are free-text strings, except for the two counts
        /// and the review date.
        /// </summary>
        public string origenCura { get; set; }
        public string localizacionCura { get; set; }
        public string estadioCura { get; set; }
        public string estadioLocalCura { get; set; }
        public string ttoEnfermeriaCura { get; set; }
        public string ttoMedicoCura { get; set; }
        public Nullable<int> numeroDeposiciones { get; set; }
        public string aspectoDeposiciones { get; set; }

        public Nullable<System.DateTime> fechaRevisionSonda { get; set; }
        public Nullable<int> numSonda { get; set; }
        public string ttoAntibioticoSondaVesical { get; set; }

    }


}
