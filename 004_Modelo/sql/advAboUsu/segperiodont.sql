-- advAboUsu: the history entries of each periodontogram (tooth, graphic code, type, value), with the client history entry and budget line they come from; id is the identity.
CREATE TABLE [dbo].[segperiodont] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPeriodontograma] int NOT NULL,
    [codGrafico] nvarchar(255) NULL,
    [tipoHistorial] int NOT NULL,
    [dato] nvarchar(255) NULL,
    [fechaAlta] datetime NOT NULL,
    [horaInicio] datetime NULL,
    [horaFinal] datetime NULL,
    [concepto] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [diente] int NOT NULL,
    [icodcli] int NULL,
    [codusu] int NOT NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    [presufecha] datetime NULL,
    [presulinea] int NULL,
    [presuyear] int NULL,
    [presunum] int NULL,
    [presucodusu] int NULL,
    CONSTRAINT [PK_segperiodont] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
