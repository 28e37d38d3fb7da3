-- advAboCom: when each query-manager query (idconsulta) was last cached, for which company and dates; id is the identity.
CREATE TABLE [dbo].[gestorcache] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idconsulta] int NOT NULL,
    [numEmpresa] int NULL,
    [fechaConsulta] datetime NULL,
    [desde] datetime NULL,
    [hasta] datetime NULL,
    [desde2] datetime NULL,
    [hasta2] datetime NULL,
    CONSTRAINT [PK_gestorcache] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
