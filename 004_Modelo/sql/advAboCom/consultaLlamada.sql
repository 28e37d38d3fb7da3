-- advAboCom: the phone-call list of a call-mode query (idconsulta): each client (numempresa, icodcli) to call, the call state, notes and the next call or scheduled action; id is the identity.
CREATE TABLE [dbo].[consultaLlamada] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idconsulta] int NOT NULL,
    [codusu] int NULL,
    [estadollamada] smallint NOT NULL,
    [descripcion] nvarchar(max) NULL,
    [fechaproxllamada] datetime NULL,
    [horaproxllamada] datetime NULL,
    [numempresa] int NOT NULL,
    [icodcli] int NOT NULL,
    [dfechaactuagendada] datetime NULL,
    [lineaactuagendada] int NULL,
    CONSTRAINT [PK_consultaLlamada] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
