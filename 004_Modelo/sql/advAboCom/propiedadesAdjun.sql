-- advAboCom: further properties of the attachments of mail messages (idTablaOrigen of mail), kept in the common database like the messages.
CREATE TABLE [dbo].[propiedadesAdjun] (
    [idadjun] int IDENTITY(1,1) NOT NULL,
    [idAdjunOrigen] int NULL,
    [idTablaOrigen] smallint NULL,
    [fechaHora] datetime NULL,
    [seleccionado] bit NULL,
    [color] int NULL,
    [enlace] nvarchar(255) NULL,
    [publicarweb] bit NULL,
    [creadoporcodsubusu] int NULL,
    [creadoporicodcli] int NULL,
    [guid] nvarchar(50) NULL,
    [estadoFirma] nvarchar(50) NULL,
    [fechaFirma] datetime NULL,
    [tipoRuta] smallint NULL,
    CONSTRAINT [PK_propiedadesAdjun] PRIMARY KEY CLUSTERED ([idadjun] ASC)
)
GO
