-- advAboCom: the conditions of each mail rule (idregla = reglasmail.id): which check (idcondicion) and its text; id is the identity.
CREATE TABLE [dbo].[condicionesreglasmail] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idregla] int NULL,
    [idcondicion] int NULL,
    [condicion] nvarchar(255) NULL,
    CONSTRAINT [PK_condicionesreglasmail] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
