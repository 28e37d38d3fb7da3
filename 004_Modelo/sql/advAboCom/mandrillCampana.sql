-- advAboCom: the mass mailing campaigns of each operator (CodOpe) and company (numEmpresa), with their state and send date; id is the identity.
CREATE TABLE [dbo].[mandrillCampana] (
    [id] int IDENTITY(1,1) NOT NULL,
    [estado] smallint NOT NULL,
    [CodOpe] int NOT NULL,
    [fechaCreacion] datetime NOT NULL,
    [fechaEnvio] datetime NULL,
    [nombre] nvarchar(255) NULL,
    [numEmpresa] int NOT NULL,
    [error] nvarchar(255) NULL,
    [tipobd] int NULL,
    [idGrupoconsulta] int NULL,
    CONSTRAINT [PK_mandrillCampana] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
