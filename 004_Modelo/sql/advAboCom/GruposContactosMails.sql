-- advAboCom: the members of each contact group (idGrupo): an address of a company's (numEmpresa) diremail (idDiremail) or diremailcli (icodcli, lineaCli) table; id is the identity.
CREATE TABLE [dbo].[GruposContactosMails] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idGrupo] int NOT NULL,
    [numEmpresa] int NULL,
    [idDiremail] int NULL,
    [icodcli] int NULL,
    [lineaCli] int NULL,
    [nombreContacto] nvarchar(255) NULL,
    CONSTRAINT [PK_GruposContactosMails] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
