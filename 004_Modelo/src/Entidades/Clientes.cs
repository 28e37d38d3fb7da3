using System;

namespace Modelo.Entidades
{
    public class clientes
    {
        public enum _Fields { icodcli }

        /// <summary>
        /// Defaults set here apply only to objects built through this constructor. The name starts
        /// empty rather than null, and usuario_cloud_auto starts true.
        /// </summary>
        public clientes() 
        {
            /// <remarks>nombre</remarks>
            snombrecli = "";

            /// <remarks>usar el cliente en "Cloud" con el mismo usuario que la aplicación</remarks>
            usuario_cloud_auto = true;
        }

        /// <summary>
        /// Obtiene o establece icodcli
        /// </summary>
        public int icodcli { get; set; }
        /// <summary>
        /// Obtiene o establece snombrecli
        /// </summary>
        private string _snombrecli;
        /// <summary>
        /// The setter turns null into an empty string, so readers of snombrecli never see null,
        /// even after a database null is assigned.
        /// </summary>
        public string snombrecli
        {
            get { return _snombrecli; }
            set 
            {
                if (value == null) 
                    _snombrecli = "";
                else
                    _snombrecli = value; 
            }
        }
        /// <summary>
        /// Obtiene o establece snifcli
        /// </summary>
        public string snifcli { get; set; }
        /// <summary>
        /// Obtiene o establece snombreclicomercial
        /// </summary>
        public string snombreclicomercial { get; set; }
        /// <summary>
        /// Obtiene o establece sdomiciliocli
        /// </summary>
        public string sdomiciliocli { get; set; }
        /// <summary>
        /// Obtiene o establece spoblacioncli
        /// </summary>
        public string spoblacioncli { get; set; }
        /// <summary>
        /// Obtiene o establece sprovinciacli
        /// </summary>
        public string sprovinciacli { get; set; }
        /// <summary>
        /// Obtiene o establece scodpostalcli
        /// </summary>
        public string scodpostalcli { get; set; }
        /// <summary>
        /// Obtiene o establece stelefonocli
        /// </summary>
        public string stelefonocli { get; set; }
        /// <summary>
        /// Obtiene o establece sfaxcli
        /// </summary>
        public string sfaxcli { get; set; }
        /// <summary>
        /// Obtiene o establece smovilcli
        /// </summary>
        public string smovilcli { get; set; }
        /// <summary>
        /// Obtiene o establece email
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// Obtiene o establece pagweb
        /// </summary>
        public string pagweb { get; set; }
        /// <summary>
        /// Obtiene o establece telefono2
        /// </summary>
        public string telefono2 { get; set; }
        /// <summary>
        /// Obtiene o establece telefono3
        /// </summary>
        public string telefono3 { get; set; }
        /// <summary>
        /// Obtiene o establece cuentabanco
        /// </summary>
        public string cuentabanco { get; set; }
        /// <summary>
        /// Obtiene o establece cuencont
        /// </summary>
        public string cuencont { get; set; }
        /// <summary>
        /// Obtiene o establece notas
        /// </summary>
        public string notas { get; set; }
        /// <summary>
        /// Obtiene o establece notas2
        /// </summary>
        public string notas2 { get; set; }
        /// <summary>
        /// Obtiene o establece notas3
        /// </summary>
        public string notas3 { get; set; }
        /// <summary>
        /// Obtiene o establece notas4
        /// </summary>
        public string notas4 { get; set; }
        /// <summary>
        /// Obtiene o establece notas5
        /// </summary>
        public string notas5 { get; set; }
        /// <summary>
        /// Obtiene o establece notas6
        /// </summary>
        public string notas6 { get; set; }
        /// <summary>
        /// Obtiene o establece TotSalPrevias
        /// </summary>
        public Nullable<decimal> TotSalPrevias { get; set; }
        /// <summary>
        /// Obtiene o establece TotEntPrevias
        /// </summary>
        public Nullable<decimal> TotEntPrevias { get; set; }
        /// <summary>
        /// Obtiene o establece TotSalPrevias1
        /// </summary>
        public Nullable<decimal> TotSalPrevias1 { get; set; }
        /// <summary>
        /// Obtiene o establece TotEntPrevias1
        /// </summary>
        public Nullable<decimal> TotEntPrevias1 { get; set; }
        /// <summary>
        /// Obtiene o establece TotSalPrevias2
        /// </summary>
        public Nullable<decimal> TotSalPrevias2 { get; set; }
        /// <summary>
        /// Obtiene o establece TotEntPrevias2
        /// </summary>
        public Nullable<decimal> TotEntPrevias2 { get; set; }
        /// <summary>
        /// Obtiene o establece TotSalPrevias3
        /// </summary>
        public Nullable<decimal> TotSalPrevias3 { get; set; }
        /// <summary>
        /// Obtiene o establece TotEntPrevias3
        /// </summary>
        public Nullable<decimal> TotEntPrevias3 { get; set; }
        /// <summary>
        /// Obtiene o establece Nacionalidad
        /// </summary>
        public string Nacionalidad { get; set; }
        /// <summary>
        /// Obtiene o establece tipofichero
        /// </summary>
        public string tipofichero { get; set; }
        /// <summary>
        /// Obtiene o establece icodtipfichero
        /// </summary>
        public Nullable<int> icodtipfichero { get; set; }

        /// <summary>
        /// estados posibles: A=Activo B=Baja I=Inactivo P=Potencial
        /// </summary>
        public string estadoCli { get; set; }

        /// <summary>
        /// Obtiene o establece fechaalta
        /// </summary>
        public Nullable<DateTime> fechaalta { get; set; }

        /// <summary>
        /// Obtiene o establece fechaBaja
        /// </summary>
        public Nullable<DateTime> fechaBaja { get; set; }

        /// <summary>
        /// Obtiene o establece origen
        /// </summary>
        public string origen { get; set; }

        /// <summary>
        /// Obtiene o establece zona
        /// </summary>
        public string zona { get; set; }

        /// <summary>
        /// Obtiene o establece cargo
        /// </summary>
        public string cargo { get; set; }

        /// <summary>
        /// Obtiene o establece departamento
        /// </summary>
        public string departamento { get; set; }

        /// <summary>
        /// Obtiene o establece numempleados
        /// </summary>
        public Nullable<int> numempleados { get; set; }

        /// <summary>
        /// Obtiene o establece nie
        /// </summary>
        public string nie { get; set; }

        /// <summary>
        /// Obtiene o establece pasaporte
        /// </summary>
        public string pasaporte { get; set; }

        /// <summary>
        /// Obtiene o establece tarjetaresidencia
        /// </summary>
        public string tarjetaresidencia { get; set; }

        /// <summary>
        /// Obtiene o establece campo21
        /// </summary>
        public string campo21 { get; set; }

        /// <summary>
        /// Obtiene o establece campo22
        /// </summary>
        public string campo22 { get; set; }

        /// <summary>
        /// Obtiene o establece campo23
        /// </summary>
        public string campo23 { get; set; }

        /// <summary>
        /// Obtiene o establece campo24
        /// </summary>
        public string campo24 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha9
        /// </summary>
        public Nullable<DateTime> campofecha9 { get; set; }

        /// <summary>
        /// Obtiene o establece fechanacimiento
        /// </summary>
        public Nullable<DateTime> fechanacimiento { get; set; }

        /// <summary>
        /// Obtiene o establece fechapermiso
        /// </summary>
        public Nullable<DateTime> fechapermiso { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha10
        /// </summary>
        public Nullable<DateTime> campofecha10 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha11
        /// </summary>
        public Nullable<DateTime> campofecha11 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha12
        /// </summary>
        public Nullable<DateTime> campofecha12 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha13
        /// </summary>
        public Nullable<DateTime> campofecha13 { get; set; }

        /// <summary>
        /// Obtiene o establece empresa
        /// </summary>
        public string empresa { get; set; }

        /// <summary>
        /// Obtiene o establece sector
        /// </summary>
        public string sector { get; set; }

        /// <summary>
        /// Obtiene o establece cliotro
        /// </summary>
        public Nullable<short> cliotro { get; set; }

        /// <summary>
        /// Obtiene o establece clipoten
        /// </summary>
        public Nullable<short> clipoten { get; set; }

        /// <summary>
        /// Obtiene o establece clitrabajador
        /// </summary>
        public Nullable<short> clitrabajador { get; set; }

        /// <summary>
        /// Obtiene o establece CodSubUSu
        /// </summary>
        public Nullable<int> CodSubUSu { get; set; }

        /// <summary>
        /// Obtiene o establece codigo
        /// </summary>
        public string codigo { get; set; }

        /// <summary>
        /// Obtiene o establece ctaiva
        /// </summary>
        public string ctaiva { get; set; }

        /// <summary>
        /// Obtiene o establece ctairpf
        /// </summary>
        public string ctairpf { get; set; }

        /// <summary>
        /// Obtiene o establece ctaventas
        /// </summary>
        public string ctaventas { get; set; }

        /// <summary>
        /// Obtiene o establece ctabancocaja
        /// </summary>
        public string ctabancocaja { get; set; }

        /// <summary>
        /// Obtiene o establece ctaimpagado
        /// </summary>
        public string ctaimpagado { get; set; }

        /// <summary>
        /// Obtiene o establece iva
        /// </summary>
        public Nullable<decimal> iva { get; set; }

        /// <summary>
        /// Obtiene o establece irpf
        /// </summary>
        public Nullable<decimal> irpf { get; set; }

        /// <summary>
        /// Obtiene o establece CtaProvSupl
        /// </summary>
        public string CtaProvSupl { get; set; }

        /// <summary>
        /// Obtiene o establece notario
        /// </summary>
        public string notario { get; set; }

        /// <summary>
        /// Obtiene o establece sociedad
        /// </summary>
        public string sociedad { get; set; }

        /// <summary>
        /// Obtiene o establece fechaconsti
        /// </summary>
        public Nullable<DateTime> fechaconsti { get; set; }

        /// <summary>
        /// Obtiene o establece numproto
        /// </summary>
        public string numproto { get; set; }

        /// <summary>
        /// Obtiene o establece objetosocial
        /// </summary>
        public string objetosocial { get; set; }

        /// <summary>
        /// Obtiene o establece capital
        /// </summary>
        public Nullable<double> capital { get; set; }

        /// <summary>
        /// Obtiene o establece acciones
        /// </summary>
        public Nullable<double> acciones { get; set; }

        /// <summary>
        /// Obtiene o establece valoracc
        /// </summary>
        public Nullable<double> valoracc { get; set; }

        /// <summary>
        /// Obtiene o establece formaorgadm
        /// </summary>
        public string formaorgadm { get; set; }

        /// <summary>
        /// Obtiene o establece fechaorgadm
        /// </summary>
        public Nullable<DateTime> fechaorgadm { get; set; }

        /// <summary>
        /// Obtiene o establece fechacaducidad
        /// </summary>
        public string fechacaducidad { get; set; }

        /// <summary>
        /// Obtiene o establece sochoja
        /// </summary>
        public string sochoja { get; set; }

        /// <summary>
        /// Obtiene o establece soctomo
        /// </summary>
        public string soctomo { get; set; }

        /// <summary>
        /// Obtiene o establece socfolio
        /// </summary>
        public string socfolio { get; set; }

        /// <summary>
        /// Obtiene o establece socarchivo
        /// </summary>
        public string socarchivo { get; set; }

        /// <summary>
        /// Obtiene o establece socregistro
        /// </summary>
        public string socregistro { get; set; }

        /// <summary>
        /// Obtiene o establece socinscripcion
        /// </summary>
        public string socinscripcion { get; set; }

        /// <summary>
        /// Obtiene o establece diario
        /// </summary>
        public string diario { get; set; }

        /// <summary>
        /// Obtiene o establece asiento
        /// </summary>
        public string asiento { get; set; }

        /// <summary>
        /// Obtiene o establece socienotas
        /// </summary>
        public string socienotas { get; set; }

        /// <summary>
        /// Obtiene o establece librosoficiales
        /// </summary>
        public string librosoficiales { get; set; }

        /// <summary>
        /// Obtiene o establece hacienda
        /// </summary>
        public string hacienda { get; set; }

        /// <summary>
        /// Obtiene o establece segsoc
        /// </summary>
        public string segsoc { get; set; }

        /// <summary>
        /// Obtiene o establece inem
        /// </summary>
        public string inem { get; set; }

        /// <summary>
        /// Obtiene o establece regimenfiscal
        /// </summary>
        public string regimenfiscal { get; set; }

        /// <summary>
        /// Obtiene o establece contingenciafiscal
        /// </summary>
        public string contingenciafiscal { get; set; }

        /// <summary>
        /// Obtiene o establece riesgofiscal
        /// </summary>
        public string riesgofiscal { get; set; }

        /// <summary>
        /// Obtiene o establece quiebra
        /// </summary>
        public string quiebra { get; set; }

        /// <summary>
        /// Obtiene o establece BicSwift
        /// </summary>
        public string BicSwift { get; set; }

        /// <summary>
        /// Obtiene o establece IBAN
        /// </summary>
        public string IBAN { get; set; }

        /// <summary>
        /// Obtiene o establece naturjuridica
        /// </summary>
        public string naturjuridica { get; set; }

        /// <summary>
        /// Obtiene o establece edad
        /// </summary>
        public Nullable<int> edad { get; set; }

        /// <summary>
        /// Obtiene o establece meses
        /// </summary>
        public Nullable<int> meses { get; set; }

        /// <summary>
        /// Obtiene o establece bnocrearactuhorario
        /// </summary>
        public Nullable<short> bnocrearactuhorario { get; set; }

        /// <summary>
        /// Obtiene o establece nmandato
        /// </summary>
        public string nmandato { get; set; }

        /// <summary>
        /// Obtiene o establece fmandato
        /// </summary>
        public Nullable<DateTime> fmandato { get; set; }

        /// <summary>
        /// Obtiene o establece idIntranetArbolNivelFicha
        /// </summary>
        public Nullable<int> idIntranetArbolNivelFicha { get; set; }

        /// <summary>
        /// Campos de la ficha sin columna en clientes: no se guardan.
        /// </summary>
        public Nullable<int> idGestorcuadroRendimiento { get; set; }
        public Nullable<int> idIndicaalsaTraDeUso { get; set; }
        public Nullable<int> docPdteFirma { get; set; }
        public Nullable<int> tieneCobrosPdte { get; set; }
        public string estadoAEAT { get; set; }

        /// <summary>
        /// Obtiene o establece ctacobrocli
        /// </summary>
        public string ctacobrocli { get; set; }

        /// <summary>
        /// Obtiene o establece perso1
        /// </summary>
        public string perso1 { get; set; }

        /// <summary>
        /// Obtiene o establece perso2
        /// </summary>
        public string perso2 { get; set; }

        /// <summary>
        /// Obtiene o establece perso99
        /// </summary>
        public string perso99 { get; set; }

        /// <summary>
        /// Obtiene o establece campo1
        /// </summary>
        public string campo1 { get; set; }

        /// <summary>
        /// Obtiene o establece campo2
        /// </summary>
        public string campo2 { get; set; }

        /// <summary>
        /// Obtiene o establece campo3
        /// </summary>
        public string campo3 { get; set; }

        /// <summary>
        /// Obtiene o establece campo4
        /// </summary>
        public string campo4 { get; set; }

        /// <summary>
        /// Obtiene o establece campo7
        /// </summary>
        public string campo7 { get; set; }

        /// <summary>
        /// Obtiene o establece campo8
        /// </summary>
        public string campo8 { get; set; }

        /// <summary>
        /// Obtiene o establece campo9
        /// </summary>
        public string campo9 { get; set; }

        /// <summary>
        /// Obtiene o establece campo10
        /// </summary>
        public string campo10 { get; set; }

        /// <summary>
        /// Obtiene o establece campo6
        /// </summary>
        public string campo6 { get; set; }

        /// <summary>
        /// Obtiene o establece campo5
        /// </summary>
        public string campo5 { get; set; }

        /// <summary>
        /// Obtiene o establece perso88
        /// </summary>
        public string perso88 { get; set; }

        /// <summary>
        /// Obtiene o establece perso85
        /// </summary>
        public string perso85 { get; set; }

        /// <summary>
        /// Obtiene o establece perso86
        /// </summary>
        public string perso86 { get; set; }

        /// <summary>
        /// Obtiene o establece perso87
        /// </summary>
        public string perso87 { get; set; }

        /// <summary>
        /// Obtiene o establece perso83
        /// </summary>
        public string perso83 { get; set; }

        /// <summary>
        /// Obtiene o establece perso84
        /// </summary>
        public string perso84 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha1
        /// </summary>
        public Nullable<DateTime> campofecha1 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha2
        /// </summary>
        public Nullable<DateTime> campofecha2 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha3
        /// </summary>
        public Nullable<DateTime> campofecha3 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha4
        /// </summary>
        public Nullable<DateTime> campofecha4 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha2
        /// </summary>
        public Nullable<DateTime> persofecha2 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha3
        /// </summary>
        public Nullable<DateTime> persofecha3 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha4
        /// </summary>
        public Nullable<DateTime> persofecha4 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha5
        /// </summary>
        public Nullable<DateTime> persofecha5 { get; set; }

        /// <summary>
        /// Obtiene o establece campo19
        /// </summary>
        public string campo19 { get; set; }

        /// <summary>
        /// Obtiene o establece campo20
        /// </summary>
        public string campo20 { get; set; }

        /// <summary>
        /// Obtiene o establece perso74
        /// </summary>
        public string perso74 { get; set; }

        /// <summary>
        /// Obtiene o establece perso75
        /// </summary>
        public string perso75 { get; set; }

        /// <summary>
        /// Obtiene o establece perso76
        /// </summary>
        public string perso76 { get; set; }

        /// <summary>
        /// Obtiene o establece perso77
        /// </summary>
        public string perso77 { get; set; }

        /// <summary>
        /// Obtiene o establece perso78
        /// </summary>
        public string perso78 { get; set; }

        /// <summary>
        /// Obtiene o establece perso79
        /// </summary>
        public string perso79 { get; set; }

        /// <summary>
        /// Obtiene o establece campo11
        /// </summary>
        public string campo11 { get; set; }

        /// <summary>
        /// Obtiene o establece campo12
        /// </summary>
        public string campo12 { get; set; }

        /// <summary>
        /// Obtiene o establece campo13
        /// </summary>
        public string campo13 { get; set; }

        /// <summary>
        /// Obtiene o establece campo14
        /// </summary>
        public string campo14 { get; set; }

        /// <summary>
        /// Obtiene o establece campo15
        /// </summary>
        public string campo15 { get; set; }

        /// <summary>
        /// Obtiene o establece campo16
        /// </summary>
        public string campo16 { get; set; }

        /// <summary>
        /// Obtiene o establece campo17
        /// </summary>
        public string campo17 { get; set; }

        /// <summary>
        /// Obtiene o establece campo18
        /// </summary>
        public string campo18 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha5
        /// </summary>
        public Nullable<DateTime> campofecha5 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha6
        /// </summary>
        public Nullable<DateTime> campofecha6 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha7
        /// </summary>
        public Nullable<DateTime> campofecha7 { get; set; }

        /// <summary>
        /// Obtiene o establece campofecha8
        /// </summary>
        public Nullable<DateTime> campofecha8 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha6
        /// </summary>
        public Nullable<DateTime> persofecha6 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha7
        /// </summary>
        public Nullable<DateTime> persofecha7 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha8
        /// </summary>
        public Nullable<DateTime> persofecha8 { get; set; }

        /// <summary>
        /// Obtiene o establece persofecha9
        /// </summary>
        public Nullable<DateTime> persofecha9 { get; set; }

        /// <summary>
        /// Obtiene o establece inivelprivacidad
        /// </summary>
        public Nullable<int> inivelprivacidad { get; set; }

        /// <summary>
        /// Obtiene o establece sNombrePais
        /// </summary>
        public string sNombrePais { get; set; }

        /// <summary>
        /// Obtiene o establece totprovisiones
        /// </summary>
        public Nullable<decimal> totprovisiones { get; set; }

        /// <summary>
        /// Obtiene o establece totsuplidos
        /// </summary>
        public Nullable<decimal> totsuplidos { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalsuplidos
        /// </summary>
        public Nullable<decimal> ftotalsuplidos { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalsuplidosext
        /// </summary>
        public Nullable<decimal> ftotalsuplidosext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalprovisiones
        /// </summary>
        public Nullable<decimal> ftotalprovisiones { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalprovisionesext
        /// </summary>
        public Nullable<decimal> ftotalprovisionesext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalbaseimp
        /// </summary>
        public Nullable<decimal> ftotalbaseimp { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalbaseimpext
        /// </summary>
        public Nullable<decimal> ftotalbaseimpext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaldcto
        /// </summary>
        public Nullable<decimal> ftotaldcto { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaldctoext
        /// </summary>
        public Nullable<decimal> ftotaldctoext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaliva
        /// </summary>
        public Nullable<decimal> ftotaliva { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalivaext
        /// </summary>
        public Nullable<decimal> ftotalivaext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalirpf
        /// </summary>
        public Nullable<decimal> ftotalirpf { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalirpfext
        /// </summary>
        public Nullable<decimal> ftotalirpfext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalcobro
        /// </summary>
        public Nullable<decimal> ftotalcobro { get; set; }

        /// <summary>
        /// Obtiene o establece ftotalcobroext
        /// </summary>
        public Nullable<decimal> ftotalcobroext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaleuro
        /// </summary>
        public Nullable<decimal> ftotaleuro { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaleuroext
        /// </summary>
        public Nullable<decimal> ftotaleuroext { get; set; }

        /// <summary>
        /// Obtiene o establece fsaldofinal
        /// </summary>
        public Nullable<decimal> fsaldofinal { get; set; }

        /// <summary>
        /// Obtiene o establece fsaldofinalext
        /// </summary>
        public Nullable<decimal> fsaldofinalext { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaldevolucion
        /// </summary>
        public Nullable<decimal> ftotaldevolucion { get; set; }

        /// <summary>
        /// Obtiene o establece ftotaldevolucionext
        /// </summary>
        public Nullable<decimal> ftotaldevolucionext { get; set; }

        /// <summary>
        /// Obtiene o establece totprevias
        /// </summary>
        public Nullable<decimal> totprevias { get; set; }

        /// <summary>
        /// Obtiene o establece totprevias1
        /// </summary>
        public Nullable<decimal> totprevias1 { get; set; }

        /// <summary>
        /// Obtiene o establece totprevias2
        /// </summary>
        public Nullable<decimal> totprevias2 { get; set; }

        /// <summary>
        /// Obtiene o establece totprevias3
        /// </summary>
        public Nullable<decimal> totprevias3 { get; set; }

        /// <summary>
        /// Obtiene o establece dfecdesdeplantrabajo
        /// </summary>
        public Nullable<DateTime> dfecdesdeplantrabajo { get; set; }

        /// <summary>
        /// Obtiene o establece tipobd
        /// </summary>
        public int tipobd { get; set; }

        /// <summary>
        /// Obtiene o establece idtarifaodonto
        /// </summary>
        public Nullable<int> idtarifaodonto { get; set; }

        /// <summary>
        /// Obtiene o establece balerta
        /// </summary>
        public Nullable<short> balerta { get; set; }

        /// <summary>
        /// Obtiene o establece tipoalerta
        /// </summary>
        public Nullable<short> tipoalerta { get; set; }

        /// <summary>
        /// Obtiene o establece textoalerta
        /// </summary>
        public string textoalerta { get; set; }

        /// <summary>
        /// Obtiene o establece formapago
        /// </summary>
        public string formapago { get; set; }

        /// <summary>
        /// Obtiene o establece numrecibos
        /// </summary>
        public Nullable<int> numrecibos { get; set; }

        /// <summary>
        /// Obtiene o establece fechainirecibo
        /// </summary>
        public Nullable<DateTime> fechainirecibo { get; set; }

        /// <summary>
        /// Obtiene o establece fecharestorecibo
        /// </summary>
        public Nullable<DateTime> fecharestorecibo { get; set; }

        /// <summary>
        /// Obtiene o establece conceptorecibo
        /// </summary>
        public string conceptorecibo { get; set; }

        /// <summary>
        /// Obtiene o establece DctoDefecto
        /// </summary>
        public Nullable<decimal> DctoDefecto { get; set; }

        /// <summary>
        /// Obtiene o establece usarplazosfechafija
        /// </summary>
        public Nullable<short> usarplazosfechafija { get; set; }

        /// <summary>
        /// Obtiene o establece idiafechaprevcobro
        /// </summary>
        public Nullable<int> idiafechaprevcobro { get; set; }

        /// <summary>
        /// Obtiene o establece idplazos
        /// </summary>
        public Nullable<int> idplazos { get; set; }

        /// <summary>
        /// Obtiene o establece idcentros
        /// </summary>
        public Nullable<int> idcentros { get; set; }

        /// <summary>
        /// Obtiene o establece centroPredef
        /// </summary>
        public string centroPredef { get; set; }

        /// <summary>
        /// Obtiene o establece starjetasocio
        /// </summary>
        public string starjetasocio { get; set; }

        /// <summary>
        /// Obtiene o establece sexo
        /// </summary>
        public string sexo { get; set; }

        /// <summary>
        /// Obtiene o establece idcama
        /// </summary>
        public Nullable<int> idcama { get; set; }

        /// <summary>
        /// Obtiene o establece idsofa
        /// </summary>
        public Nullable<int> idsofa { get; set; }

        /// <summary>
        /// Obtiene o establece numcolegiado
        /// </summary>
        public string numcolegiado { get; set; }

        /// <summary>
        /// Obtiene o establece especialidad
        /// </summary>
        public string especialidad { get; set; }

        /// <summary>
        /// Obtiene o establece porcomision
        /// </summary>
        public Nullable<decimal> porcomision { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic1
        /// </summary>
        public Nullable<short> PersoLogic1 { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic2
        /// </summary>
        public Nullable<short> PersoLogic2 { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic3
        /// </summary>
        public Nullable<short> PersoLogic3 { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic4
        /// </summary>
        public Nullable<short> PersoLogic4 { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic5
        /// </summary>
        public Nullable<short> PersoLogic5 { get; set; }

        /// <summary>
        /// Obtiene o establece PersoLogic6
        /// </summary>
        public Nullable<short> PersoLogic6 { get; set; }

        /// <summary>
        /// Obtiene o establece iddiascobro
        /// </summary>
        public Nullable<int> iddiascobro { get; set; }

        /// <summary>
        /// Obtiene o establece SerieDefecto
        /// </summary>
        public string SerieDefecto { get; set; }

        /// <summary>
        /// Obtiene o establece DctoOdonto
        /// </summary>
        public Nullable<decimal> DctoOdonto { get; set; }

        /// <summary>
        /// Obtiene o establece DctoDefectoCobro
        /// </summary>
        public Nullable<decimal> DctoDefectoCobro { get; set; }

        /// <summary>
        /// Obtiene o establece DctoPP
        /// </summary>
        public Nullable<decimal> DctoPP { get; set; }

        /// <summary>
        /// Obtiene o establece DctoRappels
        /// </summary>
        public Nullable<decimal> DctoRappels { get; set; }

        /// <summary>
        /// Obtiene o establece irecnosms
        /// </summary>
        public Nullable<short> irecnosms { get; set; }

        /// <summary>
        /// Obtiene o establece irecnomail
        /// </summary>
        public Nullable<short> irecnomail { get; set; }

        /// <summary>
        /// Obtiene o establece codtercero
        /// </summary>
        public Nullable<int> codtercero { get; set; }

        /// <summary>
        /// Obtiene o establece codcliente
        /// </summary>
        public Nullable<int> codcliente { get; set; }

        /// <summary>
        /// Obtiene o establece recargabonos
        /// </summary>
        public Nullable<int> recargabonos { get; set; }

        /// <summary>
        /// Obtiene o establece backcolor
        /// </summary>
        public Nullable<int> backcolor { get; set; }

        /// <summary>
        /// Obtiene o establece codmutua
        /// </summary>
        public Nullable<int> codmutua { get; set; }

        /// <summary>
        /// Obtiene o establece codcontacto
        /// </summary>
        public Nullable<int> codcontacto { get; set; }

        /// <summary>
        /// Obtiene o establece numero
        /// </summary>
        public Nullable<int> numero { get; set; }

        /// <summary>
        /// Obtiene o establece idtipofichero
        /// </summary>
        public Nullable<int> idtipofichero { get; set; }

        /// <summary>
        /// Obtiene o establece CNAE
        /// </summary>
        public string CNAE { get; set; }

        /// <summary>
        /// Obtiene o establece fechaCapSocial
        /// </summary>
        public Nullable<DateTime> fechaCapSocial { get; set; }

        /// <summary>
        /// Obtiene o establece fechacaducidadNET
        /// </summary>
        public Nullable<DateTime> fechacaducidadNET { get; set; }

        /// <summary>
        /// Obtiene o establece dpto
        /// </summary>
        public string dpto { get; set; }

        /// <summary>
        /// Obtiene o establece presidente
        /// </summary>
        public string presidente { get; set; }

        /// <summary>
        /// Obtiene o establece secretario
        /// </summary>
        public string secretario { get; set; }

        /// <summary>
        /// Obtiene o establece clasejunta
        /// </summary>
        public string clasejunta { get; set; }

        /// <summary>
        /// Obtiene o establece niss
        /// </summary>
        public string niss { get; set; }

        /// <summary>
        /// Obtiene o establece ctacotizacion
        /// </summary>
        public string ctacotizacion { get; set; }

        /// <summary>
        /// Obtiene o establece discapacidad
        /// </summary>
        public string discapacidad { get; set; }

        /// <summary>
        /// Obtiene o establece victimaterrorismo
        /// </summary>
        public string victimaterrorismo { get; set; }

        /// <summary>
        /// Obtiene o establece victimaviolencia
        /// </summary>
        public string victimaviolencia { get; set; }

        /// <summary>
        /// Obtiene o establece nivelestudios
        /// </summary>
        public string nivelestudios { get; set; }

        /// <summary>
        /// Obtiene o establece categoriaprofesional
        /// </summary>
        public string categoriaprofesional { get; set; }

        /// <summary>
        /// Obtiene o establece grupocotizacion
        /// </summary>
        public string grupocotizacion { get; set; }

        /// <summary>
        /// True by default from the constructor. Callers that load a row must set it explicitly to
        /// keep a stored false.
        /// </summary>
        public bool usuario_cloud_auto { get; set; }

        /// <summary>
        /// True only when all three hold: tipobd is 1, CodSubUSu is 0 and perso99 is exactly
        /// "Supervisor". Every other combination returns false.
        /// </summary>
        public bool EsTrabajadorSupervisor
        {
            get
            {
                // Nullable comparison: a null CodSubUSu is not equal to 0, so a worker with no
                // sub-user code is never a supervisor. The text match on perso99 is ordinal and
                // case-sensitive.
                if (this.tipobd == 1 && this.CodSubUSu == 0 && this.perso99 == "Supervisor")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// When contadorNumerico is set and numero has a value, the numeric counter is returned as
        /// text, for example numero = 42 gives "42". Otherwise the string codigo is returned, which
        /// may itself be null.
        /// </summary>
        public string GetStringCodigo(bool contadorNumerico)
        {
            // ToString on a null Nullable<int> yields an empty string rather than throwing, so
            // this check is what sends a missing numero to the codigo fallback.
            if (contadorNumerico && !string.IsNullOrEmpty(this.numero.ToString()))
                return this.numero.ToString();

            return this.codigo;
        }
        public int? idTarifa { get; set; }
        public string snombretutor1 { get; set; }
        public string sniftutor1 { get; set; }
        public string stelefonotutor1 { get; set; }
        public string emailtutor1 { get; set; }
        public short? facturartutor1 { get; set; }
        public string snombretutor2 { get; set; }
        public string sniftutor2 { get; set; }
        public string stelefonotutor2 { get; set; }
        public string emailtutor2 { get; set; }
        public short? facturartutor2 { get; set; }
    }
}
