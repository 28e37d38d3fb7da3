using System;

namespace Modelo.Entidades
{
    public class tipoexp
    {
        public string areaprofesional { get; set; }
        public short? bexportarxml { get; set; }
        public int bvernigexp { get; set; }
        public int bverprocedimiento { get; set; }
        public int bverrefcliente { get; set; }
        public int bverrefpropia { get; set; }
        public int bvertipoasunto { get; set; }
        public string clave { get; set; }
        public int codigo { get; set; }
        public string codigobonificacion { get; set; }
        public int? contador { get; set; }
        public string contenidos { get; set; }
        public string descripcionexp { get; set; }
        public string etipanelcampotipo1 { get; set; }
        public string etipanelcampotipo2 { get; set; }
        public string etipanelcampotipo3 { get; set; }
        public string etipanelcampotipo4 { get; set; }
        public string etipanelcampotipo5 { get; set; }
        public string etipanelcampotipo6 { get; set; }
        public string etipanelcampotipo7 { get; set; }
        public string etipanelfechatipo1 { get; set; }
        public string etipanelfechatipo2 { get; set; }
        public string etipanelfechatipo3 { get; set; }
        public string grupo { get; set; }
        public int? horasformacion { get; set; }
        public int? horaspresencial { get; set; }
        public int horaspromocion { get; set; }
        public int horastotal { get; set; }
        public int? itipoasun { get; set; }
        public int? itipoprocedi { get; set; }
        public string modalidad { get; set; }
        public string nivel { get; set; }
        public string objetivos { get; set; }
        public string observaciones { get; set; }
        public short? promocion { get; set; }
        public string tbexpedien { get; set; }
        public string tbprevexpedien { get; set; }
        public string tipo { get; set; }
        public string tipoaccion { get; set; }
        public string tipoexp1 { get; set; }
        public string razonSocialPlataforma { get; set; }
        public string cifPlataforma { get; set; }
        public string url { get; set; }
        public string usuario { get; set; }
        public short? bvertipologiaexpe { get; set; }
        public string etipaneltitulo { get; set; }
        public short? vernotas2exp { get; set; }
        public short? vernotas3exp { get; set; }
        public short? vernotas4exp { get; set; }
        public short? vernotas5exp { get; set; }
        public short? vernotas6exp { get; set; }
        public int? backcolor { get; set; }
        public int? orden { get; set; }
        public short? pestañaDinamica { get; set; }
        public string refexp { get; set; }
        public int bbtncuenexp { get; set; }
        public int bbtnhistoexp { get; set; }
        public string codigoespecialidad { get; set; }
        public string etiotrodatoscampo21 { get; set; }
        public string etiotrodatoscampo22 { get; set; }
        public string etiotrodatoscampo23 { get; set; }
        public string etiotrodatoscampo24 { get; set; }
        public string etiotrodatoscampo25 { get; set; }
        public string etiotrodatoscampo26 { get; set; }
        public string etiotrodatoscampo27 { get; set; }
        public string etiotrodatoscampo28 { get; set; }
        public string etiotrodatoscampo29 { get; set; }
        public string etiotrodatoscampo30 { get; set; }
        public string etiotrodatoscampo31 { get; set; }
        public string etiotrodatoscampo32 { get; set; }
        public string etiotrodatoscampo33 { get; set; }
        public string etiotrodatoscampo34 { get; set; }
        public string etiotrodatosfecha13 { get; set; }
        public string etiotrodatosfecha14 { get; set; }
        public string etiotrodatosfecha15 { get; set; }
        public string etiotrodatosfecha16 { get; set; }
        public string etiotrodatosfecha17 { get; set; }
        public string etiotrodatosfecha18 { get; set; }
        public string etiotrodatosfecha19 { get; set; }
    }
}
