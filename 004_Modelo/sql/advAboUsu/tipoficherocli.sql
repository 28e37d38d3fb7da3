-- advAboUsu: the company's client kinds (tipobd), each with its name and which fields its record screen shows.
CREATE TABLE [dbo].[tipoficherocli] (
    [icod] int NOT NULL,
    [tipobd] int NULL,
    [tipofichero] nvarchar(255) NULL,
    [bcalcularedadmescli] smallint NULL,
    [bfechaaltacli] smallint NULL,
    [bnumcli] smallint NULL,
    [busucli] smallint NULL,
    [bverestadocli] smallint NULL,
    [bverfechabajacli] smallint NULL,
    [bvernacionalidadcli] smallint NULL,
    [bvernatjuridicacli] smallint NULL,
    [bvernatjuridicaotros] smallint NULL,
    [bvernomcomercialcli] smallint NULL,
    [bverotrosdatosedad] smallint NULL,
    [bVerPaisCliente] bit NULL,
    [bvertipoficherocli] smallint NULL,
    [verotrosdatos2cli] int NULL,
    [verotrosdatos3cli] int NULL,
    CONSTRAINT [PK_tipoficherocli] PRIMARY KEY CLUSTERED ([icod] ASC)
)
GO
